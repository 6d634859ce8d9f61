/*
 * Short-backed PMC data types; the numbering jumps from Real (3) to Bool (10), leaving 4 to 9
 * unnamed.
 */
namespace TISIS.MachineBackend.Common.Enums
{
    /// <summary>
    /// Pmc data types
    /// </summary>
    public enum EnumPmcDataType : short
    {
        Byte = 0,
        Word = 1,
        Long = 2,
        Real = 3,
        Bool = 10,
        LogicalValue = 11,
        KeepRelay = 12,
        Control = 13,
        Timer = 14
    }
}
