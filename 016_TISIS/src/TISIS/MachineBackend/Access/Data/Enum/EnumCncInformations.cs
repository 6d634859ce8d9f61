/*
 * Numbers CNC information kinds as short codes counted from AxisResolution at 0, each next member
 * one higher, so order fixes the values.
 */
namespace TISIS.MachineBackend.Access.Data.Enum
{
    public enum EnumCncInformations : short
    {
        AxisResolution = 0,
        OffsetResolution,
        MacroResolution,
        CncModel,
        CncType,
        CncSoftware,
        CncMaxPath,
        CncMaxAxisInPath,
        CncAxisNameInPath,
        CncMaxSpindleInPath,
        CncMaxOffsetInPath,
        CncOffsetDirectionInPath,
        MotionControlVersion,
        /// <summary>
        /// Informations read by CncDataAccessService.GetCncInformations.
        /// </summary>
        CncId,
        /// <summary>
        /// Follows CncId at 13, so its code is 14.
        /// </summary>
        CncSerieCode,
        MachineTyp,
        CncPath,
        CncNumberAxeOfPath1,
        CncNumberAxeOfPath2,
        CncUseOption,
        CncOverflowOption
    }
}
