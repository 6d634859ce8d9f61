// The editor's synchronized steps under the names the main program's print helper
// reads: the analyzed steps of the G-code (with their machine actions) and the steps of the program
// lines, with the time a step runs over.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;

namespace ISOTextEditor
{
    public partial class ProgramEditor
    {
        /// <summary>The analyzed steps of the editor's synchronized steps.</summary>
        public GCodeMachineActionSynchronization SynchronizationGCodeToMachineActions
        {
            get { return new GCodeMachineActionSynchronization(this); }
        }

        /// <summary>The steps of the program lines (<see cref="SynchronizedSteps"/>).</summary>
        public ObservableCollection<SynchronizedStep> SynchronizeProgramLinesToMachineSteps()
        {
            return SynchronizedSteps;
        }

        public partial class SynchronizedStep
        {
            /// <summary>Time the step runs over (null while not computed).</summary>
            public double? StepOverTime { get; set; }
        }
    }

    /// <summary>The G-code of an editor synchronized with the machine actions: the analyzed step of each synchronized step.</summary>
    public class GCodeMachineActionSynchronization
    {
        private readonly ProgramEditor m_Editor;

        public GCodeMachineActionSynchronization(ProgramEditor _Editor)
        {
            m_Editor = _Editor;
        }

        public IEnumerable<ISOSynchroStep> Synchronization
        {
            get
            {
                return (m_Editor.SynchronizedSteps ?? new ObservableCollection<ProgramEditor.SynchronizedStep>())
                    .Where(s => s.ISOSynchroStep != null)
                    .Select(s => s.ISOSynchroStep)
                    .ToList();
            }
        }
    }
}
