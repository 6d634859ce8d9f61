using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros
{
    /// <summary>
    /// The default-filling helpers the turbo variables decoder of SwissDT13_EISO (.6) calls after its scan:
    /// <c>if (!TurboVariables.IsG1(x)) x = TurboVariables.GetDefaultValue&lt;double&gt;("R..")</c>.
    /// </summary>
    public partial class TurboVariables
    {
        /// <summary>Whether the block gave the variable a value (the check before its default is written).</summary>
        public static bool IsG1(FunctionParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }

        /// <summary>The variable the block did not give, under its name.</summary>
        public static FunctionParameter<T> GetDefaultValue<T>(string _Name) { return new FunctionParameter<T>(_Name); }
    }
}
