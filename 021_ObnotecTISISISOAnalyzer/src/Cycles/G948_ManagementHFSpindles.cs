/*
 * Interprets a G948 block that switches up to four HF spindles, one per letter A to D.
 * InterpreteFunction first calls CheckParametersToInterpreter. Then GetMacroParameters fills each
 * m_NewStateHFSpindle field from its letter. Next, each defined letter chooses between an operator
 * triple and a stop triple of LogicParameterValues entries passed to ActivateAnalogicalExit, and
 * FinishFunction is called last. The four state fields are written only in GetMacroParameters and
 * read only in InterpreteFunction, so the read has to come before the branches. Each spindle is
 * handled on its own, with no dependence on the other letters.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    /// <summary>Defined Codes: G948. </summary>
    [Function(HelpIdent = "G948", Name = "ISOAnalyzerG948_ManagementHFSpindles")]
    [MacroParameters(1, "A", "NewStateHFSpindle1", "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G948_A_PTO.png", "ISOAnalyzerManagementSpindleHF1Description", "ISOAnalyzerManagementSpindleHF1Name", Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None, typeof(int), true, 0)]
    [MacroParameters(2, "B", "NewStateHFSpindle2", "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G948_B_PTO.png", "ISOAnalyzerManagementSpindleHF2Description", "ISOAnalyzerManagementSpindleHF2Name", Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None, typeof(int), true, 0)]
    [MacroParameters(3, "C", "NewStateHFSpindle3", "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G948_C_PTO.png", "ISOAnalyzerManagementSpindleHF3Description", "ISOAnalyzerManagementSpindleHF3Name", Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None, typeof(int), true, 0)]
    [MacroParameters(4, "D", "NewStateHFSpindle4", "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G948_D_PTO.png", "ISOAnalyzerManagementSpindleHF4Description", "ISOAnalyzerManagementSpindleHF4Name", Obnotec.ISIS.ISOAnalyzer.Data.EnumUnitType.None, typeof(int), true, 0)]
    public partial class G948_ManagementHFSpindles : MacroFunctionBase
    {
        #region Ámbito de clas
        /// <summary>
        /// Estado al que se quiere cambiar el husillo 1.
        /// </summary>
        private int m_NewStateHFSpindle1;

        /// <summary>
        /// Estado al que se quiere cambiar el husillo 2.
        /// </summary>
        private int m_NewStateHFSpindle2;

        /// <summary>
        /// Estado al que se quiere cambiar el husillo 3.
        /// </summary>
        private int m_NewStateHFSpindle3;

        /// <summary>
        /// Estado al que se quiere cambiar el husillo 4.
        /// </summary>
        private int m_NewStateHFSpindle4;
        #endregion Ámbito de clas

        
        /// <summary>
        /// Crea una instancia de la función.
        /// </summary>
        /// <param name="_FunctionCodeElement">Elemento a partir del cual se crea la función.</param>
        /// <returns>Instancia de la función.</returns>
        public override Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh object per code element keeps the four state fields of one G948 block
            // separate from those of any other block.
            G948_ManagementHFSpindles l_Instance = new G948_ManagementHFSpindles();
            // DefaultInitialization runs on the new instance, not on the object CreateInstance was
            // called on.
            l_Instance.DefaultInitialization(_FunctionCodeElement);
            return l_Instance;
        }

        /// <summary>
        /// Realiza el procesamiento de la función.
        /// </summary>
        protected override void InterpreteFunction()
        {
            CheckParametersToInterpreter();

            // The reads must come before the four branches. Without them, each m_NewStateHFSpindle
            // field would still hold the int default of 0 when it is compared with
            // DigitalValueConstants.ON.
            GetMacroParameters();

            // A letter left out of the block leaves its spindle untouched. A defined A equal to
            // DigitalValueConstants.ON sends the x, v and a operator values for spindle 1. Any
            // other value, not only an explicit off, sends the three stop values instead.
            if (IsDefined("A"))
            {
                if (this.m_NewStateHFSpindle1 == DigitalValueConstants.ON)
                {
                    this.ActivateAnalogicalExit(LogicParameterValues.x_OperatorSpindleHF1, LogicParameterValues.v_OperatorSpindleHF1, LogicParameterValues.a_OperatorSpindleHF1);
                }
                else
                {
                    // Reached for every defined A that is not ON; for example, a value of 2 lands
                    // here.
                    this.ActivateAnalogicalExit(LogicParameterValues.x_StopSpindleHF1, LogicParameterValues.v_StopSpindleHF1, LogicParameterValues.a_StopSpindleHF1);
                }
            }
            
            // Spindle 2 follows the same rule with the HF2 values. B is tested whether or not A
            // was defined, so one block can switch several spindles, each through its own
            // ActivateAnalogicalExit call, in the order A, B, C, D.
            if (IsDefined("B"))
            {
                if (this.m_NewStateHFSpindle2 == DigitalValueConstants.ON)
                {
                    this.ActivateAnalogicalExit(LogicParameterValues.x_OperatorSpindleHF2, LogicParameterValues.v_OperatorSpindleHF2, LogicParameterValues.a_OperatorSpindleHF2);
                }
                else
                {
                    this.ActivateAnalogicalExit(LogicParameterValues.x_StopSpindleHF2, LogicParameterValues.v_StopSpindleHF2, LogicParameterValues.a_StopSpindleHF2);
                }
            }

            // Spindle 3 follows the same rule with the HF3 operator and stop values.
            if (IsDefined("C"))
            {
                if (this.m_NewStateHFSpindle3 == DigitalValueConstants.ON)
                {
                    this.ActivateAnalogicalExit(LogicParameterValues.x_OperatorSpindleHF3, LogicParameterValues.v_OperatorSpindleHF3, LogicParameterValues.a_OperatorSpindleHF3);
                }
                else
                {
                    this.ActivateAnalogicalExit(LogicParameterValues.x_StopSpindleHF3, LogicParameterValues.v_StopSpindleHF3, LogicParameterValues.a_StopSpindleHF3);
                }
            }

            // Spindle 4 follows the same rule with the HF4 values; this is the last exit set
            // before the function is finished.
            if (IsDefined("D"))
            {
                if (this.m_NewStateHFSpindle4 == DigitalValueConstants.ON)
                {
                    this.ActivateAnalogicalExit(LogicParameterValues.x_OperatorSpindleHF4, LogicParameterValues.v_OperatorSpindleHF4, LogicParameterValues.a_OperatorSpindleHF4);
                }
                else
                {
                    this.ActivateAnalogicalExit(LogicParameterValues.x_StopSpindleHF4, LogicParameterValues.v_StopSpindleHF4, LogicParameterValues.a_StopSpindleHF4);
                }
            }

            // FinishFunction is called once after all four letters have been handled, whether or
            // not any of them was defined, so a G948 block with none of A to D still reaches it.
            this.FinishFunction();
        }
        #region MetodosPrivados
        
        /// <summary>
        /// Recupera los parámetros de la macro.
        /// </summary>
        private void GetMacroParameters()
        {
            // Each of the four reads is made whether or not its letter is defined, because
            // IsDefined is tested only afterwards in InterpreteFunction. The error and warning
            // texts share one template with slots after the labels A, B, C and D. These slots are
            // filled with this spindle's operator value twice and its stop value twice. The two
            // texts differ only in the ValueConstants prefix in slot 0.
            this.GetMacroParameter("A", out this.m_NewStateHFSpindle1, string.Format("TISIS_TMC_0896 {0} A{1}B{2}C{3}D{4}"
                                                                                    , ValueConstants.StrFunctionError
                                                                                    , LogicParameterValues.s_OperatorSpindleHF1
                                                                                    , LogicParameterValues.s_OperatorSpindleHF1
                                                                                    , LogicParameterValues.s_StopSpindleHF1
                                                                                    , LogicParameterValues.s_StopSpindleHF1),
                                                                         string.Format("TISIS_TMC_0896 {0} A{1}B{2}C{3}D{4}"
                                                                                    , ValueConstants.StrFunctionWarning
                                                                                    , LogicParameterValues.s_OperatorSpindleHF1
                                                                                    , LogicParameterValues.s_OperatorSpindleHF1
                                                                                    , LogicParameterValues.s_StopSpindleHF1
                                                                                    , LogicParameterValues.s_StopSpindleHF1)
                                                                        );
            
            // For B the template is filled from the HF2 operator and stop values. The labels A to
            // D in the message stay the same for every letter, and only the filled-in values
            // change with the spindle.
            this.GetMacroParameter("B", out this.m_NewStateHFSpindle2, string.Format("TISIS_TMC_0896 {0} A{1}B{2}C{3}D{4}"
                                                                                    , ValueConstants.StrFunctionError
                                                                                    , LogicParameterValues.s_OperatorSpindleHF2
                                                                                    , LogicParameterValues.s_OperatorSpindleHF2
                                                                                    , LogicParameterValues.s_StopSpindleHF2
                                                                                    , LogicParameterValues.s_StopSpindleHF2),
                                                                         string.Format("TISIS_TMC_0896 {0} A{1}B{2}C{3}D{4}"
                                                                                    , ValueConstants.StrFunctionWarning
                                                                                    , LogicParameterValues.s_OperatorSpindleHF2
                                                                                    , LogicParameterValues.s_OperatorSpindleHF2
                                                                                    , LogicParameterValues.s_StopSpindleHF2
                                                                                    , LogicParameterValues.s_StopSpindleHF2)
                                                                        );

            // For C the same template takes the HF3 operator and stop values.
            this.GetMacroParameter("C", out this.m_NewStateHFSpindle3, string.Format("TISIS_TMC_0896 {0} A{1}B{2}C{3}D{4}"
                                                                                    , ValueConstants.StrFunctionError
                                                                                    , LogicParameterValues.s_OperatorSpindleHF3
                                                                                    , LogicParameterValues.s_OperatorSpindleHF3
                                                                                    , LogicParameterValues.s_StopSpindleHF3
                                                                                    , LogicParameterValues.s_StopSpindleHF3),
                                                                         string.Format("TISIS_TMC_0896 {0} A{1}B{2}C{3}D{4}"
                                                                                    , ValueConstants.StrFunctionWarning
                                                                                    , LogicParameterValues.s_OperatorSpindleHF3
                                                                                    , LogicParameterValues.s_OperatorSpindleHF3
                                                                                    , LogicParameterValues.s_StopSpindleHF3
                                                                                    , LogicParameterValues.s_StopSpindleHF3)
                                                                        );

            // D is read last, with the HF4 values. After this read the method returns, having set
            // nothing besides the four state fields.
            this.GetMacroParameter("D", out this.m_NewStateHFSpindle4, string.Format("TISIS_TMC_0896 {0} A{1}B{2}C{3}D{4}"
                                                                                    , ValueConstants.StrFunctionError
                                                                                    , LogicParameterValues.s_OperatorSpindleHF4
                                                                                    , LogicParameterValues.s_OperatorSpindleHF4
                                                                                    , LogicParameterValues.s_StopSpindleHF4
                                                                                    , LogicParameterValues.s_StopSpindleHF4),
                                                                         string.Format("TISIS_TMC_0896 {0} A{1}B{2}C{3}D{4}"
                                                                                    , ValueConstants.StrFunctionWarning
                                                                                    , LogicParameterValues.s_OperatorSpindleHF4
                                                                                    , LogicParameterValues.s_OperatorSpindleHF4
                                                                                    , LogicParameterValues.s_StopSpindleHF4
                                                                                    , LogicParameterValues.s_StopSpindleHF4)
                                                                        );
        }
        #endregion MetodosPrivados
    }
}
