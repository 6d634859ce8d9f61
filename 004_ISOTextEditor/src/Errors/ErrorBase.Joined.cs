using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using Obnotec.DNCLib.Part.Data;

namespace ISOTextEditor.Errors
{
    /// <summary>
    /// Where an error stands and whose it is, as the editor, margins and synchronizers read it; the
    /// names joined to the declared members are told in the summaries.
    /// </summary>
    public abstract partial class ErrorBase
    {
        private TextLocation m_Location;

        /// <summary>The declared StartAnchor.</summary>
        public TextAnchor Anchor { get => StartAnchor; set => StartAnchor = value; }

        /// <summary>The declared StartAnchor.</summary>
        public TextAnchor Position { get => StartAnchor; set => StartAnchor = value; }

        /// <summary>The declared Message.</summary>
        public string Description { get => Message; set => Message = value; }

        /// <summary>Where the error starts: its anchor's place, else the location given.</summary>
        public TextLocation Location
        {
            get => StartAnchor != null && !StartAnchor.IsDeleted ? StartAnchor.Location : m_Location;
            set
            {
                m_Location = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Line of the error (1-based).</summary>
        public int LineNumber => Location.Line;

        /// <summary>Line of the error (1-based).</summary>
        public int LineStart => Location.Line;

        /// <summary>Column of the error (1-based).</summary>
        public int ColumnStart => Location.Column;

        /// <summary>Offset of the error in its document (its anchor's offset; -1 without anchor).</summary>
        public int OffSet => StartAnchor != null && !StartAnchor.IsDeleted ? StartAnchor.Offset : -1;

        /// <summary>Name of the channel of the error.</summary>
        public string ChannelName { get; set; }

        /// <summary>Editor of the channel of the error.</summary>
        public ProgramEditor ProgramEditor { get; set; }

        /// <summary>Text editor of the channel of the error.</summary>
        public TextEditor Editor => ProgramEditor?.TextEditor;

        /// <summary>The error is about a translation (not about the program's code).</summary>
        public bool IsTranslationError { get; set; }
    }

    /// <summary>An error of the synchronization of the channels: the check that failed, the channel and the line.</summary>
    public partial class SynchronizationError
    {
        /// <summary>Name of the check that failed (e.g. "SynchronizationMissing").</summary>
        public string SynchronizationCheck { get; set; }

        /// <summary>Channel of the error (the declared ProgramChannel).</summary>
        public ProgramChannel Path { get => ProgramChannel; set => ProgramChannel = value; }

        private DocumentLine m_Line;

        /// <summary>Line of the error; setting it places the error at the line's start.</summary>
        public DocumentLine Line
        {
            get => m_Line;
            set
            {
                m_Line = value;
                if (value != null && !value.IsDeleted)
                    Location = new TextLocation(value.LineNumber, 1);
            }
        }
    }
}
