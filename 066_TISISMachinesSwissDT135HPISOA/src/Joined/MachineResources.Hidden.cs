// Stand-in for the machine's resource strings (Resources.MachineResources): the values are not part
// of the source, so every read throws NotSupportedException.
using System;

namespace TISIS.Machines.SwissDT13_5_HP_ISO_A.Resources
{
    internal static class MachineResources
    {
        private static string Hidden => throw new NotSupportedException("Resources.MachineResources: the value is not available.");

        internal static string Axis1 => Hidden;
        internal static string Axis2 => Hidden;
        internal static string Axis3 => Hidden;
        internal static string Axis4 => Hidden;
        internal static string Axis5 => Hidden;
        internal static string AxisA => Hidden;
        internal static string AxisAName => Hidden;
        internal static string AxisC => Hidden;
        internal static string AxisC1 => Hidden;
        internal static string AxisCIncName => Hidden;
        internal static string AxisCName => Hidden;
        internal static string AxisName1 => Hidden;
        internal static string AxisName2 => Hidden;
        internal static string AxisName3 => Hidden;
        internal static string AxisX1Inc => Hidden;
        internal static string AxisY1Inc => Hidden;
        internal static string AxisZ1Inc => Hidden;
        internal static string CSynchronizationCode => Hidden;
        internal static string DefaultDisableAntiCollisionMode => Hidden;
        internal static string DefaultMaxTurretPositionCode => Hidden;
        internal static string DefaultMaxTurretPositionCode1 => Hidden;
        internal static string DefaultMaxTurretPositionCodeAdditional => Hidden;
        internal static string DisableAntiCollisionMode => Hidden;
        internal static string ImageToolSystem1Path => Hidden;
        internal static string ImageToolSystem3Path => Hidden;
        internal static string ImageToolSystem5Path => Hidden;
        internal static string MachineConfigurationBushType => Hidden;
        internal static string MaxTurretPositionCode => Hidden;
        internal static string MaxTurretPositionCode1 => Hidden;
        internal static string MaxTurretPositionCodeAdditional => Hidden;
        internal static string SpSC11 => Hidden;
        internal static string SpSC51 => Hidden;
        internal static string Spindle1Name => Hidden;
        internal static string Spindle4Name => Hidden;
        internal static string SynchronizationCode1 => Hidden;
        internal static string SynchronizationCode2 => Hidden;
        internal static string SynchronizationCode3 => Hidden;
        internal static string ToolSystemDescription1 => Hidden;
        internal static string ToolSystemDescription3 => Hidden;
        internal static string ToolSystemDescription5 => Hidden;
    }
}
