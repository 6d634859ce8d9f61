/*
 * Interprets one G923 macro call for part-manipulator and long-part handling: it checks the
 * parameter combination, reads each optional parameter into a field, then issues machine actions
 * in a fixed order. Warnings from Helios_ShowWarningForThisFunction do not stop interpretation, so
 * the actions still run after any warning. The order is chuck manipulator, ejector, exit, exit
 * door, tilt, one shared dwell, then each requested check with its own standard pause, and finally
 * the gripper presence check. Subclasses supply the abstract management methods;
 * DoorForManipulatorManagement and CheckPresencePartInGripper are the ones called here.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // Declares the optional macro keys H, O, P, Q, R, S, T, V, W and U, each bound to a
    // ParameterName. All are integer selectors except U, which is a double with a time unit and a
    // default text of "0".
    [Function(Name = "ISOAnalyzerG923PartManipulatorManagement", HelpIdent="G923")]
    [MacroParameters(Description = "ISOAnalyzerG923_ChuckManipulatorStateDescription", KeyName = "H", LineOrder = 1, Name = "ISOAnalyzerG923_ChuckManipulatorStateName", ParameterType = typeof(int), ParameterName = "ChuckManipulatorState", UnitType = EnumUnitType.None, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_H_PTO.png", IsOptional= true)]

    [MacroParameters(Description = "ISOAnalyzerG923_MovingForwardEjectorLongPartDescription", KeyName = "O", LineOrder = 8, Name = "ISOAnalyzerG923_MovingForwardEjectorLongPartName", ParameterType = typeof(int), ParameterName = "MovingForwardEjectorLongPart", UnitType = EnumUnitType.None, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_O_PTO.png", IsOptional= true)]
    [MacroParameters(Description = "ISOAnalyzerG923_CheckPositionEjectorLongPartDescription", KeyName = "P", LineOrder = 9, Name = "ISOAnalyzerG923_CheckPositionEjectorLongPartName", ParameterType = typeof(int), ParameterName = "CheckPositionEjectorLongPart", UnitType = EnumUnitType.None, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_P_PTO.png", IsOptional= true)]
    
    [MacroParameters(Description = "ISOAnalyzerG923_MovingForwardExitLongPartDescription", KeyName = "Q", LineOrder = 10, Name = "ISOAnalyzerG923_MovingForwardExitLongPartName", ParameterType = typeof(int), ParameterName = "MovingForwardExitLongPart", UnitType = EnumUnitType.None, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_Q_PTO.png", IsOptional= true)]
    [MacroParameters(Description = "ISOAnalyzerG923_CheckExitLongPartDescription", KeyName = "R", LineOrder = 11, Name = "ISOAnalyzerG923_CheckExitLongPartName", ParameterType = typeof(int), ParameterName = "CheckExitLongPart", UnitType = EnumUnitType.None, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_R_PTO.png", IsOptional= true)]
    
    [MacroParameters(Description = "ISOAnalyzerG923_OpeningDoorExitLongPartDescription", KeyName = "S", LineOrder = 12, Name = "ISOAnalyzerG923_OpeningDoorExitLongPartName", ParameterType = typeof(int), ParameterName = "OpeningDoorExitLongPart", UnitType = EnumUnitType.None, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_S_PTO.png", IsOptional= true)]
    [MacroParameters(Description = "ISOAnalyzerG923_CheckDoorExitLongPartDescription", KeyName = "T", LineOrder = 13, Name = "ISOAnalyzerG923_CheckDoorExitLongPartName", ParameterType = typeof(int), ParameterName = "CheckDoorExitLongPart", UnitType = EnumUnitType.None, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_T_PTO.png", IsOptional= true)]
    
    [MacroParameters(Description = "ISOAnalyzerG923_TiltLongPartDescription", KeyName = "V", LineOrder = 14, Name = "ISOAnalyzerG923_TiltLongPartName", ParameterType = typeof(int), ParameterName = "TiltLongPart", UnitType = EnumUnitType.None, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_V_PTO.png", IsOptional= true)]
    [MacroParameters(Description = "ISOAnalyzerG923_CheckTiltLongPartDescription", KeyName = "W", LineOrder = 15, Name = "ISOAnalyzerG923_CheckTiltLongPartName", ParameterType = typeof(int), ParameterName = "CheckTiltLongPart", UnitType = EnumUnitType.None, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_W_PTO.png", IsOptional= true)]
    
    [MacroParameters(Description = "ISOAnalyzerG923_DwellAfterPneumaticActionDescription", KeyName = "U", LineOrder = 16, Name = "ISOAnalyzerG923_DwellAfterPneumaticActionName", ParameterType = typeof(double), ParameterName = "DwellAfterPneumaticAction", UnitType = EnumUnitType.Time, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_U_PTO.png", IsOptional= true, DefaultText = "0")]
    public abstract partial class G923_BASE_PartManipulatorManagement : MacroFunctionBase
    {
        // Filled once at the start of InterpreteFunction and read for the rest of that call. An
        // absent parameter takes the default given in its read, but every action is also gated by
        // HasParameter, so in practice the defaults only decide the check flags.
        protected int m_ChuckManipulatorState;
        protected int m_MovingForwardEjectorLongPart;
        protected int m_CheckPositionEjectorLongPart;
        protected int m_MovingForwardExitLongPart;
        protected int m_CheckExitLongPart;
        protected int m_OpeningDoorExitLongPart;
        protected int m_CheckDoorExitLongPart;
        // Read without a default value, and only used when the U parameter is present.
        protected double m_Dwell;
        protected int m_TiltLongPart;
        protected int m_CheckTiltLongPart;

        // Each action block tests presence first and then compares the value against named
        // constants. A value that matches none of a block's constants issues no action for that
        // block and raises no error.
        protected override void InterpreteFunction()
        {
            // Runs before any value is read, so a warning reflects the raw parameter set.
            // Execution continues afterwards whatever was reported.
            Helios_ShowWarningForThisFunction();

            // The check flags default to CST_Check.No, so an omitted P, R, T or W never triggers
            // its check block further down.
            m_ChuckManipulatorState = this.ParameterValue<int>(CommonCstManager.CHUCK_MANIPULATOR_STATE, CST_ChuckManipulatorState.ManipulatorInHome);
            m_MovingForwardEjectorLongPart = this.ParameterValue<int>(CommonCstManager.MOVING_FORWARD_EJECTOR_LONG_PART, CST_MovingForward.NotMoveIn);
            m_CheckPositionEjectorLongPart = this.ParameterValue<int>(CommonCstManager.CHECK_POSITION_EJECTOR_LONG_PART, CST_Check.No);
            m_MovingForwardExitLongPart = this.ParameterValue<int>(CommonCstManager.MOVING_FORWARD_EXIT_LONG_PART, CST_MovingForward.NotMoveIn);
            m_CheckExitLongPart = this.ParameterValue<int>(CommonCstManager.CHECK_EXIT_LONG_PART, CST_Check.No);
            m_OpeningDoorExitLongPart = this.ParameterValue<int>(CommonCstManager.OPENING_DOOR_EXIT_LONG_PART, CST_OpenOrClose.Open);
            m_CheckDoorExitLongPart = this.ParameterValue<int>(CommonCstManager.CHECK_DOOR_EXIT_LONG_PART, CST_Check.No);
            m_Dwell = this.ParameterValue<double>(CommonCstManager.DWELL_AFTER_PNEUMATIC_ACTION);
            m_TiltLongPart = this.ParameterValue<int>(CommonCstManager.TILT_LONG_PART, CST_Reference.None);
            m_CheckTiltLongPart = this.ParameterValue<int>(CommonCstManager.CHECK_TILT_LONG_PART, CST_Check.No);
            
            // Any chuck state value other than the two handled here does nothing.
            if (HasParameter(CommonCstManager.CHUCK_MANIPULATOR_STATE))
            {
                if (m_ChuckManipulatorState == CST_ChuckManipulatorState.ManipulatorInHome)
                    ChuckManipulatorInHome();
                else if (m_ChuckManipulatorState == CST_ChuckManipulatorState.SaveChuckManipulatorInHome)
                {
                    // The save variant first homes the chuck manipulator and then runs the
                    // subclass door management, in that order.
                    ChuckManipulatorInHome();
                    DoorForManipulatorManagement();
                }
            }

            // Only MoveOut and MoveIn move the ejector here; NotMoveIn and any other value issue
            // no command in this block.
            if (HasParameter(CommonCstManager.MOVING_FORWARD_EJECTOR_LONG_PART))
            {
                if (m_MovingForwardEjectorLongPart == CST_MovingForward.MoveOut)
                    EjectorMoveOut();
                else if (m_MovingForwardEjectorLongPart == CST_MovingForward.MoveIn)
                    EjectorMoveIn();
            }
            
            // Same dispatch as the ejector, applied to the exit mechanism.
            if (HasParameter(CommonCstManager.MOVING_FORWARD_EXIT_LONG_PART))
            {
                if (m_MovingForwardExitLongPart == CST_MovingForward.MoveOut)
                    ExitMoveOut();
                else if (m_MovingForwardExitLongPart == CST_MovingForward.MoveIn)
                    ExitMoveIn();
            }
            // Open and Close map directly to the exit door commands; any other value leaves the
            // door untouched.
            if (HasParameter(CommonCstManager.OPENING_DOOR_EXIT_LONG_PART))
            {
                if (m_OpeningDoorExitLongPart == CST_OpenOrClose.Open)
                    OpenExitDoor();
                else if (m_OpeningDoorExitLongPart == CST_OpenOrClose.Close)
                    CloseExitDoor();
            }
            // Only TiltToTop and TiltToBottom act; the None default and any other value do
            // nothing.
            if (HasParameter(CommonCstManager.TILT_LONG_PART))
            {
                if (m_TiltLongPart == CST_Reference.TiltToTop)
                    TiltToTop();
                else if (m_TiltLongPart == CST_Reference.TiltToBottom)
                    TiltToBottom();
            }
            // One pause covers all the moves issued above, because it is placed after them rather
            // than after each one.
            if (HasParameter(CommonCstManager.DWELL_AFTER_PNEUMATIC_ACTION))
            {
                PauseForPneumatic(m_Dwell);
            }

            // A check runs only when both the movement and its check flag are given, which is the
            // pairing that the warning method reports when broken. The second ejector command is
            // chosen from the requested value: NotMoveIn gives EjectorMoveOut, MoveOut gives
            // EjectorMoveIn, and any other value issues no command but still pauses.
            if (HasParameter(CommonCstManager.MOVING_FORWARD_EJECTOR_LONG_PART) && m_CheckPositionEjectorLongPart == CST_Check.Yes)
            {
                if (m_MovingForwardEjectorLongPart == CST_MovingForward.NotMoveIn)
                    EjectorMoveOut();
                else if (m_MovingForwardEjectorLongPart == CST_MovingForward.MoveOut)
                    EjectorMoveIn();
                // Each check block uses the standard pneumatic pause, not the user dwell U.
                PauseForPneumatic(PauseAfterBasicPneumaticPositionning);
            }

            // Same selection as the ejector check: NotMoveIn gives ExitMoveOut and MoveOut gives
            // ExitMoveIn.
            if (HasParameter(CommonCstManager.MOVING_FORWARD_EXIT_LONG_PART) && m_CheckExitLongPart == CST_Check.Yes)
            {
                if (m_MovingForwardExitLongPart == CST_MovingForward.NotMoveIn)
                    ExitMoveOut();
                else if (m_MovingForwardExitLongPart == CST_MovingForward.MoveOut)
                    ExitMoveIn();
                PauseForPneumatic(PauseAfterBasicPneumaticPositionning);
            }

            // Issues the door command opposite to the one requested in S, then pauses.
            if (HasParameter(CommonCstManager.OPENING_DOOR_EXIT_LONG_PART) && m_CheckDoorExitLongPart == CST_Check.Yes)
            {
                if (m_OpeningDoorExitLongPart == CST_OpenOrClose.Open)
                    CloseExitDoor();
                else if (m_OpeningDoorExitLongPart == CST_OpenOrClose.Close)
                    OpenExitDoor();
                PauseForPneumatic(PauseAfterBasicPneumaticPositionning);
            }

            // The tilt check exists only when generation_IsGenesis is set; otherwise W=Yes is read
            // but never acted on.
            if (generation_IsGenesis)
            {
                if (HasParameter(CommonCstManager.TILT_LONG_PART) && m_CheckTiltLongPart == CST_Check.Yes)
                {
                    // Issues the tilt opposite to the one requested in V, then pauses like the
                    // other checks.
                    if (m_TiltLongPart == CST_Reference.TiltToTop)
                        TiltToBottom();
                    else if (m_TiltLongPart == CST_Reference.TiltToBottom)
                        TiltToTop();
                    PauseForPneumatic(PauseAfterBasicPneumaticPositionning);
                }
            }
            
            // Runs on every call, even when no parameter was given.
            CheckPresencePartInGripper();
        }

        // Left to each subclass; of these five, only DoorForManipulatorManagement and
        // CheckPresencePartInGripper are invoked by InterpreteFunction.
        public abstract void EjectorManagement();
        public abstract void ArmManipulatorManagement();
        public abstract void DoorForManipulatorManagement();
        public abstract void RecuperatorOfPartManagement();
        public abstract void CheckPresencePartInGripper();

        // Reports two kinds of problem through ShowWarningForThisFunction. The first is a check
        // flag given without its movement, which reports the missing movement key. The second is a
        // call that names more than one action group, or none at all.
        private void Helios_ShowWarningForThisFunction()
        {
            // Each counter is 0 or 1, so their sum counts distinct action groups present, from 0
            // to 10. Dwell and check parameters are not counted.
            int cChuckState = 0;
            int cRenovatorArm = 0;
            int cApproach = 0;
            int cRecuperatorArm = 0;
            int cCloseGripper = 0;
            int cOpenGripper = 0;
            int cEjector = 0;
            int cExit = 0;
            int cDoor = 0;
            int cTilt = 0;

            // A check flag without its movement would be ignored by InterpreteFunction, so the
            // warning names the movement key that is missing.
            if (!HasParameter(CommonCstManager.MOVING_FORWARD_EJECTOR_LONG_PART))
            {
                if (HasParameter(CommonCstManager.CHECK_POSITION_EJECTOR_LONG_PART))
                {
                    List<object> args_P262888 = new List<object>();
                    args_P262888.Add(CommonCstManager.MOVING_FORWARD_EJECTOR_LONG_PART);
                    ShowWarningForThisFunction(args_P262888);
                }
            }
            if (!HasParameter(CommonCstManager.MOVING_FORWARD_EXIT_LONG_PART))
            {
                if (HasParameter(CommonCstManager.CHECK_EXIT_LONG_PART))
                {
                    List<object> args_P262888 = new List<object>();
                    args_P262888.Add(CommonCstManager.MOVING_FORWARD_EXIT_LONG_PART);
                    ShowWarningForThisFunction(args_P262888);
                }
            }
            if (!HasParameter(CommonCstManager.OPENING_DOOR_EXIT_LONG_PART))
            {
                if (HasParameter(CommonCstManager.CHECK_DOOR_EXIT_LONG_PART))
                {
                    List<object> args_P262888 = new List<object>();
                    args_P262888.Add(CommonCstManager.OPENING_DOOR_EXIT_LONG_PART);
                    ShowWarningForThisFunction(args_P262888);
                }
            }

            // Six of the ten groups counted here are keys not declared on this class, so a call
            // mixing one of them with H, for example, still counts as two groups.
            if (HasParameter(CommonCstManager.CHUCK_MANIPULATOR_STATE))
                cChuckState = 1;
            if (HasParameter(CommonCstManager.APPROACH_OF_RENOVATOR_ARM))
                cRenovatorArm = 1;
            if (HasParameter(CommonCstManager.APPROACH))
                cApproach = 1;
            if (HasParameter(CommonCstManager.APPROACH_RECUPERATOR_ARM))
                cRecuperatorArm = 1;
            if (HasParameter(CommonCstManager.CLOSE_IN_MATERIAL_OF_GRIPPER))
                cCloseGripper = 1;
            if (HasParameter(CommonCstManager.OPEN_IN_MATERIAL_OF_GRIPPER))
                cOpenGripper = 1;
            if (HasParameter(CommonCstManager.MOVING_FORWARD_EJECTOR_LONG_PART))
                cEjector = 1;
            if (HasParameter(CommonCstManager.MOVING_FORWARD_EXIT_LONG_PART))
                cExit = 1;
            if (HasParameter(CommonCstManager.OPENING_DOOR_EXIT_LONG_PART))
                cDoor = 1;
            if (HasParameter(CommonCstManager.TILT_LONG_PART))
                cTilt = 1;

            // Example: H and O both present gives 1 + 1 = 2, which is above 1, so the warning
            // receives each present key immediately followed by its integer value, concatenated in
            // the fixed order below.
            if (cChuckState + cRenovatorArm + cApproach + cRecuperatorArm + cCloseGripper + cOpenGripper + cEjector + cExit + cDoor + cTilt > 1)
            {
                // Pairs are appended with no separator in this fixed order, whatever order the
                // parameters had in the call.
                string strFunctionArguments = "";
                if (HasParameter(CommonCstManager.CHUCK_MANIPULATOR_STATE))
                    strFunctionArguments += CommonCstManager.CHUCK_MANIPULATOR_STATE + ParameterValue<int>(CommonCstManager.CHUCK_MANIPULATOR_STATE).ToString();
                if (HasParameter(CommonCstManager.APPROACH_OF_RENOVATOR_ARM))
                    strFunctionArguments += CommonCstManager.APPROACH_OF_RENOVATOR_ARM + ParameterValue<int>(CommonCstManager.APPROACH_OF_RENOVATOR_ARM).ToString();
                if (HasParameter(CommonCstManager.APPROACH))
                    strFunctionArguments += CommonCstManager.APPROACH + ParameterValue<int>(CommonCstManager.APPROACH).ToString();
                if (HasParameter(CommonCstManager.APPROACH_RECUPERATOR_ARM))
                    strFunctionArguments += CommonCstManager.APPROACH_RECUPERATOR_ARM + ParameterValue<int>(CommonCstManager.APPROACH_RECUPERATOR_ARM).ToString();
                if (HasParameter(CommonCstManager.CLOSE_IN_MATERIAL_OF_GRIPPER))
                    strFunctionArguments += CommonCstManager.CLOSE_IN_MATERIAL_OF_GRIPPER + ParameterValue<int>(CommonCstManager.CLOSE_IN_MATERIAL_OF_GRIPPER).ToString();
                if (HasParameter(CommonCstManager.OPEN_IN_MATERIAL_OF_GRIPPER))
                    strFunctionArguments += CommonCstManager.OPEN_IN_MATERIAL_OF_GRIPPER + ParameterValue<int>(CommonCstManager.OPEN_IN_MATERIAL_OF_GRIPPER).ToString();
                if (HasParameter(CommonCstManager.MOVING_FORWARD_EJECTOR_LONG_PART))
                    strFunctionArguments += CommonCstManager.MOVING_FORWARD_EJECTOR_LONG_PART + ParameterValue<int>(CommonCstManager.MOVING_FORWARD_EJECTOR_LONG_PART).ToString();
                if (HasParameter(CommonCstManager.MOVING_FORWARD_EXIT_LONG_PART))
                    strFunctionArguments += CommonCstManager.MOVING_FORWARD_EXIT_LONG_PART + ParameterValue<int>(CommonCstManager.MOVING_FORWARD_EXIT_LONG_PART).ToString();
                if (HasParameter(CommonCstManager.OPENING_DOOR_EXIT_LONG_PART))
                    strFunctionArguments += CommonCstManager.OPENING_DOOR_EXIT_LONG_PART + ParameterValue<int>(CommonCstManager.OPENING_DOOR_EXIT_LONG_PART).ToString();
                if (HasParameter(CommonCstManager.TILT_LONG_PART))
                    strFunctionArguments += CommonCstManager.TILT_LONG_PART + ParameterValue<int>(CommonCstManager.TILT_LONG_PART).ToString();
                List<object> args = new List<object>();
                args.Add(strFunctionArguments);
                ShowWarningForThisFunction(args);
            }
            else if (cChuckState + cRenovatorArm + cApproach + cRecuperatorArm + cCloseGripper + cOpenGripper + cEjector + cExit + cDoor + cTilt < 1)
            {
                List<object> args = new List<object>();
                args.Add("");
                ShowWarningForThisFunction(args);
                return;
            }
        }
    }
}
