/*
 * Interprets G900 for this variant by storing two diameters as setting R variables: one from
 * GetDiameterGripChuck and one from GetDiameterGripChuckBack. It then zeroes each of the first
 * three positions of SetParameterX and SetParameterZ in turn. Finally it reads an axis offset
 * variable. Only when that value equals one of two known constants does it run a fixed K/F/S/F
 * sequence and clear the back form-tube enable variable.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    /// <summary>
    /// Clase para la interpretación de G900 (Ciclo de Usuario Inicialización de varibles).
    /// </summary>
    [Function(HelpIdent = "G900", Name = "ISOAnalyzerG900_ChannelBackSpindle_InitializationProgram")]
    public class G900_ChannelBackSpindle_InitializationProgram : MacroFunctionBase
    {
        /// <summary>
        /// Read from GetDiameterGripChuck and written to the max-grip-chuck-diameter variable.
        /// </summary>
        private double diametroPinza;
        /// <summary>
        /// Read from GetDiameterGripChuckBack and written to the separate back-side diameter
        /// variable.
        /// </summary>
        private double diametroMaximoCarraB;
        #region Constructors

        public G900_ChannelBackSpindle_InitializationProgram()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a new instance initialized with the given code element.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var cycle = new G900_ChannelBackSpindle_InitializationProgram();
            cycle.Initialize(_FunctionCodeElement);
            return cycle;
        }

        protected override void InterpreteFunction()
        {
            diametroPinza = this.GetDiameterGripChuck();
            getInterpretationData().SetRMathematics(VariableValue.NewValue(Resources.InternalVariables.SettingVars.UDV_OFFSET_OPERATION_MAX_DIAMETER_GRIP_CHUCK, diametroPinza), true);
            diametroMaximoCarraB = this.GetDiameterGripChuckBack();
            getInterpretationData().SetRMathematics(VariableValue.NewValue(Resources.InternalVariables.SettingVars.UDV_OFFSET_OPERATION_MAX_DIAMETER_GRIP_CHUCK_BACK, diametroMaximoCarraB), true);

            this.SetParameterX(0D, null, null, null);
            this.SetParameterX(null, 0D, null, null);
            this.SetParameterX(null, null, 0D, null);

            this.SetParameterZ(0D, null, null, null);
            this.SetParameterZ(null, 0D, null, null);
            this.SetParameterZ(null, null, 0D, null);

            // The command result is cast to int before being compared with the two constant values
            // below.
            int eje1 = (int)getInterpretationData().D_B_X_I_K_F_AR_BR_ES_EP_Commands(Resources.InternalVariables.UDV_OFFSET_AXIS_1_AI, 0, false, false);

            // For any other value the K, F and S calls and the form-tube reset are skipped, so
            // those settings keep whatever they held before.
            if (eje1 == Obnotec.ISIS.ISOAnalyzer.Data.InternalVariables.UDV_OFFSET_AXIS_1_AI_VALUE_C1 || eje1 == Obnotec.ISIS.ISOAnalyzer.Data.InternalVariables.UDV_OFFSET_AXIS_1_AI_VALUE_C1Z2)
            {
                // The order here is kept as written: K first, F zeroed, the S call with its fixed
                // arguments, then F zeroed again.
                this.SetParameterK(0x0001);
                this.SetParameterF(0D);
                this.SetParameterS(0x0800, 13, 0, null);
                this.SetParameterF(0D);
                // The back form-tube enable variable is cleared only in this branch.
                getInterpretationData().SetVariable(Resources.InternalVariables.SettingVars.UDV_OFFSET_OPERATION_FORM_TUBE_ENABLE_BACK, 0D);
            }
        }

        #endregion
    }
}
