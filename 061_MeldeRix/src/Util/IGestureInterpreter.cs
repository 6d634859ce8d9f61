/*
 * Declares one operation that turns two touch paths into a Gesture.
 */
namespace MeldeRix.Util {
    public interface IGestureInterpreter {
        Gesture InterpretGesture(IPathSmoother smoother1, IPathSmoother smoother2);
    }
}
