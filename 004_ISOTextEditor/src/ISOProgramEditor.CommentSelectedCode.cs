/*
 * Renumbers the synchronization codes shared across channel editors and adds or removes
 * parenthesised comments in the selected editor. Renumbering gathers linked synchronization codes
 * from every channel editor, then rewrites each linked occurrence between BeginDocumentUpdate and
 * EndDocumentUpdate. Commenting works on the whole text of the selected editor.
 * CommentSelectedCode and UncommentSelectedCode turn the caret or selection into an offset range,
 * and AddRemoveComment widens it to parenthesis boundaries, delegates to AddComment or
 * RemoveComment, and writes the rebuilt text back through the owning ProgramEditor. The
 * ProgramEditors and AllProgramEditors setters raise change notifications for
 * AllSynchronizationCodeList, and Document_Changed keeps the latest document change in fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;
using ISOTextEditor.Data;
using ISOTextEditor.Synchronizer.MultiChannel;
using ISOTextEditor.Synchronizer.Message;
using ISOTextEditor.Synchronizer;

namespace ISOTextEditor
{
    /// <summary>
    /// Interaction logic for ISOProgramEditor.xaml
    /// </summary>
    public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Gives new numbers to the synchronization codes shared by channels, starting at
        /// StartingSyncNumber and adding the step for each code in line order; all linked
        /// occurrences of one code get the same new text. It only shows a warning when the control
        /// is disabled, when any synchronizer reports linked synchronizations, or when the numbers
        /// would pass 99.
        /// </summary>
        public void RenumberSynchronizations(int _IncrementStep = 1)
        {
            // A step of zero or less becomes 1, so the numbers always increase.
            _IncrementStep = Math.Max(_IncrementStep, 1);
            if (!IsEnabled)
            {
                MessageBox.Show(Localization.Resources.EditModeRenumberEditors, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            //Check that all the program are in the same state
            if (ProgramEditors.Any(p => p.Synchronizer.GetLinkedSynchronizations().Count > 0))
            {
                MessageBox.Show(Localization.Resources.EditModeMaxOneChannel, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            int startingValue = this.StartingSyncNumber;
            List<SynchronizationBase> _ToRenumber = new List<SynchronizationBase>();

            //1) Build the correct list of synchronizations to renumber:
            //   Keep only the synchronizations declared at the first position of the line.
            //   Skip the synchronizations linked with one already selected.
            foreach (SynchronizationBase _Sync in ProgramEditors.SelectMany(e => e.Synchronizer.m_SynchronizationCodeList)
                                                                .Where(e => e.LinkedChildren.Any())
                                                                .OrderBy(s => s.LineNumber)
                                                                .ToList())
            {
                List<SynchronizationBase> _Linked = _Sync.LinkedChildren;
                // A sync is skipped when one of its linked children is already queued, so a code
                // shared by several channels is renumbered once, through its first occurrence in
                // line order.
                if (!_Linked.Any(s => _ToRenumber.Contains(s)))
                {
                    // Only codes at the start of their line (Position below 1) are queued.
                    if (_Sync.Position < 1)
                    {
                        _ToRenumber.Add(_Sync);
                    }
                }
            }

            //2) Check that the last value will not overflow the available range of values
            int SyncMaxValue = 99;
            // Equivalent to requiring the last assigned number, startingValue + step*(count-1), to
            // be at most 99. For example, start 1, step 1 and 99 codes ends at 99 and passes,
            // while 100 codes would end at 100 and is refused.
            if (startingValue + _IncrementStep * _ToRenumber.Count > SyncMaxValue + 1)
            {
                MessageBox.Show(Localization.Resources.Label_T038, "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // All edits below are grouped in one document update, which is closed by
            // EndDocumentUpdate.
            BeginDocumentUpdate();

            foreach (var tl in _ToRenumber)
            {
                // Channel numbers are sorted as strings, so channels 3 and 1 give "1" then "3".
                IOrderedEnumerable<string> _Channels = tl.LinkedChildren.Select(s => s.Parent.Program.ChannelNumber.ToString()).OrderBy(n => n);

                string _NewCode;
                // With at most two channel editors the plain format holds only the number;
                // otherwise the multi-channel format also gets the concatenated channel list, e.g.
                // channels 1, 2 and 3 yield "123".
                if (ProgramEditors.Count <= 2)
                {
                    _NewCode = string.Format(SynchronizationFormat, startingValue);
                }
                else
                {
                    _NewCode = string.Format(MultiChannelSynchronizationFormat, startingValue, _Channels.Aggregate((i, j) => string.Concat(i, j)));
                }

                // Only the old code on each linked line in every channel is replaced, so the rest
                // of that line stays.
                foreach (var s in tl.LinkedChildren)
                {
                    DocumentLine documentLine = s.Parent.TextEditor.Document.GetLineByNumber(s.LineNumber);
                    // The old code's offset is found by searching for its matched text in the
                    // current line, and exactly Match.Length characters are replaced, so the first
                    // occurrence of that text on the line is the one that changes.
                    s.Parent.TextEditor.Document.Replace(documentLine.Offset + s.Parent.TextEditor.Document.GetText(documentLine).IndexOf(s.Match.Value), s.Match.Length, _NewCode);
                }
                startingValue += _IncrementStep;
            }

            EndDocumentUpdate();
        }

        /// <summary>
        /// Comments the selection or, when nothing is selected, the whole line holding the caret.
        /// </summary>
        public void CommentSelectedCode()
        {
            int _StartOffset = m_SelectedEditor.SelectionStart;
            int _EndOffset = m_SelectedEditor.SelectionStart + m_SelectedEditor.SelectionLength;
            if (m_SelectedEditor.SelectionLength == 0)
            {
                _StartOffset = m_SelectedEditor.Document.GetLineByOffset(m_SelectedEditor.SelectionStart).Offset;
                _EndOffset = m_SelectedEditor.Document.GetLineByOffset(m_SelectedEditor.SelectionStart).EndOffset;
            }
            AddRemoveComment(m_SelectedEditor, _StartOffset, _EndOffset, true);
        }

        /// <summary>
        /// With several lines selected, the range runs from the first line's start to the last
        /// line's end. On one line, the range starts at the next "(" at or after the start offset,
        /// falling back to the first "(" from the line's start.
        /// </summary>
        public void UncommentSelectedCode()
        {
            int _StartOffset = m_SelectedEditor.SelectionStart;
            int _EndOffset = m_SelectedEditor.SelectionStart + m_SelectedEditor.SelectionLength;
            var _StartLine = m_SelectedEditor.Document.GetLineByOffset(_StartOffset);
            var _EndLine = m_SelectedEditor.Document.GetLineByOffset(_EndOffset);

            if (m_SelectedEditor.SelectionLength == 0)
            {
                _StartOffset = _StartLine.Offset;
                _EndOffset = _EndLine.EndOffset;
            }

            if (_StartLine.LineNumber < _EndLine.LineNumber)
            {
                AddRemoveComment(m_SelectedEditor, _StartLine.Offset, _EndLine.EndOffset, false);
                return;
            }

            // IndexOf searches the whole document text, so the "(" found may lie past the range
            // end or be missing (-1); the check below rejects both cases.
            _StartOffset = m_SelectedEditor.Document.Text.IndexOf("(", _StartOffset);

            if ((_StartOffset > 0) && (_EndOffset > _StartOffset))
            {
                AddRemoveComment(m_SelectedEditor, _StartOffset, _EndOffset, false);
                return;
            }

            // Reached when no usable "(" was found, or when the "(" sits at offset 0; the search
            // restarts at the line start.
            _StartOffset = _StartLine.Offset;

            _StartOffset = m_SelectedEditor.Document.Text.IndexOf("(", _StartOffset);

            if ((_StartOffset >= 0) && (_EndOffset > _StartOffset))
            {
                AddRemoveComment(m_SelectedEditor, _StartOffset, _EndOffset, false);
            }
        }

        /// <summary>
        /// Works on the whole document text. The range is widened to the following ")" and passed
        /// with its start offset to AddComment or RemoveComment, and the rebuilt text replaces the
        /// editor's content through its ProgramEditor.
        /// </summary>
        public void AddRemoveComment(TextEditor _TextEditor, int _StartOffset, int _EndOffset, bool _IsAddingMode)
        {
            BeginDocumentUpdate();

            string _ActiveLine = _TextEditor.Document.Text;

            string _Line = _ActiveLine.Substring(_StartOffset, (_EndOffset - _StartOffset));

            int _LeftComment = _StartOffset;

            // When the range already begins with a parenthesised comment, the edited part starts
            // just after its closing ")", so that comment stays outside the edited text.
            if (_Line.StartsWith("(") == true)
            {
                _LeftComment = 0;
                try
                {
                    _LeftComment = _ActiveLine.IndexOf(")", _StartOffset) + 1;
                }
                catch (Exception _Ex)
                {
                    // IndexOf throws when the start offset is past the end of the text; the error
                    // is logged and processing goes on.
                    EventLoggerSingleton.Instance.WriteExceptionError(_Ex);
                }
            }

            int _RightComment = 1;

            try
            {
                // The edited part runs up to, but not including, the next ")" at or after the end
                // offset, or to the end of the text when IndexOf returns -1. For example, in "X1
                // (A) Y2" a range ending at offset 3 is extended to offset 5.
                _RightComment = _ActiveLine.IndexOf(")", _EndOffset);
            }
            catch (Exception _Ex)
            {
                EventLoggerSingleton.Instance.WriteExceptionError(_Ex);
            }
            finally
            {
                if (_RightComment == -1)
                {
                    _RightComment = _ActiveLine.Length;
                }
            }

            // This is the ProgramEditor that owns the given TextEditor; it performs the final text
            // replacement.
            ProgramEditor _Editor = m_ProgramEditors.FirstOrDefault((e => e.TextEditor.Equals(_TextEditor)));
            string _NewText = _ActiveLine;

            if (_IsAddingMode == true)
            {
                _NewText = AddComment(_ActiveLine.Substring(_LeftComment, (_RightComment - _LeftComment)), _Editor, _LeftComment);
            }
            else
            {
                _NewText = RemoveComment(_ActiveLine.Substring(_LeftComment, (_RightComment - _LeftComment)), _Editor, _LeftComment);
            }

            // The document text is rebuilt with the characters from _LeftComment to _RightComment
            // swapped for the new text, then handed to ReplaceText in one piece.
            StringBuilder _Builder = new StringBuilder(_ActiveLine);
            _Builder.Remove(_LeftComment, (_RightComment - _LeftComment));
            StringBuilder _NewBuilder = _Builder.Insert(_LeftComment, _NewText);

            _Editor.ReplaceText(_NewBuilder.ToString(), true);

            EndDocumentUpdate();
        }

        #region Dependency Propties

        public ObservableCollection<ProgramEditor> ProgramEditors
        {
            get
            {
                return m_ProgramEditors;
            }
            set
            {
				// Handlers for Document_Changed and UpdateFinished are detached from the previous
				// editors' documents before the collection is replaced, so the old documents stop
				// reporting to this control.
				if (m_ProgramEditors != null)
				{
					foreach (ProgramEditor _ProgramEditor in m_ProgramEditors)
					{
						_ProgramEditor.TextEditor.Document.Changed -= new EventHandler<DocumentChangeEventArgs>(Document_Changed);
						_ProgramEditor.TextEditor.Document.UpdateFinished -= new EventHandler(Document_UpdateFinished);
					}
				}

				m_ProgramEditors = value;
                RaisePropertyChanged("AllSynchronizationCodeList");
                RaisePropertyChanged("SelectedProgram");
            }
        }

        public Dictionary<Program, ObservableCollection<ProgramEditor>> AllProgramEditors
        {
            get
            {
                return m_AllProgramEditors;
            }
            set
            {
                // Every editor of every program gets this control's MainWindow; Initialize is
                // called only while the control is enabled.
                m_AllProgramEditors = value;
                if (m_AllProgramEditors != null)
                {
                    foreach (var _ProgEditor in m_AllProgramEditors.SelectMany(e => e.Value))
                    {
                        _ProgEditor.MainWindow = MainWindow;
                        if (IsEnabled)
                        {
                            _ProgEditor.Initialize();
                        }
                    }
                }
                RaisePropertyChanged("AllSynchronizationCodeList");
            }
        }

        /// <summary>
        /// Dependency-property callback: when the owner is an ISOProgramEditor, it raises
        /// AllSynchronizationCodeList so bindings on that list refresh.
        /// </summary>
        static private void SynchronizationCodeElementPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            ISOProgramEditor _ISOProgramEditor = _DependencyObject as ISOProgramEditor;

            if (_ISOProgramEditor == null)
            {
                return;
            }
            _ISOProgramEditor.RaisePropertyChanged("AllSynchronizationCodeList");
        }

        /// <summary>
        /// CLR wrapper that reads and writes SynchronizationCodeElementProperty through GetValue
        /// and SetValue.
        /// </summary>
        public SynchronizationElement SynchronizationCodeElement
        {
            get { return (SynchronizationElement)GetValue(SynchronizationCodeElementProperty); }
            set { SetValue(SynchronizationCodeElementProperty, value); }
        }

        #endregion

        #region Protected Member

        /// <summary>
        /// Keeps only the most recent change and the document it came from; each change overwrites
        /// the previous values.
        /// </summary>
        private void Document_Changed(object sender, DocumentChangeEventArgs e)
        {
            m_LastChangeDocument = sender as TextDocument;

            m_LastChange = e;
        }

        #endregion
	}
}
