/*
 * Phases take distinct bits 1, 2, 4 and 8, so they combine bitwise.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult
{
    public enum EnumInterpolatorPhase
    {
        None = 0,
        Up = 1,
        Cruise = 2,
        Down = 4,
        Stop = 8
    }
}
