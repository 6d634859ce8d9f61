/*
 * Hosts the editor control's dependency-property switches for complex operations, its teardown,
 * and the layout and navigation logic for several side-by-side program editors.
 * UpdateEditorGridLayout uses GetVisualChild to find the items panel grid and gives each editor a
 * column, narrowing collapsed ones; the collapse button flips an editor's collapse state and then
 * reruns that layout. The next-error button merges the active editor's error list with its
 * analyzer exceptions and moves the caret to the nearest one below it, skipping folded sections.
 * The unlock command handlers check permissions and then unlock a read-only zone inside a single
 * undo group.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ISOTextEditor.Errors;
using ISOTextEditor.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.CommandManager.Data.Operations;
using Obnotec.ISIS.Localization;

namespace ISOTextEditor
{
    public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Read by UnlockReadOnlyZone_OnCanExecute as one of the conditions for enabling the unlock
        /// command; the value lives in the dependency property, so bindings and styles can drive
        /// it.
        /// </summary>
        public bool UnlockComplexOperationsEnabled
        {
            get { return (bool)GetValue(UnlockComplexOperationsEnabledProperty); }
            set { SetValue(UnlockComplexOperationsEnabledProperty, value); }
        }

        public bool CreateComplexOperationsEnabled
        {
            get { return (bool)GetValue(CreateComplexOperationsEnabledProperty); }
            set { SetValue(CreateComplexOperationsEnabledProperty, value); }
        }

        public bool EditComplexOperationsEnabled
        {
            get { return (bool)GetValue(EditComplexOperationsEnabledProperty); }
            set { SetValue(EditComplexOperationsEnabledProperty, value); }
        }

        public bool ShowComplexOperationsContextMenu
        {
            get { return (bool)GetValue(ShowComplexOperationsContextMenuProperty); }
            set { SetValue(ShowComplexOperationsContextMenuProperty, value); }
        }

        /// <summary>
        /// Undoes the subscriptions this control holds so the control does not stay referenced by
        /// them: the Loaded handler, every program's editors registered through RegisterTextEditor,
        /// the highlighting resource, and the program's PropertyChanged handler.
        /// </summary>
        public void Dispose()
        {
            Loaded -= ISOProgramEditor_Loaded;

            // Editors are grouped per program, so the lists are flattened to reach every editor's
            // active text editor.
            foreach (ProgramEditor lProgramEditor in ProgramEditorsByProgram.Values.SelectMany(_Value => _Value))
            {
                UnregisterTextEditor(lProgramEditor.ActiveTextEditor);
            }

            m_ISOHighlighting.Dispose();

            // Program may be unset, in which case no handler was attached to it.
            if (Program != null)
            {
                Program.PropertyChanged -= Settings_PropertyChanged;
            }
        }

        /// <summary>
        /// Rebuilds the column definitions from scratch on each call, so it can run after any
        /// collapse or selection change.
        /// </summary>
        private void UpdateEditorGridLayout()
        {
            ItemsPresenter lItemControlPresenter = GetVisualChild<ItemsPresenter>(m_ItemsControl);

            if (lItemControlPresenter != null)
            {
                Grid lItemControlGrid = VisualTreeHelper.GetChild(lItemControlPresenter, 0) as Grid;

                if (lItemControlGrid != null)
                {
                    lItemControlGrid.ColumnDefinitions.Clear();

                    // Grid child i is taken to belong to m_ProgramEditors[i], so both must hold
                    // the same editors in the same order.
                    for (int lColumn = 0; lColumn < lItemControlGrid.Children.Count; lColumn++)
                    {
                        if (m_ProgramEditors[lColumn].IsCollapsed)
                        {
                            if (m_ProgramEditors[lColumn].Selected)
                            {
                                lItemControlGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                            }
                            else
                            {
                                // A collapsed editor that is not selected gets a small relative
                                // weight; with three editors and one collapsed, the weights 1, 1
                                // and 0.2222 give it about a tenth of the width.
                                lItemControlGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.2222, GridUnitType.Star) });
                            }
                        }
                        else
                        {
                            lItemControlGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                        }

                        Grid.SetColumn(lItemControlGrid.Children[lColumn], lColumn);
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search that returns the first visual of type T in child order, or null when
        /// none exists. A match deep inside an earlier child wins over a direct match in a later
        /// child.
        /// </summary>
        private static T GetVisualChild<T>(DependencyObject parent) where T : Visual
        {
            T child = default(T);

            int numVisuals = VisualTreeHelper.GetChildrenCount(parent);

            for (int i = 0; i < numVisuals; i++)
            {
                Visual v = (Visual)VisualTreeHelper.GetChild(parent, i);
                child = v as T;

                if (child == null)
                {
                    child = GetVisualChild<T>(v);
                }

                if (child != null)
                {
                    break;
                }
            }

            return child;
        }

        private void CollapseProgramButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ProgramEditor lProgramEditor = (_Sender as Button).DataContext as ProgramEditor;

            if (lProgramEditor != null)
            {
                // A selected editor is never collapsed by its button; any other editor is
                // collapsed.
                lProgramEditor.CollapsePrograms = !lProgramEditor.Selected;

                UpdateEditorGridLayout();
            }
        }

        /// <summary>
        /// Finds the next error or analyzer exception below the caret in the active editor and
        /// wraps to the first one when none lies below. A target inside a folded section is skipped
        /// by searching again from that line.
        /// </summary>
        public void ButtonNextError_OnClick(object _Sender, RoutedEventArgs _E)
        {
            ProgramEditor lProgramEditor = (_Sender as Button).DataContext as ProgramEditor;

            if (lProgramEditor != null)
            {
                // Scrolls to the editor first, so the caret line read next belongs to the editor
                // being navigated.
                ScrollTo(lProgramEditor.ActiveTextEditor);
                int lCurrentLine = lProgramEditor.ActiveTextEditor.TextArea.Caret.Line;

                // Int32.MaxValue marks "not found" for each candidate line.
                int lFirstErrorLine = Int32.MaxValue;
                int lNextErrorLine = Int32.MaxValue;
                int lNextExceptionLine = Int32.MaxValue;
                int lTargetLine = Int32.MaxValue;
                int lAttempt = 0;

                // Limits the passes to the total count of errors and exceptions, so the loop ends
                // even if every target is folded. If no errors or exceptions exist, the loop never
                // runs and nothing moves.
                while (lAttempt < Errors.Count(_Error => _Error.Editor == lProgramEditor.ActiveTextEditor) + lProgramEditor.AnalyzerResult.Exceptions.Count)
                {
                    IEnumerable<ErrorBase> lErrorList = Errors.Where(_Error => _Error.Editor == lProgramEditor.ActiveTextEditor);

                    foreach (ErrorBase lError in lErrorList)
                    {
                        if (lError.Location.Line < lNextErrorLine && lError.Location.Line > lCurrentLine)
                        {
                            lNextErrorLine = lError.Location.Line;
                        }

                        // lFirstErrorLine is never reset between passes; it is the wrap-around
                        // target once nothing remains below the current line.
                        if (lError.Location.Line < lFirstErrorLine)
                        {
                            lFirstErrorLine = lError.Location.Line;
                        }
                    }

                    foreach (ISOAnalyzerException lException in lProgramEditor.AnalyzerResult.Exceptions)
                    {
                        if (lException.Position.Line < lNextExceptionLine && lException.Position.Line > lCurrentLine)
                        {
                            lNextExceptionLine = lException.Position.Line;
                        }

                        if (lException.Position.Line < lFirstErrorLine)
                        {
                            lFirstErrorLine = lException.Position.Line;
                        }
                    }

                    lTargetLine = lNextExceptionLine < lNextErrorLine ? lNextExceptionLine : lNextErrorLine;

                    if (lTargetLine == Int32.MaxValue)
                    {
                        lTargetLine = lFirstErrorLine;
                    }

                    int lTargetLineNumber = lProgramEditor.ActiveTextEditor.Document.GetLineByNumber(lTargetLine).LineNumber;
                    bool lIsFolded = false;

                    foreach (CollapsedLineSection lSection in lProgramEditor.CollapsedSections)
                    {
                        if (lTargetLineNumber >= lSection.Start.LineNumber && lTargetLineNumber <= lSection.End.LineNumber)
                        {
                            lIsFolded = true;
                            break;
                        }
                    }

                    // An unfolded target ends the search with lTargetLine set.
                    if (!lIsFolded)
                    {
                        break;
                    }

                    // The target lies inside a folded section: search again
                    lCurrentLine = lTargetLine;
                    lTargetLine = Int32.MaxValue;
                    lNextErrorLine = Int32.MaxValue;
                    lNextExceptionLine = Int32.MaxValue;
                    // The next pass searches after the folded target, so a second fold skips
                    // further down.
                    lAttempt++;
                }

                // Still Int32.MaxValue when every pass hit a fold, because each folded pass resets
                // it, so the caret is left where it was.
                if (lTargetLine != Int32.MaxValue)
                {
                    // Focuses the text view before moving the caret so the caret is shown in the
                    // editor being navigated.
                    lProgramEditor.ActiveTextEditor.TextArea.TextView.Focus();
                    lProgramEditor.GoToLine(lTargetLine);
                    lProgramEditor.ActiveTextEditor.TextArea.Caret.BringCaretToView();
                }
            }
        }

        private void UnlockReadOnlyZone_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            // Starts disabled, so a missing active editor or zone leaves the command off.
            _E.CanExecute = false;

            ProgramEditor lSelectedEditor = ProgramEditors.FirstOrDefault(_Editor => _Editor.IsActive);
            TextZone lZone = lSelectedEditor?.CurrentTextZone;

            if (lSelectedEditor != null && lZone != null)
            {
                // Unlocking needs a read-only, unlockable zone of a complex operation, the unlock
                // switch on, and the control itself not read-only.
                _E.CanExecute = lZone.IsReadOnly
                    && lZone.Operation.Type == EOperationType.Complex
                    && lZone.IsUnlockable
                    && UnlockComplexOperationsEnabled
                    && !IsReadOnly;
            }
        }

        private void UnlockReadOnlyZone_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            ProgramEditor lSelectedEditor = ProgramEditors.FirstOrDefault(_Editor => _Editor.IsActive);
            TextZone lZone = lSelectedEditor != null ? lSelectedEditor.CurrentTextZone : null;

            if (lZone != null)
            {
                // Captured before unlocking so every editor receives the same operation id.
                int lOperationId = lZone.Operation.Id;

                if (MessageBox.Show(
                        LocalizationManager.Translate("TranslationText_UnlockReadOnlyZone", false).Replace("\\n", "\n"),
                        LocalizationManager.Translate("TranslationText_Title_Warning", false),
                        MessageBoxButton.YesNo,
                        MessageBoxImage.Warning) == MessageBoxResult.Yes)
                {
                    // Groups all unlock edits so a single undo reverts them, even when several
                    // editors are changed.
                    lSelectedEditor.Document.UndoStack.StartUndoGroup();

                    // A whole complex-operation zone is unlocked in every editor that holds that
                    // operation; any other zone is unlocked only in the active editor.
                    if (lZone.Name == "ComplexOperation")
                    {
                        foreach (ProgramEditor lProgramEditor in ProgramEditors)
                        {
                            lProgramEditor.UnlockOperation(lOperationId);
                        }
                    }
                    else
                    {
                        lSelectedEditor.UnlockZone(lZone);
                    }

                    lSelectedEditor.Document.UndoStack.EndUndoGroup();
                }
            }
        }

        /// <summary>
        /// Create-operation is always offered, with no checks on the zone or permissions.
        /// </summary>
        private void CreateOperation_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            _E.CanExecute = true;
        }
    }
}
