// Stand-ins for the numbers of the internal (user-defined) variables and the values the channel
// initialization cycles (Cycles/G900_*_InitializationProgram.cs) read under these names; the numbers and
// values are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Resources
{
    /// <summary>Numbers of the internal variables the cycles read and set.</summary>
    internal static class InternalVariables
    {
        private static NotSupportedException Hidden(string _Name)
        {
            return new NotSupportedException("Internal variable " + _Name + " is not available.");
        }

        internal static int UDV_OFFSET_AXIS_1_AI { get { throw Hidden("UDV_OFFSET_AXIS_1_AI"); } }

        /// <summary>Numbers of the setting variables.</summary>
        internal static class SettingVars
        {
            internal static int UDV_OFFSET_OPERATION_MAX_DIAMETER_GRIP_CHUCK { get { throw Hidden("SettingVars.UDV_OFFSET_OPERATION_MAX_DIAMETER_GRIP_CHUCK"); } }
            internal static int UDV_OFFSET_OPERATION_MAX_DIAMETER_GRIP_CHUCK_BACK { get { throw Hidden("SettingVars.UDV_OFFSET_OPERATION_MAX_DIAMETER_GRIP_CHUCK_BACK"); } }
            internal static int UDV_OFFSET_OPERATION_FORM_TUBE_ENABLE_BACK { get { throw Hidden("SettingVars.UDV_OFFSET_OPERATION_FORM_TUBE_ENABLE_BACK"); } }
        }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>Values the internal variables take.</summary>
    internal static class InternalVariables
    {
        private static NotSupportedException Hidden(string _Name)
        {
            return new NotSupportedException("Internal variable value " + _Name + " is not available.");
        }

        /// <summary>Axis 1 assignment values.</summary>
        internal static int UDV_OFFSET_AXIS_1_AI_VALUE_C1 { get { throw Hidden("UDV_OFFSET_AXIS_1_AI_VALUE_C1"); } }
        internal static int UDV_OFFSET_AXIS_1_AI_VALUE_C1Z2 { get { throw Hidden("UDV_OFFSET_AXIS_1_AI_VALUE_C1Z2"); } }
    }
}
