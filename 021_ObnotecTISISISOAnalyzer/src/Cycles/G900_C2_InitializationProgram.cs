/*
 * Interprets G900 for this variant by reading the main grip chuck diameter and storing it as an R
 * variable. It then issues six zero assignments, three through SetParameterX and three through
 * SetParameterZ. Each call passes 0 in exactly one of the first three argument positions and null
 * everywhere else.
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
    [Function(HelpIdent = "G900", Name = "ISOAnalyzerG900_C2_InitializationProgram")]
    public class G900_C2_InitializationProgram : MacroFunctionBase
    {
        /// <summary>
        /// Set and used only inside InterpreteFunction; kept as a field but not read elsewhere in
        /// this class.
        /// </summary>
        private double diametroPinza;
        #region Constructors

        public G900_C2_InitializationProgram()
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a fresh initialized instance per code element, as the other cycles do.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var cycle = new G900_C2_InitializationProgram();
            cycle.Initialize(_FunctionCodeElement);
            return cycle;
        }

        protected override void InterpreteFunction()
        {
            diametroPinza = this.GetDiameterGripChuckMain();
            // The diameter is written as an R variable with the flag set to true. Other code reads
            // it through the max-grip-chuck-diameter setting variable.
            getInterpretationData().SetRMathematics(VariableValue.NewValue(Resources.InternalVariables.SettingVars.UDV_OFFSET_OPERATION_MAX_DIAMETER_GRIP_CHUCK, diametroPinza), true);

            // Three separate calls zero the first, second and third positions one at a time; the
            // null arguments are left as passed.
            this.SetParameterX(0D, null, null, null);
            this.SetParameterX(null, 0D, null, null);
            this.SetParameterX(null, null, 0D, null);

            // Same three-position pattern as for X, applied through SetParameterZ.
            this.SetParameterZ(0D, null, null, null);
            this.SetParameterZ(null, 0D, null, null);
            this.SetParameterZ(null, null, 0D, null);
        }

        #endregion
    }
}
