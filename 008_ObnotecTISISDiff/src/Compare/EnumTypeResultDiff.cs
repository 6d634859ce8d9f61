/*
 * Outcome of one diff entry: equal, inserted or deleted.
 */
using Obnotec.TISISDiff.Helpers.Diff;


namespace Obnotec.TISISDiff.Compare
{
    public enum EnumTypeResultDiff : int
    {
        Equal = 0,
        Insert = 1,
        Delete = 2,
    }
}
