// Values SwissDeco36_9T_ISO.cs decodes into the coolant (G908) and part manipulator (G923) cycles under the parameter's
// name: kept in the cycle's parameters as the decoder gave them (Singletons.ParameterSetter, as the other dialects store them).
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>Stores the decoded switch under the parameter's name.</summary>
        public void SetFunctionParameter(string _Name, bool _Value)
        {
            Singletons.ParameterSetter.SetParameter(this, _Name, new FunctionParameter<bool>(_Name, _Value));
        }

        /// <summary>Stores the decoded value under the parameter's name.</summary>
        public void SetFunctionParameter(string _Name, double _Value)
        {
            Singletons.ParameterSetter.SetParameter(this, _Name, new FunctionParameter<double>(_Name, _Value));
        }
    }
}
