// The machine power simulation of the main program's analysis: the consumption
// estimation of the analysed program (DocumentAnalyzer.ComputeConsumptionEstimation).
using Obnotec.TISIS.ISOAnalyzer;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class PTODocumentAnalyzer
    {
        /// <summary>Simulates the machine's power over the analysed program (<see cref="DocumentAnalyzer.ComputeConsumptionEstimation"/>).</summary>
        protected void SimulateMachinePower(ISOAnalyzerOutput _IsoAnalyzerOutputs)
        {
            ComputeConsumptionEstimation(_IsoAnalyzerOutputs);
        }
    }
}
