// Parameter keys and state values of the G923 part-manipulator cycle (G923_BASE_PartManipulatorManagement).
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Keys of the G923 parameters. The keys of the parameters G923_BASE declares are those of its MacroParameters
    /// attributes (the warning text lists each as key and value, e.g. "H1O2"); the five keys it counts but does not
    /// declare are read, in the same order, from the string table as G923_PP_BASE_PartManipulatorManagement reads them.
    /// </summary>
    internal static class CommonCstManager
    {
        internal const string CHUCK_MANIPULATOR_STATE = "H";
        internal const string MOVING_FORWARD_EJECTOR_LONG_PART = "O";
        internal const string CHECK_POSITION_EJECTOR_LONG_PART = "P";
        internal const string MOVING_FORWARD_EXIT_LONG_PART = "Q";
        internal const string CHECK_EXIT_LONG_PART = "R";
        internal const string OPENING_DOOR_EXIT_LONG_PART = "S";
        internal const string CHECK_DOOR_EXIT_LONG_PART = "T";
        internal const string DWELL_AFTER_PNEUMATIC_ACTION = "U";
        internal const string TILT_LONG_PART = "V";
        internal const string CHECK_TILT_LONG_PART = "W";

        internal static string APPROACH_OF_RENOVATOR_ARM { get { return InterpreterRuntime.StringTable.GetMessage(9080); } }
        internal static string APPROACH { get { return InterpreterRuntime.StringTable.GetMessage(9083); } }
        internal static string APPROACH_RECUPERATOR_ARM { get { return InterpreterRuntime.StringTable.GetMessage(9086); } }
        internal static string CLOSE_IN_MATERIAL_OF_GRIPPER { get { return InterpreterRuntime.StringTable.GetMessage(7801); } }
        internal static string OPEN_IN_MATERIAL_OF_GRIPPER { get { return InterpreterRuntime.StringTable.GetMessage(9092); } }
    }

    // State values of the G923 parameters: hidden constants (G923_PP_BASE_PartManipulatorManagement reads its
    // own through NumericConstants), so every read throws.

    internal static class CST_ChuckManipulatorState
    {
        internal static int ManipulatorInHome { get { throw Hidden(nameof(ManipulatorInHome)); } }
        internal static int SaveChuckManipulatorInHome { get { throw Hidden(nameof(SaveChuckManipulatorInHome)); } }

        internal static NotSupportedException Hidden(string _Name)
        {
            return new NotSupportedException("The G923 state value " + _Name + " is a hidden constant.");
        }
    }

    internal static class CST_MovingForward
    {
        internal static int NotMoveIn { get { throw CST_ChuckManipulatorState.Hidden(nameof(NotMoveIn)); } }
        internal static int MoveOut { get { throw CST_ChuckManipulatorState.Hidden(nameof(MoveOut)); } }
        internal static int MoveIn { get { throw CST_ChuckManipulatorState.Hidden(nameof(MoveIn)); } }
    }

    internal static class CST_Check
    {
        internal static int No { get { throw CST_ChuckManipulatorState.Hidden(nameof(No)); } }
        internal static int Yes { get { throw CST_ChuckManipulatorState.Hidden(nameof(Yes)); } }
    }

    internal static class CST_OpenOrClose
    {
        internal static int Open { get { throw CST_ChuckManipulatorState.Hidden(nameof(Open)); } }
        internal static int Close { get { throw CST_ChuckManipulatorState.Hidden(nameof(Close)); } }
    }

    internal static class CST_Reference
    {
        internal static int None { get { throw CST_ChuckManipulatorState.Hidden(nameof(None)); } }
        internal static int TiltToTop { get { throw CST_ChuckManipulatorState.Hidden(nameof(TiltToTop)); } }
        internal static int TiltToBottom { get { throw CST_ChuckManipulatorState.Hidden(nameof(TiltToBottom)); } }
    }
}
