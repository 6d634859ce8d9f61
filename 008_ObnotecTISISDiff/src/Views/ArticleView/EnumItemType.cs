/*
 * Kinds of item shown in the article view, with NoType as zero.
 */
namespace Obnotec.TISISDiff.Views.ArticleView
{
    public enum EnumItemType : int
    {
        NoType = 0,
        ToolArticle = 1,
        Position = 2,
        Tool = 3,
    }
}
