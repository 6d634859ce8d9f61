/*
 * Handles a G923 part-manipulator block by overriding the manipulator, ejector, door, recuperator
 * and gripper-check steps of G923_BASE_PartManipulatorManagement. Letters P, R, Y and E are each
 * passed, when present, as a one-element list to TISISMachineDefinitional.SaveAnalogicalExits
 * under one shared key. Letters L and N are read into m_EjectorState and m_RecuperatorOfPartState
 * and mapped to a digital exit. In this file, each state field is written and read inside the same
 * method, so no call order between the steps is needed here.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using System.Collections.Generic;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

    /// <summary>Defined Codes: G923. </summary>
    [Function(HelpIdent = "G923", Name = "ISOAnalyzerG923PartManipulatorManagement")]
    [MacroParameters(5, "L", "EjectorState", "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_L_PTO.png", "ISOAnalyzerG923_EjectorStateDescription", "ISOAnalyzerG923_EjectorStateName", Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None, typeof(int), true, 0)]
    [MacroParameters(7, "N", "RecuperatorOfPartState", "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G923_N_PTO.png", "ISOAnalyzerG923_RecuperatorOfPartStateDescription", "ISOAnalyzerG923_RecuperatorOfPartStateName", Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None, typeof(int), true, 0)]

    public class G923_EvoDECO16_PartManipulatorManagement : G923_BASE_PartManipulatorManagement
    {
        /// <summary>State of the ejector. </summary>
        protected int m_EjectorState;

        /// <summary>State of the recuperator of part. </summary>
        protected int m_RecuperatorOfPartState;


        #region Constructor
        /// <summary>Initializes a new instance of the <see cref="G923_EvoDECO16_PartManipulatorManagement"/> class.</summary>
        public G923_EvoDECO16_PartManipulatorManagement()
        {
        }
        #endregion Constructor

        #region Protected methods

        /// <summary>
        /// Crea una instancia de la función.
        /// </summary>
        /// <param name="_FunctionCodeElement">Elemento a partir del cual se crea la función.</param>
        /// <returns>Instancia de la función.</returns>
        public override Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A new object per call keeps the state fields of one parsed block apart from those of
            // any other G923 block.
            G923_EvoDECO16_PartManipulatorManagement l_Instance = new G923_EvoDECO16_PartManipulatorManagement();
            // DefaultInitialization runs on the new instance, not on the object CreateInstance was
            // called on.
            l_Instance.DefaultInitialization(_FunctionCodeElement);
            return l_Instance;
        }

        /// <summary>Processing the management of the tool of the arm. </summary>
        public override void ArmManipulatorManagement()
        {
            // P and R are checked separately. A block with both makes two SaveAnalogicalExits
            // calls with the same key, first for P and then for R, and a block with neither makes
            // no call.
            if (this.IsDefined("P"))
            {
                // The list holds the letter name itself, not the value written after it.
                List<object> l_AnalogicalExits = new List<object>();
                l_AnalogicalExits.Add("P");
                TISISMachineDefinitional.SaveAnalogicalExits(this, "VelocityMachineFeedFinishingRelease", l_AnalogicalExits);
            }

            if (this.IsDefined("R"))
            {
                List<object> l_AnalogicalExits = new List<object>();
                l_AnalogicalExits.Add("R");
                TISISMachineDefinitional.SaveAnalogicalExits(this, "VelocityMachineFeedFinishingRelease", l_AnalogicalExits);
            }
        }

        /// <summary>Processing the management of the ejector. </summary>
        public override void EjectorManagement()
        {
            // L is fetched before IsDefined is tested, so this call runs for every block. The
            // error and warning texts differ only in the ValueConstants prefix, and both put
            // s_Ejector after the letter L.
            this.GetMacroParameter("L", out this.m_EjectorState, string.Format("TISIS_0828_TMC {0} L{1}"
                                                                             , ValueConstants.StrFunctionError
                                                                             , LogicParameterValues.s_Ejector)
                                                             , string.Format("TISIS_0828_TMC {0} L{1}"
                                                                             , ValueConstants.StrFunctionWarning
                                                                             , LogicParameterValues.s_Ejector));

            // Only a defined L drives an exit: 0 activates x_Ejector and 1 activates y_Ejector.
            // Any other value, such as 2, activates neither.
            if (this.IsDefined("L"))
            {
                if (this.m_EjectorState == 0)    //// Off
                {
                    this.ActivateDigitalExit(LogicParameterValues.x_Ejector);
                }
                else if (this.m_EjectorState == 1)   //// On
                {
                    this.ActivateDigitalExit(LogicParameterValues.y_Ejector);
                }
            }
        }

        /// <summary>Processing the management of the door of the manipulator .</summary>
        public override void DoorForManipulatorManagement()
        {
            // Y is forwarded under the same key used for P, R and E, as a list holding only the
            // letter Y.
            if (this.IsDefined("Y"))
            {
                List<object> l_AnalogicalExits = new List<object>();
                l_AnalogicalExits.Add("Y");
                TISISMachineDefinitional.SaveAnalogicalExits(this, "VelocityMachineFeedFinishingRelease", l_AnalogicalExits);
            }
        }

        /// <summary>Processing the management of the recuperator of part .</summary>
        public override void RecuperatorOfPartManagement()
        {
            // Same pattern as the ejector: N is read into m_RecuperatorOfPartState for every
            // block, with messages built from s_RecuperatorOfPart.
            this.GetMacroParameter("N", out this.m_RecuperatorOfPartState, string.Format("TISIS_0828_TMC {0} L{1}"
                                                                             , ValueConstants.StrFunctionError
                                                                             , LogicParameterValues.s_RecuperatorOfPart)
                                                             , string.Format("TISIS_0828_TMC {0} L{1}"
                                                                             , ValueConstants.StrFunctionWarning
                                                                             , LogicParameterValues.s_RecuperatorOfPart));

            // With N defined, 0 activates x_RecuperatorOfParts and 1 activates
            // y_RecuperatorOfParts. Other values activate nothing.
            if (this.IsDefined("N"))
            {
                if (this.m_RecuperatorOfPartState == 0)    //// Off
                {
                    this.ActivateDigitalExit(LogicParameterValues.x_RecuperatorOfParts);
                }
                else if (this.m_RecuperatorOfPartState == 1)   //// On
                {
                    this.ActivateDigitalExit(LogicParameterValues.y_RecuperatorOfParts);
                }
            }
        }

        /// <summary>Processing the management of the Check presence part in gripper.</summary>
        public override void CheckPresencePartInGripper()
        {
            // E is forwarded only when present, as a one-element list under the shared key.
            if (this.IsDefined("E"))
            {
                List<object> l_AnalogicalExits = new List<object>();
                l_AnalogicalExits.Add("E");
                TISISMachineDefinitional.SaveAnalogicalExits(this, "VelocityMachineFeedFinishingRelease", l_AnalogicalExits);
            }
        }
        #endregion Protected methods
    }
}
