/*
 * Interprets G900 for this variant by reading the grip chuck diameter from GetDiameterGripChuck,
 * not the Main variant. It stores the diameter in the same setting R variable. It then zeroes only
 * the first and third argument positions of SetParameterX and SetParameterZ, leaving the second
 * position untouched.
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
    [Function(HelpIdent = "G900", Name = "ISOAnalyzerG900_C3_EvoDECO_InitializationProgram")]
    public class G900_C3_EvoDECO_InitializationProgram : MacroFunctionBase
    {
        /// <summary>
        /// Holds the diameter only between reading it and writing it to the R variable.
        /// </summary>
        private double diametroPinza;
        #region Constructors

        public G900_C3_EvoDECO_InitializationProgram()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Each interpreted code element gets its own initialized instance.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var cycle = new G900_C3_EvoDECO_InitializationProgram();
            cycle.Initialize(_FunctionCodeElement);
            return cycle;
        }

        protected override void InterpreteFunction()
        {
            diametroPinza = this.GetDiameterGripChuck();
            // Stored with the flag set to true, under the same variable the other G900 variants
            // write.
            getInterpretationData().SetRMathematics(VariableValue.NewValue(Resources.InternalVariables.SettingVars.UDV_OFFSET_OPERATION_MAX_DIAMETER_GRIP_CHUCK, diametroPinza), true);

            // Only positions one and three are zeroed here; there is no call with 0 in the second
            // position.
            this.SetParameterX(0D, null, null, null);
            this.SetParameterX(null, null, 0D, null);

            // Mirrors the X calls: positions one and three only.
            this.SetParameterZ(0D, null, null, null);
            this.SetParameterZ(null, null, 0D, null);
        }

        #endregion
    }
}
