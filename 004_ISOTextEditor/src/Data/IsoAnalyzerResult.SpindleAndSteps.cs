// The main program's document analyzer copies the channel's spindle control
// flag of the analysis onto the editor's result.
namespace ISOTextEditor.Data
{
    public partial class IsoAnalyzerResult
    {
        private bool m_SpindleControl;

        /// <summary>True when the analysed channel controls a spindle.</summary>
        public bool SpindleControl
        {
            get { return m_SpindleControl; }
            set
            {
                m_SpindleControl = value;
                OnPropertyChanged("SpindleControl");
            }
        }
    }
}

namespace ISOTextEditor.Data
{
    using System.Collections.Generic;
    using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;

    // The critical path sums the durations of the result's synchronized steps.
    public partial class IsoAnalyzerResult
    {
        /// <summary>The synchronized steps of the analysis (the declared ISOSynchroSteps).</summary>
        public List<ISOSynchroStep> SynchroSteps
        {
            get { return ISOSynchroSteps; }
            set { ISOSynchroSteps = value; }
        }
    }
}
