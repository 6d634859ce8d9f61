/*
 * Tool compensation side, or None, which is zero and the default.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    public enum EnumToolCompensation
    {
        None,
        Right,
        Left
    }
}
