// Stand-in for AvalonEdit's UndoStack (ICSharpCode.AvalonEdit.Document), not served here:
// records the document's changes in groups and undoes/redoes them on the document.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace ICSharpCode.AvalonEdit.Document
{
    public sealed class UndoStack : INotifyPropertyChanged
    {
        private readonly TextDocument m_Document;
        private readonly List<List<DocumentChangeEventArgs>> m_Undo = new List<List<DocumentChangeEventArgs>>();
        private readonly List<List<DocumentChangeEventArgs>> m_Redo = new List<List<DocumentChangeEventArgs>>();
        private List<DocumentChangeEventArgs> m_OpenGroup;
        private int m_GroupDepth;
        private int m_Suspended;

        internal UndoStack(TextDocument document)
        {
            m_Document = document;
            AllowContinuation = true;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public bool CanUndo { get { return m_Undo.Count > 0; } }

        public bool CanRedo { get { return m_Redo.Count > 0; } }

        /// <summary>Whether typing may continue the last undo group (no typing reaches this stand-in).</summary>
        public bool AllowContinuation { get; set; }

        public void StartUndoGroup()
        {
            if (m_GroupDepth++ == 0)
            {
                m_OpenGroup = new List<DocumentChangeEventArgs>();
            }
        }

        public void EndUndoGroup()
        {
            if (m_GroupDepth == 0) throw new InvalidOperationException("There are no open undo groups");
            if (--m_GroupDepth == 0)
            {
                List<DocumentChangeEventArgs> group = m_OpenGroup;
                m_OpenGroup = null;
                if (group.Count > 0)
                {
                    m_Undo.Add(group);
                    bool hadRedo = m_Redo.Count > 0;
                    m_Redo.Clear();
                    OnPropertyChanged("CanUndo");
                    if (hadRedo) OnPropertyChanged("CanRedo");
                }
            }
        }

        public void ClearAll()
        {
            m_Undo.Clear();
            m_Redo.Clear();
            OnPropertyChanged("CanUndo");
            OnPropertyChanged("CanRedo");
        }

        public void Undo()
        {
            if (m_GroupDepth != 0) throw new InvalidOperationException("cannot perform Undo during an undo group");
            if (m_Undo.Count == 0) return;
            List<DocumentChangeEventArgs> group = m_Undo[m_Undo.Count - 1];
            m_Undo.RemoveAt(m_Undo.Count - 1);
            Replay(group, true);
            m_Redo.Add(group);
            OnPropertyChanged("CanUndo");
            OnPropertyChanged("CanRedo");
        }

        public void Redo()
        {
            if (m_GroupDepth != 0) throw new InvalidOperationException("cannot perform Redo during an undo group");
            if (m_Redo.Count == 0) return;
            List<DocumentChangeEventArgs> group = m_Redo[m_Redo.Count - 1];
            m_Redo.RemoveAt(m_Redo.Count - 1);
            Replay(group, false);
            m_Undo.Add(group);
            OnPropertyChanged("CanUndo");
            OnPropertyChanged("CanRedo");
        }

        private void Replay(List<DocumentChangeEventArgs> group, bool inverse)
        {
            m_Suspended++;
            m_Document.BeginUpdate();
            try
            {
                if (inverse)
                {
                    for (int i = group.Count - 1; i >= 0; i--)
                    {
                        DocumentChangeEventArgs e = group[i];
                        m_Document.ApplyChange(new DocumentChangeEventArgs(e.Offset, e.InsertedText.Text, e.RemovedText.Text), AnchorMovementType.Default, false);
                    }
                }
                else
                {
                    foreach (DocumentChangeEventArgs e in group)
                        m_Document.ApplyChange(new DocumentChangeEventArgs(e.Offset, e.RemovedText.Text, e.InsertedText.Text), AnchorMovementType.Default, false);
                }
            }
            finally
            {
                m_Document.EndUpdate();
                m_Suspended--;
            }
        }

        internal void Push(DocumentChangeEventArgs e)
        {
            if (m_Suspended > 0) return;
            if (m_OpenGroup != null) m_OpenGroup.Add(e);
        }

        internal void Suspend() { m_Suspended++; }

        internal void Resume() { m_Suspended--; }

        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }
}
