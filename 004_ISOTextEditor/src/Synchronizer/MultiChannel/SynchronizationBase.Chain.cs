namespace ISOTextEditor.Synchronizer.MultiChannel
{
    // The chain of synchronizations of an editor, as the main program's gantt links and relinks them
    // when a synchronization is moved.
    public abstract partial class SynchronizationBase
    {
        /// <summary>The synchronization following this one in the chain.</summary>
        public SynchronizationBase Next { get; set; }

        /// <summary>The synchronization before this one in the chain.</summary>
        public SynchronizationBase Previous { get; set; }
    }
}
