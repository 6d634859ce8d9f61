/*
 * Names four axis position readouts; each member's Description string can be read back through
 * reflection.
 */
using System.ComponentModel;

namespace Obnotec.TISIS.MachineBackend.Data.Enum
{
    public enum EnumAxisPositionsInformations
    {
        [Description("MachinePositionLabel")]
        MachinePositions,
        [Description("AbsolutePositionLabel")]
        AbsolutePositions,
        [Description("RelativePositionLabel")]
        RelativePositions,
        [Description("DistancesToGoLabel")]
        DistancesToGo
    }
}
