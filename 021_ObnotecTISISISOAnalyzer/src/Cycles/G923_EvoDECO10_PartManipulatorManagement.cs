#region

using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Cycle number: 923
    /// Machine activity: Manipulator of part management
    /// Stamo family: EvoDECO 10
    /// </summary>
    [MacroParameters(
        Name = "ISOAnalyzerG923_ArmManipulatorPivotingStateName",
        ParameterName = "ArmManipulatorPivotingState",
        Description = "ISOAnalyzerG923_ArmManipulatorPivotingStateDescription",
        LineOrder = 3,
        KeyName = "J",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_J_PTO.png",
        ParameterType = typeof (int),
        UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None,
        IsOptional = true
        )]
    [MacroParameters(
        Name = "ISOAnalyzerG923_ArmManipulatorStateName",
        ParameterName = "ArmManipulatorState",
        Description = "ISOAnalyzerG923_ArmManipulatorStateDescription",
        LineOrder = 4,
        KeyName = "K",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_K_PTO.png",
        ParameterType = typeof (int),
        UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None,
        IsOptional = true
        )]
    [Function(Name = "ISOAnalyzerG923PartManipulatorManagement", HelpIdent = "G923"
        )]
    public class G923_EvoDECO10_PartManipulatorManagement : G923_BASE_PartManipulatorManagement {
        #region Class member declarations

        protected int m_ArmManipulatorPivotingState;
        protected int m_ArmManipulatorState;

        #endregion

        #region Constructors

        public G923_EvoDECO10_PartManipulatorManagement() : base() {}

        #endregion

        #region IInterpretableFunction

        /// <summary>
        /// Create new instance
        /// </summary>
        /// <param name="_FunctionCodeElement"></param>
        /// <returns></returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement) {
            G923_EvoDECO10_PartManipulatorManagement funct = new G923_EvoDECO10_PartManipulatorManagement();
            funct.Assign(_FunctionCodeElement);
            return funct;
        }

        #endregion

        #region Abstract methods

        /// <summary>
        /// G923 - Abstract method executed for the Manipulator management of the part placed in the chucker operation
        /// </summary>
        public override void ArmManipulatorManagement()
        {
            // J and K are read before either is acted on, so both values are settled before any
            // axis call; each is limited to the range 0 to 1.
            ManageMacroParameter(ref m_ArmManipulatorPivotingState, "J", true, true, 
                null, 0, 1);
            ManageMacroParameter(ref m_ArmManipulatorState, "K", true, true,
                null, 0, 1);

            // Activate axis manipulator in function of the parameters received
            if (IsParameter("J") == true)
            {
                // Only 0 and 1 lead to an axis call; J absent leaves the axis state as it was.
                if (m_ArmManipulatorPivotingState == 0)
                    ActivateAxis(theAxis.aAXANALYZERMAIN, 0); // It disables the Main axis
                else if (m_ArmManipulatorPivotingState == 1)
                    ActivateAxis(theAxis.aAXANALYZERMAIN, ManipulatorParameters.kPivot_Tor1); // It enables the Main axis and the manipulator Pivot into the Tor 1
            }

            // Activate axis manipulator in function of the parameters received
            if (IsParameter("K") == true)
            {
                // K is checked after J, so when both are given the K call for the main axis runs
                // last.
                if (m_ArmManipulatorState == 0)
                {
                    // 0 combines pivot into Tor 1 with retract in one mask, so pivot stays set
                    // whatever J asked for.
                    ActivateAxis(theAxis.aAXANALYZERMAIN, ManipulatorParameters.kPivot_Tor1 | ManipulatorParameters.kRetract); // It enables the Main axis, the manipulator Pivot into the Tor 1 and the manipulator Retract
                    // Returning right after the axis call ends this method; nothing else follows
                    // in it anyway, so the early return only marks that K states are exclusive.
                    return;
                }
                if (m_ArmManipulatorState == 1)
                {
                    // 1 combines pivot into Tor 1 with 180 rotation; retract is not in this mask.
                    ActivateAxis(theAxis.aAXANALYZERMAIN, ManipulatorParameters.kPivot_Tor1 | ManipulatorParameters.k180Rotation); // It enables the Main axis, the manipulator Pivot into the Tor 1 and the manipulator 180 rotation
                    return;
                }
            }
        }

        /// <summary>
        /// G923 - Abstract method executed for the Set I/O Ejector
        /// </summary>
        public override void EjectorManagement()
        {
            // This family accepts no ejector state: L is not declared as a macro parameter here,
            // so it only raises a warning.
            const string strEjectorState = "L";
            if (IsParameter(strEjectorState) == true)
            {
                var Params = new List<object>();
                Params.Add(strEjectorState);
                // The warning carries the parameter letter so the message can name the unsupported
                // key.
                AddWarning("ISOAnalyzerParameterNotManaged", Params);
            }
        }

        /// <summary>
        /// G923 - Abstract method executed for the Set I/O door for manipulator
        /// </summary>
        public override void DoorForManipulatorManagement()
        {
            // Door control is not supported by this family; G is reported rather than simulated.
            const string strDoor = "G";
            if (IsParameter(strDoor) == true)
            {
                var Params = new List<object>();
                Params.Add(strDoor);
                AddWarning("ISOAnalyzerParameterNotManaged", Params);
            }
        }

        /// <summary>
        /// G923 - Abstract method executed for manipulator management of the part recuperator
        /// </summary>
        public override void RecuperatorOfPartManagement()
        {
            // The part recuperator is not supported by this family; N is reported rather than
            // simulated.
            const string strPartRecurateur = "N";
            if (IsParameter(strPartRecurateur) == true)
            {
                var Params = new List<object>();
                Params.Add(strPartRecurateur);
                AddWarning("ISOAnalyzerParameterNotManaged", Params);
            }
        }

        /// <summary>
        /// G923 - Abstract method executed for check presence part in gripper
        /// </summary>
        public override void CheckPresencePartInGripper()
        {
            const string strCheckPartPresence = "I";
            if (IsParameter(strCheckPartPresence) == true)
            {
                var Params = new List<object>();
                Params.Add(strCheckPartPresence);
                AddWarning("ISOAnalyzerParameterNotManaged", Params);
            }
        }

        #endregion
    }
}
