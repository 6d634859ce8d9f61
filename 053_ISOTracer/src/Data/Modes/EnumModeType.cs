/*
 * Interaction modes; None is first and so is the default value.
 */
namespace ISOTracer.Data.Modes
{
    public enum EnumModeType
    {
        None,
        Scaling,
        Origin,
        Draw,
        Free,
        Measure
    }
}
