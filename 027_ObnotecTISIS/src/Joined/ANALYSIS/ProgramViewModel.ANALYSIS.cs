using System.Collections.Generic;
using Obnotec.TISIS.Common.Data;
using Obnotec.TISIS.ISOAnalyzer;

namespace Obnotec.TISIS.Document.ViewModel
{
    /// <summary>Names under which the document generator reads a program's analysis.</summary>
    public partial class ProgramViewModel
    {
        /// <summary>The program of the view model, holding its channels (<see cref="Program"/>).</summary>
        public Obnotec.DNCLib.Part.Data.Program Part => Program;

        /// <summary>Output of the ISO analysis (<see cref="IsoAnalyzerOutputs"/>).</summary>
        public ISOAnalyzerOutput ISOAnalyzerResult
        {
            get { return IsoAnalyzerOutputs; }
            set { IsoAnalyzerOutputs = value; }
        }

        /// <summary>Hands the analyzer results of each channel to the editors (<see cref="SetIsoAnalyzerResults"/>).</summary>
        public void UpdateAnalyzerResults(Dictionary<int, List<ISOTextEditor.Data.IsoAnalyzerResult>> _Results)
        {
            SetIsoAnalyzerResults(_Results);
        }

        /// <summary>Keeps the output of the last ISO analysis (<see cref="IsoAnalyzerOutputs"/>).</summary>
        public void UpdateChannelResults(ISOAnalyzerOutput _Output)
        {
            IsoAnalyzerOutputs = _Output;
        }
    }
}
