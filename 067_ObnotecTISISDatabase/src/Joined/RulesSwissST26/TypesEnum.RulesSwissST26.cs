namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// The article types the SwissST26 article rules name (ToolArticle.TypesEnum.P1 ...); the rules
    /// compare their names with ToolArticle.Type.ToString().
    /// </summary>
    public enum TypesEnum
    {
        P1,
        P2,
        P3
    }
}
