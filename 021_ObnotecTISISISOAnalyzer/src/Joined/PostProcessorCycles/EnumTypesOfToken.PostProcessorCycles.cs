// Token types a cycle parameter may be written as (G945_PP: CheckMacroParameter's AllowedTypesOfToken). 0 sets
// no restriction; Real admits a real number, which the real overload of CheckMacroParameter reads.
namespace Obnotec.TISIS.ISOAnalyzer.Data.Tokens
{
    [System.Flags]
    public enum EnumTypesOfToken
    {
        Real = 1,
    }
}
