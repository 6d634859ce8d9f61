/*
 * Kinds of CNC data, stored as short and numbered 0 through 16 without gaps, so a short outside
 * that range cast to this type names no member.
 */
namespace TISIS.MachineBackend.Common.Enums
{
    /// <summary>
    /// Data types inside the CNC
    /// </summary>    
    public enum EnumCncDataType : short
    {
        PmcData = 0,
        Parameter = 1,
        Diagnostic = 2,
        AxisLoad = 3,
        Pcode = 4,
        GCode = 5,
        CustomMacro = 6,
        SpindleSpeeds = 7,
        AxisMachinePositions = 8,
        AxisAbsolutePositions = 9,
        AxisRelativePositions = 10,
        AxisDistancesToGo = 11,
        ToolOffset = 12,
        Alarm = 13,
        SramData = 14,
        ToolLife = 15,
        WorkOffset = 16
    }
}
