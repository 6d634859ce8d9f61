/*
 * Enumerates the jump function kinds as plain sequential values, not flags.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.MacroB.Jumps
{
    public enum EnumTypeJumpFunction
    {
        Goto,
        Else,
        EndIf,
        Nx,
        End,
        Unknown,
        IF
    }
}
