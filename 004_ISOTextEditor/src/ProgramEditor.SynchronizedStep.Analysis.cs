using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using ISOTextEditor.Synchronizer.MultiChannel;

namespace ISOTextEditor
{
    public partial class ProgramEditor
    {
        /// <summary>
        /// Names under which the main program's document analyzer builds and reads a step: its
        /// analyzed step (SynchroStep, also read as Machine for its machine actions), the
        /// synchronization it starts after (PreviousSynchronization) and the one it ends on
        /// (Synchronization).
        /// </summary>
        public partial class SynchronizedStep
        {
            public ISOSynchroStep SynchroStep
            {
                get { return ISOSynchroStep; }
                set { ISOSynchroStep = value; }
            }

            public ISOSynchroStep Machine
            {
                get { return ISOSynchroStep; }
            }

            public SynchronizationBase PreviousSynchronization
            {
                get { return StartSynchronization; }
                set { StartSynchronization = value; }
            }

            public SynchronizationBase Synchronization
            {
                get { return EndSynchronization; }
                set { EndSynchronization = value; }
            }
        }
    }
}
