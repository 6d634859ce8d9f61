// What the TMC engraving decoder (TMCISOLanguageBase.ReadEngravingParameters.cs) does with the cycle. Each value it reads it keeps on the cycle
// and writes into the cycle's parameters under the parameter's name (MacroFunctionBase.Parameters), where the cycle's own
// reading (LoadEngravingParameters) takes its values from. The decoder keeps the depth it reads as Depth, a name the cycle
// uses for its private double depth: from outside the cycle that name is the decoded depth, kept in DecodedDepth.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving
    {
        /// <summary>The depth the decoder read (its Depth).</summary>
        internal FunctionParameter<int> DecodedDepth { get; set; }

        /// <summary>
        /// Writes a value the decoder read into the cycle's parameters under its name (<see cref="Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase.Parameters"/>).
        /// The decoder passes true for every value it recognised; no other state of a parameter records it.
        /// </summary>
        public void WriteFunctionValue(FunctionParameter _Parameter, bool _Interpreted)
        {
            Singletons.ParameterSetter.SetParameter(this, _Parameter.ParameterName, _Parameter);
        }
    }

    internal static class NumericalEngravingNames
    {
        extension(G973_PP_NumericalEngraving _Cycle)
        {
            /// <summary>The depth the decoder read (<see cref="G973_PP_NumericalEngraving.DecodedDepth"/>).</summary>
            public FunctionParameter<int> Depth
            {
                get { return _Cycle.DecodedDepth; }
                set { _Cycle.DecodedDepth = value; }
            }
        }
    }
}
