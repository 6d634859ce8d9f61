/*
 * Token kind; Normal is zero, the default, and Unidentified comes last.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.Tokens
{
    public enum EnumTokenType
    {
        Normal,
        Variable,
        Expression,
        Unidentified
    }
}
