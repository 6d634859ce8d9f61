/*
 * Kind of code element; None is last, so zero means Comment.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.Tokens
{
    public enum EnumCodeElementType
    {
        Comment,
        Code,
        Expression,
        None
    }
}
