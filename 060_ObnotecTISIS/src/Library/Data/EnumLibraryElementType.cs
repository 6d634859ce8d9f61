namespace Obnotec.TISIS.Library.Data
{
    /// <summary>
    /// Kinds of element stored in the library: operations or tool articles.
    /// </summary>
    public enum EnumLibraryElementType
    {
        Operation,
        ToolArticle,
        Element = 2,
        Standard = 3,
        // Kinds the gantt drops onto an operation: a comment line and a ready-made element.
        Comment = 4,
        ReadyElement = 5,
        // The gantt popup's name for an operation item.
        OPERATION = Operation
    }
}
