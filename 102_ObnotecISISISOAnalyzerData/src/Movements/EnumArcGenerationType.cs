/*
 * Picks the shortest or longest arc; ShortestArc is zero, the default.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    public enum EnumArcGenerationType
    {
        ShortestArc,
        LongestArc
    }
}
