/*
 * Motor used as spindle or axis; values start at 1, leaving zero unnamed.
 */
namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    public enum EnumMotorSpindleType
    {
        Spindle = 1,
        Axis = 2
    }
}
