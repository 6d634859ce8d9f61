using ICSharpCode.AvalonEdit.Document;

namespace ISOTextEditor.Synchronizer
{
    // The names AdvancedSynchronizer reads a code's line by, joined to the declared properties.
    public partial class SynchroLineNumber
    {
        /// <summary>The declared Path.</summary>
        public int PathNumber
        {
            get { return Path; }
            set { Path = value; }
        }

        /// <summary>The declared SynchroName.</summary>
        public string Name
        {
            get { return SynchroName; }
            set { SynchroName = value; }
        }

        /// <summary>Document line of the code.</summary>
        public DocumentLine Line { get; set; }
    }
}
