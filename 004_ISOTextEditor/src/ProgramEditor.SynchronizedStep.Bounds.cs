using ICSharpCode.AvalonEdit.Document;

using ISOTextEditor.Synchronizer.MultiChannel;

namespace ISOTextEditor
{
    // The document analyzer's names for the bounds of a synchronized step while it cuts an editor into steps.
    public partial class ProgramEditor
    {
        public partial class SynchronizedStep
        {
            private DocumentLine m_FirstLine;
            private DocumentLine m_LastLine;

            /// <summary>First line of the step: the line set last, else the line of <see cref="StartLine"/>.</summary>
            public DocumentLine GetFirstLine()
            {
                return GetLine(m_FirstLine, StartLine);
            }

            public void SetFirstLine(DocumentLine _Line)
            {
                m_FirstLine = _Line;
            }

            /// <summary>Line after the step: the line set last, else the line of <see cref="EndLine"/>.</summary>
            public DocumentLine GetLastLine()
            {
                return GetLine(m_LastLine, EndLine);
            }

            public void SetLastLine(DocumentLine _Line)
            {
                m_LastLine = _Line;
            }

            /// <summary>Synchronization the step starts at (the declared StartSynchronization).</summary>
            public SynchronizationBase StartSynchronizer
            {
                get { return StartSynchronization; }
            }

            /// <summary>Synchronization the step ends at (the declared EndSynchronization).</summary>
            public SynchronizationBase EndSynchronizer
            {
                get { return EndSynchronization; }
            }

            public void SetStartSynchronization(SynchronizationBase _Synchronization)
            {
                StartSynchronization = _Synchronization;
            }

            public void SetEndSynchronization(SynchronizationBase _Synchronization)
            {
                EndSynchronization = _Synchronization;
            }

            private static DocumentLine GetLine(DocumentLine _Line, TextAnchor _Anchor)
            {
                if (_Line != null && !_Line.IsDeleted)
                    return _Line;
                if (_Anchor != null && !_Anchor.IsDeleted && _Anchor.Document != null)
                    return _Anchor.Document.GetLineByOffset(_Anchor.Offset);
                return _Line;
            }
        }
    }
}
