/*
 * Arc direction with no None value; Clockwise is zero, the default.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    public enum EnumCircularDirection
    {
        Clockwise,
        CounterClockwise
    }
}
