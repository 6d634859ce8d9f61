// Addresses of the G917 eccentric polygoning, G930 management without material and G924 part pick-off parameters the TMC
// decoders compare the block's keys with (TMCISOLanguageBase.PolygoningAndPickOffCommands.cs): their texts are not part of the source, so every read
// throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Resources
{
    internal static class Instructions
    {
        private static string Missing(string _Name)
        {
            throw new NotSupportedException("Text Instructions." + _Name + " is not available.");
        }

        internal static string ECCENTRIC_POLYGONING_ALLOW_THE_MOVE_FLAG { get { return Missing(nameof(ECCENTRIC_POLYGONING_ALLOW_THE_MOVE_FLAG)); } }
        internal static string ECCENTRIC_POLYGONING_VARIABLE_OF_THE_FIRST_AXIS { get { return Missing(nameof(ECCENTRIC_POLYGONING_VARIABLE_OF_THE_FIRST_AXIS)); } }
        internal static string ECCENTRIC_POLYGONING_PERIOD_OF_CHANGE_WARNING_OFF { get { return Missing(nameof(ECCENTRIC_POLYGONING_PERIOD_OF_CHANGE_WARNING_OFF)); } }
        internal static string ECCENTRIC_POLYGONING_PERIOD_OF_CHANGE_WARNING_ON { get { return Missing(nameof(ECCENTRIC_POLYGONING_PERIOD_OF_CHANGE_WARNING_ON)); } }
        internal static string ECCENTRIC_POLYGONING_TOLERANCE_FOR_CHANGE_WARNING_OFF { get { return Missing(nameof(ECCENTRIC_POLYGONING_TOLERANCE_FOR_CHANGE_WARNING_OFF)); } }
        internal static string MANAGE_WM_ACTIVATE_OR_DEACTIVATE { get { return Missing(nameof(MANAGE_WM_ACTIVATE_OR_DEACTIVATE)); } }
        internal static string ACTIVATE_TEST_MODE { get { return Missing(nameof(ACTIVATE_TEST_MODE)); } }
        internal static string PART_PICK_OFF_CONSIDER_FEED_RATE_FLAG { get { return Missing(nameof(PART_PICK_OFF_CONSIDER_FEED_RATE_FLAG)); } }
        internal static string PART_PICK_OFF_TORQUE_LIMIT_SKIP_FLAG { get { return Missing(nameof(PART_PICK_OFF_TORQUE_LIMIT_SKIP_FLAG)); } }
    }
}
