using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// The arguments the TMC G987 decoder (TMCISOLanguageBase.DecodeG987Function.cs) gives the cycle. Each is kept as the cycle's parameter
    /// under the argument's label (<see cref="Macros.MacroFunctionBase.Parameters"/>), where the cycle reads its X and Y.
    /// </summary>
    public partial class G987_PP_TorqueControlMachining
    {
        public FunctionParameter<double> AN { get { return this.GetDecodedParameter("AN"); } set { Singletons.ParameterSetter.SetParameter(this, "AN", value); } }

        public FunctionParameter<double> EXBLO { get { return this.GetDecodedParameter("EXBLO"); } set { Singletons.ParameterSetter.SetParameter(this, "EXBLO", value); } }

        public FunctionParameter<double> ASR { get { return this.GetDecodedParameter("ASR"); } set { Singletons.ParameterSetter.SetParameter(this, "ASR", value); } }

        public FunctionParameter<double> Y { get { return this.GetDecodedParameter("Y"); } set { Singletons.ParameterSetter.SetParameter(this, "Y", value); } }

        public FunctionParameter<double> X { get { return this.GetDecodedParameter("X"); } set { Singletons.ParameterSetter.SetParameter(this, "X", value); } }

        public FunctionParameter<double> ZES { get { return this.GetDecodedParameter("ZES"); } set { Singletons.ParameterSetter.SetParameter(this, "ZES", value); } }

        /// <summary>The parameter kept under the label; null when none is kept.</summary>
        private FunctionParameter<double> GetDecodedParameter(string _Label)
        {
            FunctionParameter l_Parameter;
            return this.Parameters != null && this.Parameters.TryGetValue(_Label, out l_Parameter) ? l_Parameter as FunctionParameter<double> : null;
        }
    }
}
