// Values the PTO G953 decoder (PtoLanguageBase.AppendThreadMillingParameters.cs) reads from a block and keeps on the cycle (d: tool, f: plunging feed),
// beside the ones Joined/LangBASE/Auto/G953_ThreadMillingMode.Auto.LangBASE.cs keeps.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G953_ThreadMillingMode
    {
        public FunctionParameter<int> Tool { get; set; }
        public FunctionParameter<double> Feedrate { get; set; }
    }
}
