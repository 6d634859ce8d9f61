/*
 * Identifies each wizard step view, from Welcome through Draw.
 */
namespace ISOTracer.Steps
{
    public enum EnumStepView
    {
        Welcome,
        DrawingInitialization,
        BackgroundPlacement,
        Scaling,
        Origin,
        Draw
    }
}
