// The G925 parameters the SwissDECO36TB_10 decoder (SwissDeco36TB_10_ISOLanguage10.cs) stores on the B-axis settings:
// W (W1), A1 (W2), V and U1 are lengths, B, D, A, E, C and F identifiers (timer, contour and variables).
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.SwissDecoBAxis
{
    public partial class BAxisFunctionSettingsSwissDeco
    {
        public FunctionParameter<double> W1 { get; set; }

        public FunctionParameter<double> W2 { get; set; }

        public FunctionParameter<double> V { get; set; }

        public FunctionParameter<double> U1 { get; set; }

        public FunctionParameter<int> IdentTimerPara { get; set; }

        public FunctionParameter<int> IdentVariableKontur { get; set; }

        public FunctionParameter<int> IdentVariableVSABM { get; set; }

        public FunctionParameter<int> IdentVariableVSENM { get; set; }

        public FunctionParameter<int> IdentVariableVSCEZ { get; set; }

        public FunctionParameter<int> IdentVariableF { get; set; }
    }
}
