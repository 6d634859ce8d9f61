/*
 * Lists two element kinds; Operation, valued zero, is the enum's default.
 */
namespace Obnotec.TISIS.Library.Data
{
    public enum EnumLibraryElementType
    {
        Operation = 0,
        ToolArticle = 1,
    }
}
