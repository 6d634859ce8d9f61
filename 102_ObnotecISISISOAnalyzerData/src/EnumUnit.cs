/*
 * Measurement system; MM is the first member, zero, so the default.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    public enum EnumUnit
    {
        MM,
        INCH
    }
}
