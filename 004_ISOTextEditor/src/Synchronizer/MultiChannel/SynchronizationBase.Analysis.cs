namespace ISOTextEditor.Synchronizer.MultiChannel
{
    // The main program's document analyzer names a synchronization's name
    // and editor under these names.
    public abstract partial class SynchronizationBase
    {
        /// <summary>The declared SynchroName.</summary>
        public string Label
        {
            get { return SynchroName; }
            set { SynchroName = value; }
        }

        /// <summary>The editor the synchronization belongs to (the declared ProgramEditor).</summary>
        public ProgramEditor Owner
        {
            get { return ProgramEditor; }
        }

        /// <summary>The declared ProgramEditor.</summary>
        public ProgramEditor Editor
        {
            get { return ProgramEditor; }
            set { ProgramEditor = value; }
        }

        /// <summary>Kind of the synchronization (the declared Type).</summary>
        public ISOTextEditor.Data.EnumSynchronizedCodeType Kind
        {
            get { return Type; }
            set { Type = value; }
        }
    }
}
