/*
 * Five variable kinds fixed at int values 0 to 4; default is Program.
 */
namespace Obnotec.TISIS.Common.DifferenceVariable
{
    public enum VariableTypeEnum : int
    {
        Program = 0,

        Global = 1,

        Channel = 2,

        User = 3,

        Constant = 4

    }
}
