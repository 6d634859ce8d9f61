namespace Obnotec.TISIS.Library.Data
{
    /// <summary>
    /// Kinds of element stored in the library: operations or tool articles.
    /// </summary>
    public enum EnumLibraryElementType
    {
        Operation,
        ToolArticle
    }
}
