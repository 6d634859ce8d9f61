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
    /// Stamo family: EvoDECO 20 / 32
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
        Name = "ISOAnalyzerG923_CheckPresencePartInChuckStateName",
        ParameterName = "CheckPresencePartInChuckState",
        Description = "ISOAnalyzerG923_CheckPresencePartInChuckStateDescription",
        LineOrder = 2,
        KeyName = "I",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_I_PTO.png",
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
    [MacroParameters(
        Name = "ISOAnalyzerG923_EjectorStateName",
        ParameterName = "EjectorState",
        Description = "ISOAnalyzerG923_EjectorStateDescription",
        LineOrder = 5,
        KeyName = "L",
        Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_L_PTO.png",
        ParameterType = typeof (int),
        UnitType = Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None,
        IsOptional = true
        )]
    [Function(Name = "ISOAnalyzerG923PartManipulatorManagement", HelpIdent = "G923"
        )]
    public class G923_EvoDECO2032_PartManipulatorManagement : G923_BASE_PartManipulatorManagement
    {
        #region Class member declarations

        protected int m_ArmManipulatorPivotingState;
        protected int m_ArmManipulatorState;
        protected int m_EjectorState;
        protected int m_CheckPartPresence;

        #endregion

        #region Constructors

        public G923_EvoDECO2032_PartManipulatorManagement() : base() {}

        #endregion

        #region IInterpretableFunction

        /// <summary>
        /// Create new instance
        /// </summary>
        /// <param name="_FunctionCodeElement"></param>
        /// <returns></returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement) {
            G923_EvoDECO2032_PartManipulatorManagement funct = new G923_EvoDECO2032_PartManipulatorManagement();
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
            // J and K are read before either is acted on; each is limited to the range 0 to 1.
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
                // K is checked after J, so when both are given the K mask is the last one applied
                // to the main axis.
                if (m_ArmManipulatorState == 0)
                {
                    // 0 combines pivot into Tor 1 with retract, so pivot stays set even if J was
                    // 0.
                    ActivateAxis(theAxis.aAXANALYZERMAIN, ManipulatorParameters.kPivot_Tor1 | ManipulatorParameters.kRetract); // It enables the Main axis, the manipulator Pivot into the Tor 1 and the manipulator Retract
                    return;
                }
                if (m_ArmManipulatorState == 1)
                {
                    // 1 combines pivot into Tor 1 with 180 rotation.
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
            var name = "L";
            // Unlike J and K, L is read with no explicit range, so values other than 0 and 1 give
            // no axis call below.
            ManageMacroParameter(ref m_EjectorState, name, true, true);
            if (IsParameter(name) == true)
            {
                // Ejector state is passed as raw axis flags: 0 gives 0x01, 1 gives 0x02.
                if(m_EjectorState == 0)
                    ActivateAxis(theAxis.aAXANALYZERMAIN, 0x01);
                else if (m_EjectorState == 1)
                    ActivateAxis(theAxis.aAXANALYZERMAIN, 0x02);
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
            var name = "I";

            ManageMacroParameter(ref m_CheckPartPresence, name);

            var intentVat = (int)MachineController.GetInput(IniName, Section, VAKController.eiPALPRES);

            // Only a request to check presence (I = 1) can stop the cycle; other values skip the
            // check.
            if (m_CheckPartPresence == 1)                // if present
            {
                // An input value of 0 or 1 stops the cycle; any other value lets it run on.
                if((intentVat == 0) || (intentVat == 1)) // last cycle valid or not managed
                {
                    // The cycle stop comes before the comment line, so the line written follows
                    // the stop in the output.
                    CycleStop(1);
                    WriteLine(DataTypes.enumLineType.Comment, SpareChuck);  // Disable automatic start
                }
            }
        }

        #endregion
    }
}
