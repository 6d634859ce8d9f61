/*
 * Kinds of comparison a canal shows; the template selectors choose templates from this value.
 */
namespace Obnotec.TISISDiff.Views.CanalsView
{
    public enum EnumTypeDiff : int
    {
        IsoDiff = 0,
        PartInfosDiff = 1,
        ToolsDiff = 2,
    }
}
