/*
 * Linear or circular binding; values start at 1, leaving zero unnamed.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    public enum EnumToolCompensationLinkType
    {
        LinearBinding = 1,
        CircularBinding = 2
    }
}
