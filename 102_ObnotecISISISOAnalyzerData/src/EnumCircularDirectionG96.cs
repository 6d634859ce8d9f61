/*
 * Arc turn direction with an explicit None at zero, unlike EnumCircularDirection.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    public enum EnumCircularDirectionG96
    {
        None = 0,
        Clockwise = 1,
        CounterClockwise = 2
    }
}
