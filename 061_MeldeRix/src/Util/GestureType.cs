/*
 * Enumerates gesture kinds and their subkinds as integer codes.
 */
namespace MeldeRix.Util {
    public enum GestureType {
        All = 0,
        Zoom = 3,
        Pan = 4,
        Rotate = 5,
        TwoFingerTap = 6,
        PressAndTap = 7
    }

    /// <summary>
    /// Several members share the value 1, and only the Pan variants get distinct power-of-two
    /// values.
    /// </summary>
    public enum GestureSubType {
        AllSubTypes = 1,
        Zoom = 1,
        Pan = 1,
        PanWithSingleFingerVertically = 2,
        PanWithSingleFingerHorizontally = 4,
        PanWithGutter = 8,
        PanWithInertia = 16,
        Rotate = 1,
        TwoFingerTap = 1,
        PressAndTap = 1
    }
}
