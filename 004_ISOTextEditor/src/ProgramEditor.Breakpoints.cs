/*
 * Handles the editor's mouse, text and caret events, exposes the editor's state as properties that
 * raise change notifications, maps visible line numbers to document lines and forwards read-only
 * zone group removals to listeners. A left click on a line with a hit breakpoint moves the caret
 * there and opens a post-processor insight window sized from the main window. Edits that empty the
 * restart point's line clear the restart point. Line numbering skips lines that appear in
 * SynchroLines or AddedEmptyLines and pass IsLineLocked. Every zone removal path ends by raising
 * ReadOnlyZones_Requested and then calling ReadOnlyZones_Changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DNCLib;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Folding;
using ICSharpCode.AvalonEdit.Indentation;
using ICSharpCode.AvalonEdit.Rendering;
using ICSharpCode.AvalonEdit.Utils;
using ISIS.ISOAnalyzer.Data;
using ISOTextEditor.Data;
using ISOTextEditor.Formatting;
using ISOTextEditor.FoldingStrategies;
using ISOTextEditor.Helpers;
using ISOTextEditor.Indentation;
using ISOTextEditor.PostProcessing.Views;
using ISOTextEditor.Renderers;
using ISOTextEditor.Synchronizer.MultiChannel;
using TISIS.ISOAnalyzer;
using Obnotec.ISIS.ISOAnalyzer;

namespace ISOTextEditor
{
        public partial class ProgramEditor : INotifyPropertyChanged, IDisposable
        {
                private void TextViewOnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
                {
                        if (!(_Sender is TextView _SenderTextView))
                                return;

                        // The click position is relative to the viewport, so VerticalOffset is
                        // added to turn it into a visual top: a click at Y=40 with the view
                        // scrolled by 200 looks up the visual line at 240.
                        var location = _E.GetPosition(_SenderTextView);
                        var _VisualLine = _SenderTextView.GetVisualLineFromVisualTop(location.Y + _SenderTextView.VerticalOffset);
                        if (_VisualLine != null && _VisualLine.FirstDocumentLine != null)
                        {
                                // When GlobalHelpers.IsTextColumnValid rejects the clicked line,
                                // the handler returns early, so neither the insight window nor
                                // HideBreakpointMenu runs.
                                if (!GlobalHelpers.IsTextColumnValid(this, _VisualLine.FirstDocumentLine.LineNumber)) return;

                                var _Line = new
                                {
                                        line = _VisualLine.FirstDocumentLine.LineNumber
                                };
                                // The hit test takes the clicked document line, the formatter's
                                // current line counter and the raw click location, so the result
                                // depends on where in the line the click landed.
                                var isBreakPointHit = _SenderTextView.IsBreakpointHit(_VisualLine.FirstDocumentLine.LineNumber, LineTextRenderer.Formatter.CurrentLineCounter, location);
                                if(isBreakPointHit)
                                {
                                        // Needs at least one analyzer data entry with IsCurrent
                                        // set, because First throws InvalidOperationException when
                                        // none matches.
                                        var _PostProcessorData = AnalyzerMgr.GetInstance().GetData().First(o => o.IsCurrent);
                                        // The caret moves to the clicked line before the window
                                        // opens, so the editor shows the line the window
                                        // describes.
                                        GlobalHelpers.MoveCursorToLine(this, _Line.line);
                                        var _PostProcessorInsightWindow = new PostProcessorInsightWindow(this, _PostProcessorData.IsCurrent, _PostProcessorData.ISOLineIndex, _PostProcessorData.ID);
                                        _PostProcessorInsightWindow.SetValues(_Line.line, _PostProcessorData);
                                        // The window is placed and sized relative to the main
                                        // window: for a main window at (100, 50) sized 1200 by
                                        // 900, it opens at (160, 230) with width 1020 and height
                                        // 680.
                                        _PostProcessorInsightWindow.SetPosition(Application.Current.MainWindow.Left + 60, Application.Current.MainWindow.Top + 180);
                                        _PostProcessorInsightWindow.SetWidth(Application.Current.MainWindow.ActualWidth - 180);
                                        _PostProcessorInsightWindow.SetHeight(Application.Current.MainWindow.ActualHeight - 220);

                                        // Show keeps the window modeless; Activate and Focus then
                                        // bring it in front of the editor so it receives input.
                                        _PostProcessorInsightWindow.Show();
                                        _PostProcessorInsightWindow.Activate();
                                        _PostProcessorInsightWindow.Focus();
                                }

                                // Called for every click that passes the checks above, hit or not,
                                // with the hit flag passed along.
                                _SenderTextView.HideBreakpointMenu(_E, isBreakPointHit);
                        }
                }

                /// <summary>
                /// Clears the restart point once the text on its line is gone. Line.Length excludes
                /// the line delimiter, so a line holding only a line break counts as empty.
                /// </summary>
                private void DocumentOnTextChanged(object _Sender, EventArgs _E)
                {
                        if (RestartPoint != null)
                        {
                                // Location.Line is used directly as AvalonEdit's 1-based line
                                // number.
                                if (m_TextEditor.Document.GetLineByNumber(RestartPoint.Location.Line).Length == 0)
                                        ClearRestartPoint();
                        }
                }

                private void Caret_PositionChanged(object sender, EventArgs e)
                {
                        // Caches the offset and raises a notification for the CaretOffset
                        // property, so bindings read the cached value after every caret move.
                        m_CaretOffset = m_TextEditor.CaretOffset;
                        OnPropertyChanged("CaretOffset");
                }

                /// <summary>
                /// Typed text holding a line feed is refused while the end of the document lies inside
                /// a read-only zone group (both bounds inclusive), so typing cannot add a line
                /// there.
                /// </summary>
                private void TextArea_TextEntering(object sender, TextCompositionEventArgs e)
                {
                        TextArea _TextArea;
                        if ((_TextArea = sender as TextArea) != null)
                        {
                                // TextLength is the end offset of the document. With a group
                                // spanning offsets 100 to 250 and a 250-character document, typed
                                // text containing a line feed is marked handled, and any other
                                // text gets Handled set to false. When no group contains the end,
                                // Handled is left untouched.
                                if (TextZoneGroups.Any(t => _TextArea.Document.TextLength >= t.TextSegment.StartOffset && _TextArea.Document.TextLength <= t.TextSegment.EndOffset))
                                        e.Handled = e.Text.Contains(StringHelpers.LINEFEED_CHAR);
                        }
                }

                public bool IsEditorVisible
                {
                        get => m_IsEditorVisible;
                        set
                        {
                                m_IsEditorVisible = value;
                                OnPropertyChanged();
                        }
                }

                public ScrollBarVisibility VerticalScrollBarVisibility
                {
                        get => m_VerticalScrollBarVisibility;
                        set
                        {
                                m_VerticalScrollBarVisibility = value;
                                OnPropertyChanged();
                        }
                }

                public bool IsSelected
                {
                        get => m_IsSelected;
                        set
                        {
                                m_IsSelected = value;
                                OnPropertyChanged();
                        }
                }

                public List<int> SynchroLines
                {
                        get => m_SynchroLines;
                        set
                        {
                                m_SynchroLines = value;
                                OnPropertyChanged();
                        }
                }

                public RestartPoint RestartPoint
                {
                        get => m_RestartPoint;
                        set
                        {
                                m_RestartPoint = value;
                                OnPropertyChanged();
                        }
                }

                /// <summary>
                /// Ties the active breakpoint count to the collection: the setter detaches the
                /// handler from the old collection and attaches it to the new one, so only the
                /// current collection updates NbActiveBreakpoint. The new value must not be null,
                /// because the handler is attached to it directly.
                /// </summary>
                public ObservableCollection<Tuple<int, bool>> Breakpoints
                {
                        get => m_Breakpoint;
                        set
                        {
                                if (m_Breakpoint != null)
                                    m_Breakpoint.CollectionChanged -= BreakpointOnCollectionChanged;

                                m_Breakpoint = value;
                                m_Breakpoint.CollectionChanged += BreakpointOnCollectionChanged;

                                // Recounts right away, because replacing the collection raises no
                                // CollectionChanged event. An entry counts as active when Item2 is
                                // true.
                                NbActiveBreakpoint = m_Breakpoint.Count(b => b.Item2);

                                OnPropertyChanged();
                        }
                }

                /// <summary>
                /// Publicly settable, but any later change to Breakpoints overwrites a value set
                /// here with a fresh count.
                /// </summary>
                public int NbActiveBreakpoint
                {
                        get => m_NbActiveBreakpoint;
                        set
                        {
                                m_NbActiveBreakpoint = value;
                                OnPropertyChanged();
                        }
                }

                private void BreakpointOnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _E)
                {
                        // Recounts the whole collection on every change of any kind, including
                        // Reset, rather than adjusting by the items that changed.
                        NbActiveBreakpoint = m_Breakpoint.Count(b => b.Item2);
                }

                public List<SwitchZone> SwitchLines
                {
                        get => m_SwitchLines;
                        set
                        {
                                m_SwitchLines = value;
                                OnPropertyChanged();
                        }
                }

                public List<int> AddedEmptyLines
                {
                        get => m_AddedEmptyLines;
                        set
                        {
                                m_AddedEmptyLines = value;
                                OnPropertyChanged();
                        }
                }

                public List<int> HighlightGanttReticleLines
                {
                        get => m_HighlightGanttReticleLines;
                        set
                        {
                                m_HighlightGanttReticleLines = value;
                                OnPropertyChanged();
                        }
                }

                public List<int> AddedEmptyLinesWithCodeBetween
                {
                        get => m_AddedEmptyLinesWithCodeBetween;
                        set
                        {
                                m_AddedEmptyLinesWithCodeBetween = value;
                                OnPropertyChanged();
                        }
                }

                /// <summary>
                /// Plain auto-properties: unlike most properties here, SuspendAnalyzer,
                /// SuspendCommandManager and NextScrollDisabled raise no PropertyChanged.
                /// </summary>
                public bool SuspendAnalyzer { get; set; }

                public bool SuspendCommandManager { get; set; }

                public List<SynchronizationBase> Synchronizations
                {
                        get => m_Synchronizations;
                        set
                        {
                                m_Synchronizations = value;
                                OnPropertyChanged();
                        }
                }

                public string LastCheckPoint
                {
                        get => m_LastCheckPoint;
                        set
                        {
                                m_LastCheckPoint = value;
                                OnPropertyChanged();
                        }
                }
                /// <summary>
                /// ChangeTrackingTask and LastChangeTime also raise no notification, so bindings do
                /// not see their changes.
                /// </summary>
                public Task ChangeTrackingTask
                {
                        get => m_ChangeTrackingTask;
                        set => m_ChangeTrackingTask = value;
                }

                public DateTime LastChangeTime
                {
                        get => m_LastChangeTime;
                        set => m_LastChangeTime = value;
                }

                public bool IsCollapsed
                {
                        get => m_IsCollapsed;
                        set
                        {
                                m_IsCollapsed = value;
                                OnPropertyChanged();
                        }
                }

                public bool IsInitialized
                {
                        get => m_IsInitialized;
                        set
                        {
                                m_IsInitialized = value;
                                OnPropertyChanged();
                        }
                }

                public bool NextScrollDisabled { get; set; }

                /// <summary>
                /// Only the upper bound is clamped: offset 500 in a 320-character document becomes
                /// 320. The view scrolls to that offset's line before the caret is set.
                /// </summary>
                public void SetCarretPosition(int _Offset)
                {
                        var _MaxOffset = m_Document.TextLength;
                        var offset = _Offset > _MaxOffset ? _MaxOffset : _Offset;
                        var _LineNumber = m_Document.GetLineByOffset(offset).LineNumber;
                        m_TextEditor.ScrollTo(_LineNumber, 0);
                        m_TextEditor.CaretOffset = offset;
                }

                /// <summary>
                /// Walks 0-based line indexes and counts those not in the locked set until the
                /// count reaches _LineNumber. The result works out to one more than the number of
                /// locked indexes skipped along the way. Example: locked {1, 2} and _LineNumber 3
                /// give counts 1 at index 0 and 2 at index 3, reaching 3 at index 4, so the result
                /// is 4 - 3 + 2 = 3. If the count never reaches _LineNumber, the result stays 1.
                /// </summary>
                public int GetNotEmptyLineNumber(int _LineNumber)
                {
                        var result = 1;

                        var _NumColShownCur = 0;

                        // Union drops duplicates, so a line listed in both SynchroLines and
                        // AddedEmptyLines is checked once. Both lists must be non-null.
                        var _SynchroLines = SynchroLines
                                .Union(AddedEmptyLines)
                                .Where(IsLineLocked).ToList();

                        var _IdxLine = 0;
                        while (_IdxLine < Document.LineCount)
                        {
                                if (!_SynchroLines.Contains(_IdxLine))
                                        _NumColShownCur++;

                                if (_NumColShownCur >= _LineNumber)
                                {
                                        result = _IdxLine - _LineNumber + 2;
                                        break;
                                }

                                _IdxLine++;
                        }

                        return result;
                }

                /// <summary>
                /// Counts the distinct lines, merged from SynchroLines and AddedEmptyLines and
                /// passing IsLineLocked, that lie strictly below _LineNumber. For locked lines {2,
                /// 5, 9} and _LineNumber 6 the result is 2, and a line present in both lists counts
                /// once.
                /// </summary>
                public int GetEmptyLinesCountBeforeLine(int _LineNumber)
                {
                        var _RealIndex = SynchroLines
                                .Union(AddedEmptyLines)
                                .Where(IsLineLocked).ToList()
                                .Count(da => da < _LineNumber);

                        return _RealIndex;
                }

                /// <summary>
                /// Wraps the single group in a one-element list and forwards it to
                /// RemoveReadOnlyZoneGroups. A null group is ignored.
                /// </summary>
                public void RemoveReadOnlyZoneGroup(TextZoneGroup _TextZoneGroup)
                {
                        if (_TextZoneGroup == null) return;

                        ProgramEditor This = this;
                        var _TextZoneGroups = new List<TextZoneGroup>();
                        _TextZoneGroups.Add(_TextZoneGroup);
                        This.RemoveReadOnlyZoneGroups(_TextZoneGroups);
                }

                /// <summary>
                /// Unlike RequestReadOnlyZoneGroupsRemoval, this leaves each group's Status and
                /// zones unchanged and only notifies. ReadOnlyZones_Changed runs even when no
                /// handler is subscribed to ReadOnlyZones_Requested.
                /// </summary>
                public void RemoveReadOnlyZoneGroups(IList<TextZoneGroup> _TextZoneGroups)
                {
                        if (_TextZoneGroups == null) return;

                        ReadOnlyZones_Requested?.Invoke(this, _TextZoneGroups);

                        ReadOnlyZones_Changed(this);
                }

                public void RequestReadOnlyZoneGroupRemoval(TextZoneGroup _TextZoneGroup)
                {
                        if (_TextZoneGroup == null) return;

                        ProgramEditor This = this;
                        var _TextZoneGroups = new List<TextZoneGroup>();
                        _TextZoneGroups.Add(_TextZoneGroup);
                        This.RequestReadOnlyZoneGroupsRemoval(_TextZoneGroups);
                }

                /// <summary>
                /// Each group is marked REMOVED and has its zones restored before any listener is
                /// notified, so handlers of ReadOnlyZones_Requested and ReadOnlyZones_Changed see
                /// the final state.
                /// </summary>
                public void RequestReadOnlyZoneGroupsRemoval(IList<TextZoneGroup> _TextZoneGroups)
                {
                        if (_TextZoneGroups == null) return;

                        foreach (var _TextZoneGroup in _TextZoneGroups)
                        {
                                _TextZoneGroup.Status = EnumReadOnlyZoneStatus.REMOVED;
                                _TextZoneGroup.RestoreAllZones();
                        }
                        ReadOnlyZones_Requested?.Invoke(this, _TextZoneGroups);
                        ReadOnlyZones_Changed(this);
                }

                /// <summary>
                /// Takes the first group whose ID matches; an unknown ID does nothing and raises no
                /// notification.
                /// </summary>
                public void RequestReadOnlyZoneGroupRemovalById(int _id)
                {
                        var _TextZoneGroup = TextZoneGroups.FirstOrDefault(t => t.ID == _id);
                        if (_TextZoneGroup == null) return;

                        var This = this;
                        var _TextZoneGroups = new List<TextZoneGroup>();
                        _TextZoneGroups.Add(_TextZoneGroup);
                        This.RequestReadOnlyZoneGroupsRemoval(_TextZoneGroups);
                }

                /// <summary>
                /// Wraps the single zone in a one-element list and forwards it to
                /// RequestReadOnlyZonesRemoval. A null zone is ignored.
                /// </summary>
                public void RequestReadOnlyZoneRemoval(TextZone _TextZone)
                {
                        if (_TextZone == null) return;

                        var This = this;
                        var _TextZones = new List<TextZone>();
                        _TextZones.Add(_TextZone);
                        This.RequestReadOnlyZonesRemoval(_TextZones);
                }
        }
}
