/*
 * Declares two state enums; in each, None is zero and so is the default value.
 */
namespace Obnotec.TISIS.Controls.ImportCatalog
{
    public enum EnumToolSynchronizerState
    {
        None = 0,
        Left = 1,
        Right = 2
    }
    public enum EnumToolArticleState
    {
        None = 0,
        Current = 1,
        Other = 2,
    }
}
