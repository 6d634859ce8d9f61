/*
 * Keeps each program editor's working-feed view in step with the selected sequence and with the
 * loaded part file. When a sequence root is selected, the lines before the first start-timer block
 * and after the first stop-timer block are folded away; otherwise every fold is removed.
 * RefreshView redraws each editor's text view and left margins, pushes the play state into
 * working-feed margins, then scrolls to the cursor. FileChangedCallback moves the program-list
 * subscription from the old part file to the new one, fills the shared editor dictionary, and
 * raises OnAllProgramEditorListChanged.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using ICSharpCode.AvalonEdit.Rendering;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using ISOTextEditor.Helpers;
using ISOTextEditor.Margins;
using ISOTextEditor.Renderers;
using ISOTextEditor.Settings;
using Obnotec.DNCLib.Part.Data;
using TISIS.Common;

namespace ISOTextEditor
{
  /// <summary>
  /// Interaction logic for ISOProgramEditor.xaml
  /// </summary>
  public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Folds are rebuilt from scratch on each call: existing sections are always unfolded and
        /// dropped first, so calling this again gives the same result rather than stacking folds.
        /// </summary>
        private void RefreshCollapsedCode(ProgramEditor _Editor)
        {
            if (_Editor.SelectedSequenceRoot != null)
            {
                // ToList takes a copy, so removing sections from CollapsedSections inside the loop
                // does not disturb the enumeration.
                foreach (var _CollapsedSection in _Editor.CollapsedSections.ToList())
                {
                    _CollapsedSection.Uncollapse();
                    var d = _Editor.CollapsedSections.Remove(_CollapsedSection);
                }

                if (MDIChildViewModel != null)
                {
                    if (MDIChildViewModel.IsSequenceRootSelected)
                    {
                        MachineAction _SelectedStartTimerAction = null;
                        MachineAction _SelectedStopTimerAction = null;

                        // Scans the root's action blocks in order and keeps the first
                        // StartTimerAction and the first StopTimerAction found; once found, each
                        // is never replaced by a later block's action.
                        foreach (ActionBlock _ActionBlock in _Editor.SelectedSequenceRoot.Children)
                        {
                            if (_SelectedStartTimerAction == null)
                            {
                                _SelectedStartTimerAction = _ActionBlock.Children.FirstOrDefault(_A => _A is StartTimerAction);
                            }

                            if (_SelectedStopTimerAction == null)
                            {
                                _SelectedStopTimerAction = _ActionBlock.Children.FirstOrDefault(_A => _A is StopTimerAction);
                            }
                        }

                        // If either timer action is missing, nothing is folded, and because the
                        // old folds were already cleared, the whole feed stays visible.
                        if (_SelectedStartTimerAction != null && _SelectedStopTimerAction != null)
                        {
                            // A start fold is made only when the block's start line lies before
                            // the last MarkerMargin lines. For example, with 100 lines and a
                            // margin of 3, the start line must be below 97.
                            if (_SelectedStartTimerAction.Block.Block.StartLineInProgram <
                                _Editor.WorkingFeedTextEditor.Document.LineCount - Constants.WorkingFeed.MarkerMargin)
                            {
                                DocumentLine _StartDocumentLine =
                                    _Editor.WorkingFeedDocument.GetLineByNumber(1);
                                DocumentLine _EndDocumentLine =
                                    _Editor.WorkingFeedDocument.GetLineByNumber(
                                        _SelectedStartTimerAction.Block.Block.StartLineInProgram);

                                // A caret left inside the hidden range is moved to the first
                                // visible line, the one just after the fold.
                                if (_Editor.WorkingFeedTextEditor.TextArea.Caret.Line < _EndDocumentLine.NextLine.LineNumber)
                                {
                                    _Editor.WorkingFeedTextEditor.TextArea.Caret.Line = _EndDocumentLine.NextLine.LineNumber;
                                }

                                _Editor.CollapsedSections.Add(
                                    _Editor.WorkingFeedTextEditor.TextArea.TextView.CollapseLines(
                                        _StartDocumentLine, _EndDocumentLine));
                            }

                            // This check is independent of the start fold, so the trailing fold
                            // can still be made when the leading one was skipped.
                            if (_SelectedStopTimerAction.Block.Block.StartLineInProgram <
                                _Editor.WorkingFeedTextEditor.Document.LineCount -
                                Constants.WorkingFeed.MarkerMargin)
                            {
                                DocumentLine _StartDocumentLine =
                                    _Editor.WorkingFeedDocument.GetLineByNumber(_SelectedStopTimerAction
                                        .Block.Block.StartLineInProgram);
                                // The trailing fold ends at LineCount minus MarkerMargin, so the
                                // last MarkerMargin lines of the document stay visible after it.
                                DocumentLine _EndDocumentLine =
                                    _Editor.WorkingFeedDocument.GetLineByNumber(_Editor
                                        .WorkingFeedDocument.LineCount -
                                    Constants.WorkingFeed.MarkerMargin);
                                // A caret at or past the fold's end line is moved to the line
                                // before that end line.
                                if (_Editor.WorkingFeedTextEditor.TextArea.Caret.Line >= _EndDocumentLine.LineNumber)
                                {
                                    _Editor.WorkingFeedTextEditor.TextArea.Caret.Line = _EndDocumentLine.PreviousLine.LineNumber;
                                }

                                _Editor.CollapsedSections.Add(
                                    _Editor.WorkingFeedTextEditor.TextArea.TextView.CollapseLines(
                                        _StartDocumentLine, _EndDocumentLine));
                            }


                            // Returns once both timer actions were found and checked.
                            return;
                        }
                    }
                }
            }
            else
            {
                // With no sequence root selected, the only work is to unfold and forget every
                // collapsed section.
                foreach (var _CollapsedSection in _Editor.CollapsedSections.ToList())
                {
                    _CollapsedSection.Uncollapse();
                    var d = _Editor.CollapsedSections.Remove(_CollapsedSection);
                }
            }
        }

        private void RefreshView()
        {
            if (m_ProgramEditors != null)
            {
                // Skips any editor equal to MDIParent.m_SyncingProgramEditors; all others are
                // redrawn.
                foreach (ProgramEditor _Editor in m_ProgramEditors.Where(_Old =>
                    !Equals(_Old, MDIParent.m_SyncingProgramEditors)))
                {
                    // Redraw is queued at ApplicationIdle priority, so it runs after
                    // higher-priority dispatcher work.
                    _Editor.WorkingFeedTextEditor.TextArea.TextView.Redraw(DispatcherPriority.ApplicationIdle);
                    foreach (UIElement uiElement in _Editor.WorkingFeedTextEditor.TextArea.LeftMargins)
                    {
                        uiElement.InvalidateVisual();
                        // Margins are invalidated every time, but working-feed margins take on new
                        // state only while this control is visible.
                        if (IsVisible)
                        {
                            if (uiElement is WorkingFeedMargin _Margin)
                            {
                                _Margin.WhyNotWorking = MDIChildViewModel.WhyNotWorking;
                                // State is 1 while the working feed is playing and 0 otherwise;
                                // InvalidateMeasure then makes the margin lay itself out again.
                                _Margin.State = MDIChildViewModel.IsWorkingFeedPlaying ? 1 : 0;
                                _Margin.InvalidateMeasure();
                            }
                        }
                    }
                }

                // Scrolls once, after every editor has been refreshed, and only when
                // m_ProgramEditors exists.
                ScrollWorkingFeedToCursor();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local first, so an unsubscribe after the null check
            // cannot leave a null delegate to be invoked.
            PropertyChangedEventHandler _Handler = PropertyChanged;
            _Handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #region Settings CLR Property

        public TextEditorSettings Settings
        {
            get { return (TextEditorSettings) GetValue(SettingsProperty); }
            set { SetValue(SettingsProperty, value); }
        }

        #endregion

        private static void FileChangedCallback(DependencyObject _DependencyObject,
            DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            if (_DependencyObject is ISOProgramEditor _Editor)
            {
                // Unhooking the old file keeps changes to its program list from still reaching
                // this editor.
                if (_DependencyPropertyChangedEventArgs.OldValue is PartFile _OldPartFile)
                {
                    _OldPartFile.Programs.CollectionChanged -= _Editor.OnProgramListChanged;
                }

                if (_DependencyPropertyChangedEventArgs.NewValue is PartFile _NewPartFile)
                {
                    _NewPartFile.Programs.CollectionChanged += _Editor.OnProgramListChanged;
                    Dictionary<Program, ObservableCollection<ProgramEditor>> _MyProgramEditorsDictionary =
                        ProgramEditor.ProgramEditorsDictionary;
                    foreach (Program _Program in _NewPartFile.Programs)
                    {
                        Debug.Assert(_MyProgramEditorsDictionary != null, "_MyProgramEditorsDictionary != null");
                        // Dictionary.Add throws if a program is already a key, so each program in
                        // the new file must not already be present in the shared dictionary.
                        _MyProgramEditorsDictionary.Add(_Program, ProgramEditor.CreateProgramEditors(_Program, _Editor));
                    }

                    // Walks every value in the shared dictionary, not only the editors just
                    // created, and adds each collection to this control.
                    foreach (ObservableCollection<ProgramEditor> _Editors in _MyProgramEditorsDictionary.Values)
                    {
                        _Editor.AddProgramEditors(_Editors);
                    }

                    _Editor.Editors = _MyProgramEditorsDictionary;
                    EventHandler<AllProgramEditorListChangedEventArgs> _OnAllChanged =
                        _Editor.OnAllProgramEditorListChanged;
                    // The event argument is true only when the new part file is ProgramManager's
                    // current part file.
                    _OnAllChanged?.Invoke(_Editor,
                        new AllProgramEditorListChangedEventArgs(_NewPartFile ==
                                                                 ProgramManager.Instance.MyCurrentPartFile));
                }
            }
        }

        /// <summary>
        /// Raised from FileChangedCallback after the editors for a newly set part file have been
        /// built and added.
        /// </summary>
        public event EventHandler<AllProgramEditorListChangedEventArgs> OnAllProgramEditorListChanged;
    }
}
