/*
 * Codes four table data kinds 0 to 3, with Bit last.
 */
namespace TISIS.MachineBackend.Access.Data.Enum
{
    public enum EnumPmcDataTableType
    {
        Byte = 0,
        Word,
        Long,
        Bit
    }
}
