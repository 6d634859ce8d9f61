using ISOTextEditor.Synchronizer.MultiChannel;

namespace ISOTextEditor
{
    public partial class ProgramEditor
    {
        // The gantt's names for the synchronizations around a step.
        public partial class SynchronizedStep
        {
            /// <summary>The synchronization the step starts after (<see cref="StartSynchronization"/>).</summary>
            public SynchronizationBase PreviousMultiChannelSynchronization
            {
                get { return StartSynchronization; }
                set { StartSynchronization = value; }
            }

            /// <summary>The synchronization ending the step (<see cref="EndSynchronization"/>).</summary>
            public SynchronizationBase MultiChannelSynchronization
            {
                get { return EndSynchronization; }
                set { EndSynchronization = value; }
            }

            /// <summary>The synchronization after the step, the one ending it (<see cref="EndSynchronization"/>).</summary>
            public SynchronizationBase NextSynchronization
            {
                get { return EndSynchronization; }
                set { EndSynchronization = value; }
            }
        }
    }
}
