// Stand-in for the machine's resource strings (Properties.Resources): the values are not part of
// the source, so every read throws NotSupportedException.
using System;

namespace TISIS.Machines.SwissNanoBase.Properties
{
    internal static class Resources
    {
        private static string Hidden => throw new NotSupportedException("Properties.Resources: the value is not available.");

        internal static string AxisB => Hidden;
        internal static string AxisBName => Hidden;
        internal static string AxisC4 => Hidden;
        internal static string AxisC5 => Hidden;
        internal static string AxisCName => Hidden;
        internal static string AxisX => Hidden;
        internal static string AxisX2 => Hidden;
        internal static string AxisXName => Hidden;
        internal static string AxisY => Hidden;
        internal static string AxisYName => Hidden;
        internal static string AxisZ => Hidden;
        internal static string AxisZ2 => Hidden;
        internal static string AxisZName => Hidden;
        internal static string IncrementCPlus => Hidden;
        internal static string IncrementXMinus => Hidden;
        internal static string IncrementYPlus => Hidden;
        internal static string IncrementZPeriode => Hidden;
        internal static string MachineParameterBMachine => Hidden;
        internal static string MachineParameterBOMachine => Hidden;
        internal static string MachineParameterC4Machine => Hidden;
        internal static string MachineParameterC5Machine => Hidden;
        internal static string NotAvailableLocationLabel => Hidden;
        internal static string PositionCutTitle => Hidden;
        internal static string PositionMaterialTitle => Hidden;
        internal static string PositionSawTitle => Hidden;
        internal static string PositionScrapTitle => Hidden;
        internal static string PositionToolTitle => Hidden;
        internal static string SpindleMaterialChannel1 => Hidden;
        internal static string SpindleMaterialChannel2 => Hidden;
        internal static string SpindleMaterialProgramChannel2 => Hidden;
        internal static string SpindleP1 => Hidden;
        internal static string SpindleP2 => Hidden;
        internal static string SpindleP3 => Hidden;
        internal static string SpindleS0 => Hidden;
        internal static string SpindleS4 => Hidden;
        internal static string SpindleS5 => Hidden;
        internal static string SpindleSAX => Hidden;
        internal static string SpindleSAZ => Hidden;
        internal static string SpindleSBX => Hidden;
        internal static string SpindleSBY => Hidden;
        internal static string SpindleSBZ => Hidden;
        internal static string SpindleSO => Hidden;
        internal static string SpindleToolProgramChannel1 => Hidden;
        internal static string SpindleToolsChannel1 => Hidden;
        internal static string ToolSystem1Label => Hidden;
        internal static string ToolSystem2Label => Hidden;
        internal static string ToolSystem3Label => Hidden;
    }
}
