/*
 * Handles the per-channel find popup, the restart-point anchor, change notification, diff-based
 * text replacement and removal of an operation's line text for ProgramEditor. Find requests raised
 * by the popup run a search on this channel together with the other enabled channels, retry once
 * with an extra argument, and show a message if both calls fail. The restart point lives in
 * m_RestartPointAnchor and is cleared either explicitly or when its TextAnchor raises Deleted.
 * UpdateText turns the difference between the current and new text into a sequence of Replace,
 * Remove and Insert calls on the document.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor.Search;
using ISOTextEditor.Data;
using Obnotec.DNCLib.Part.Data;
using Diff = Obnotec.TISIS.Common.Utils.Diff;
using DiffOperation = Obnotec.TISIS.Common.Utils.Operation;
using diff_match_patch = Obnotec.TISIS.Common.Utils.diff_match_patch;

namespace ISOTextEditor
{
    public partial class ProgramEditor : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        ///     Muestra el popup para las busquedas en esta channel
        /// </summary>
        public void ShowFindPopup()
        {
            // A popup that already has visual children is simply reopened, keeping its earlier
            // channel, offsets and handlers.
            if (m_FindChannelPopup != null
                && VisualTreeHelper.GetChildrenCount(m_FindChannelPopup) > 0)
            {
                m_FindChannelPopup.IsOpen = true;
                return;
            }

            // The popup's vertical offset is derived from the summed desired heights of the parent
            // editor's children. For example, children of 100 and 50 give 175 with padding, and a
            // parent desired height of 400 gives a top of 400 - 175 - 7 = 218.
            var lHeight = IsoProgramEditor.Children.Cast<UIElement>().Sum(a => a.DesiredSize.Height);
            lHeight += 25; //padding
            var lTop = IsoProgramEditor.DesiredSize.Height - lHeight - 7; // padding

            var lLeft = -ProgramGrid.ActualWidth;

            if (ProgramGrid.Visibility == Visibility.Hidden)
            {
                lLeft = lHeight;
            }

            // The popup and its two handler subscriptions are created only once, so later calls do
            // not attach the handlers again.
            if (m_FindChannelPopup == null)
            {
                m_FindChannelPopup = new FindChannelPopup(ISOFactory.GetTranslation(LocalizerId.FindInChannel));
                m_FindChannelPopup.BackwardFindChannelRequest += FindChannelPopupOnBackwardFindChannelRequest;
                m_FindChannelPopup.ForwardFindChannelRequest += FindChannelPopupOnForwardFindChannelRequest;
                m_FindChannelPopup.PlacementMode = PlacementMode.Bottom;
                m_FindChannelPopup.PlacementTarget = IsoProgramEditor;
            }

            m_FindChannelPopup.SetChannel(m_ProgramChannel);

            m_FindChannelPopup.VerticalOffset = lTop;
            m_FindChannelPopup.HorizontalOffset = lLeft;
            m_FindChannelPopup.HorizontalAlignment = HorizontalAlignment.Right;
            m_FindChannelPopup.VerticalAlignment = VerticalAlignment.Bottom;
            m_FindChannelPopup.IsOpen = true;
        }

        /// <summary>
        ///     Cierra el popup de búsquedas en la channel
        /// </summary>
        public void CloseFindPopup()
        {
            if (m_FindChannelPopup != null)
            {
                m_FindChannelPopup.IsOpen = false;
            }
        }

        private void FindChannelPopupOnBackwardFindChannelRequest(object _Sender, SearchChannelEventArgs _E)
        {
            var lValueToSearch = _E.ValueToSearch;
            // The other searched programs are the enabled channels whose number differs from this
            // channel's.
            var lDependentSearches = (from ch in IsoProgramEditor.Programs
                where ch.m_ProgramChannel.IsEnabled
                      && ch.m_ProgramChannel.Number != m_ProgramChannel.Number
                select ch).ToList();

            // The search stops silently on blank search text or when no other enabled channel
            // exists.
            if (string.IsNullOrWhiteSpace(lValueToSearch) || lDependentSearches.Count == 0)
            {
                return;
            }

            // When the first backward search fails, a second call with an extra true argument is
            // tried, and the message is shown only if that also fails.
            if (!m_ProgramChannel.Find(lValueToSearch, m_ProgramChannel.Number, lDependentSearches, _E.MatchCase,
                _E.MatchWholeWord, _E.UseWildcards, _E.UseRegex))
            {
                foreach (var lProgram in IsoProgramEditor.Programs)
                {
                    lProgram.Document.GetLineByNumber(lProgram.Document.LineCount - 1);
                }

                if (!m_ProgramChannel.Find(lValueToSearch, m_ProgramChannel.Number, lDependentSearches,
                    _E.MatchCase, _E.MatchWholeWord,
                    _E.UseWildcards, _E.UseRegex, true))
                {
                    MessageBox.Show(ISOFactory.GetTranslation(LocalizerId.SearchDirectionStartNotFound),
                        string.Empty, MessageBoxButton.OK,
                        MessageBoxImage.Information,
                        MessageBoxResult.None,
                        MessageBoxOptions.None);
                }
            }
        }

        private void FindChannelPopupOnForwardFindChannelRequest(object _Sender, SearchChannelEventArgs _E)
        {
            var lValueToSearch = _E.ValueToSearch;
            var lDependentSearches = (from ch in IsoProgramEditor.Programs
                where ch.m_ProgramChannel.IsEnabled
                      && ch.m_ProgramChannel.Number != m_ProgramChannel.Number
                select ch).ToList();
            if (string.IsNullOrWhiteSpace(lValueToSearch) || lDependentSearches.Count == 0)
            {
                return;
            }

            // This mirrors the backward handler, using FindForward and the end-not-found message.
            if (!m_ProgramChannel.FindForward(lValueToSearch, m_ProgramChannel.Number, lDependentSearches,
                _E.MatchCase,
                _E.MatchWholeWord, _E.UseWildcards, _E.UseRegex))
            {
                foreach (var lProgram in IsoProgramEditor.Programs)
                {
                    lProgram.Document.GetLineByNumber(1);
                }

                if (!m_ProgramChannel.FindForward(lValueToSearch, m_ProgramChannel.Number, lDependentSearches,
                    _E.MatchCase, _E.MatchWholeWord,
                    _E.UseWildcards, _E.UseRegex, true))
                {
                    MessageBox.Show(ISOFactory.GetTranslation(LocalizerId.SearchDirectionEndNotFound),
                        string.Empty, MessageBoxButton.OK,
                        MessageBoxImage.Information,
                        MessageBoxResult.None,
                        MessageBoxOptions.None);
                }
            }
        }

        public void CreateRestartPoint(TextAnchor _Anchor, int _NCLineNumber)
        {
            // The new RestartPoint takes the current IsRestartPointEnabled value at creation time.
            m_RestartPointAnchor = new RestartPoint(_Anchor, _NCLineNumber, IsRestartPointEnabled);
            // Subscribing to Deleted lets the field be cleared when the anchored text is deleted.
            _Anchor.Deleted += AnchorOnDeleted;
        }

        public void ResetPointer()
        {
            IsRestartPointEnabled = false;
        }

        public void UpdateRestartPoint(int _NewNCLine)
        {
            // Without a restart point this call does nothing.
            m_RestartPointAnchor?.UpdateRestartPoint(_NewNCLine);
        }

        private void AnchorOnDeleted(object _Sender, EventArgs _E)
        {
            m_RestartPointAnchor = null;
        }

        public void RemoveRestartPoint()
        {
            if (m_RestartPointAnchor != null)
            {
                // The handler is detached first, so a later deletion of this anchor no longer
                // reaches AnchorOnDeleted.
                m_RestartPointAnchor.Anchor.Deleted -= AnchorOnDeleted;
            }

            m_RestartPointAnchor = null;
        }

        public void EnableOrDisableRestartPoint(bool _IsEnabled)
        {
            // Nothing is done when no restart point exists; after AnchorOnDeleted or RemoveRestartPoint
            // the field is null.
            m_RestartPointAnchor?.Enable(_IsEnabled);
        }

        #region INotifyPropertyChanged implement

        /// <summary>
        /// Subscriptions are forwarded to the propertyChanged backing field, which
        /// OnPropertyChanged raises.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        /// <summary>
        ///     <see cref="INotifyPropertyChanged" />
        /// </summary>
        /// <param name="_PropertyName">Nombre de la propiedad modificada</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local means a handler removed between the null check and
            // the call cannot leave a null invoke.
            var lHandler = propertyChanged;
            lHandler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        /// <summary>
        /// Actualiza el código con nuevo contenido, procesando las operaciones
        /// para minimizar las alteraciones en el documneto.
        /// </summary>
        /// <param name="_NewText">Contendio que sustituira al existente.</param>
        /// <param name="_GroupOperations">Marca si se deben agrupar las operaciones
        /// de este cambio para poder d agruparlas en la opción undo.</param>
        public void UpdateText(string _NewText, bool _GroupOperations = true)
        {
            if (Document == null)
                return;

            // StartUndoGroup and EndUndoGroup bracket every edit below, so an update can be undone
            // as one step.
            if (_GroupOperations)
                m_ProgramChannel.StartUndoGroup();

            diff_match_patch lDmp = new diff_match_patch();

            // The diff is computed against the document's current text, and semantic cleanup
            // merges tiny fragments into fewer, larger operations.
            List<Diff> lDiffs = lDmp.diff_main(Document.Text, _NewText);
            lDmp.diff_cleanupSemantic(lDiffs);

            // lOffset tracks the position in the document as it is being edited. It advances over
            // kept and inserted text but not over removed text, because after a removal the
            // following text moves back to the same offset.
            int lOffset = 0;
            int lIdx = 0;
            while (lIdx < lDiffs.Count)
            {
                Diff lA = lDiffs[lIdx];
                Diff lB = null;
                if (lIdx + 1 < lDiffs.Count)
                    lB = lDiffs[lIdx + 1];

                if (lA.operation == DiffOperation.DELETE)
                {
                    TextSegment lInsert = new TextSegment();
                    lInsert.StartOffset = lOffset;
                    lInsert.Length = lA.text.Length;

                    // A DELETE followed directly by an INSERT becomes a single Replace, and the
                    // INSERT is consumed by the extra increment. For example, EQUAL "G01 X",
                    // DELETE "1", INSERT "2", EQUAL "0" moves the offset to 5, replaces one
                    // character at 5 with "2", then moves to 6 and 7.
                    if (lB != null && lB.operation == DiffOperation.INSERT)
                    {
                        Document.Replace(lInsert, lB.text);
                        lOffset = lOffset + lB.text.Length;
                        lIdx++;
                    }
                    else
                        Document.Remove(lInsert);
                }
                else if (lA.operation == DiffOperation.INSERT)
                    Document.Insert(lOffset, lA.text);

                // The offset is not advanced here after a replacement, because the replacement
                // branch already added the inserted length.
                if (lA.operation == DiffOperation.EQUAL || lA.operation == DiffOperation.INSERT)
                    lOffset = lOffset + lA.text.Length;
                lIdx++;
            }

            if (_GroupOperations)
                m_ProgramChannel.EndUndoGroup();

        }

        public ISOProgramEditor IsoProgramEditor { get; set; }

        /// <summary>
        /// Lineas sincronizadas de programa principal con programa de subrutina
        /// </summary>
        public ObservableCollection<SynchronizedStep> SynchronizedSteps
        {
            get { return m_SynchronizedSteps; }
            // PropertyChanged is raised on every assignment, even when the same collection is set
            // again.
            set
            {
                m_SynchronizedSteps = value;
                OnPropertyChanged("SynchronizedSteps");
            }
        }

        /// <summary>
        /// Elimina una operacion del documento y de la zona de solo lectura del mismo
        /// </summary>
        /// <param name="_Operation">Operacion a eliminar</param>
        public void DeleteOperationAndReadOnlyZoneInternal(Operation _Operation)
        {
            // Null and variable operations are left untouched.
            if (_Operation == null)
                return;
            if (_Operation.IsVariable)
            {
                return;
            }

            DocumentLine lDocumentLine = Document.GetLineByOffset(_Operation.StartPos);
            // Text is changed only when the line is longer than the operation by more than two
            // characters. Otherwise nothing happens and DisableRenumberRecursive stays unchanged.
            if (lDocumentLine.Length - _Operation.OperationLength > 2)
            {
                // The length passed on is the line length minus the operation length plus the
                // delimiter length. For example, a 12-character line with a 5-character operation
                // and a 2-character delimiter gives 9.
                int lLineLength = lDocumentLine.Length - _Operation.OperationLength + lDocumentLine.DelimiterLength;
                ReplaceTextInLine(this, _Operation.StartPos, lLineLength);
                _Operation.DisableRenumberRecursive = true;
            }
        }
    }
}
