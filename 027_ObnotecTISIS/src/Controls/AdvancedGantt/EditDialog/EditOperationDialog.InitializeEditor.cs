/*
 * Builds the embedded editor that shows one operation's lines of the main program, and keeps it
 * linked to the plot, the user rights and the undo state. InitializeEditor works out a line range
 * from currentLine and the operation's end line number. It may add a line to a one-line operation
 * when a selection exists, then creates a fresh editor for that range and puts it in
 * contentPresenter. Plot clicks and multi-selections move the caret or select blocks, focus
 * changes switch block editing on and off, and the Closed handler removes the subscriptions before
 * disposing the plot. The assistant and trajectory toggles exclude each other and store their
 * state in the editor settings.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ISOPlot2D;
using ISOPlot2D.Events;
using ISOPlot2D.Symbols;
using ISOPlot2D.Symbols.UIHelper;
using ISOTextEditor;
using MeldeRix.Extensions;
using Obnotec.DNCLib.Program;
using Obnotec.DNCLib.Program.Blocks;
using Obnotec.DNCLib.Program.Variables;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.ProgramAnalyzer;
using Obnotec.TISIS.CommandManager;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.Models;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Foundation.Manager;
using Obnotec.TISIS.History;
using TISIS.UserRights.Data.Right;
using ScrollBar = System.Windows.Controls.Primitives.ScrollBar;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    public partial class EditOperationDialog : Obnotec.TISIS.Common.Controls.TISISWindow, INotifyPropertyChanged
    {
        private void InitializeEditor()
        {
            // -1 marks a first call. Any other value only tells the code below to reposition the
            // caret, because the saved offset is replaced before it is used.
            int caretOffset = -1;
            // On a repeated call the old editor's handlers are removed first, so the replaced
            // control no longer calls into this dialog.
            if (operationTextEditor != null)
            {
                caretOffset = programEditor.CaretOffset;
                operationTextEditor.TextArea.Caret.PositionChanged -= Caret_PositionChanged;
                operationTextEditor.MouseHover -= TextEditor_OnMouseHover;
                operationTextEditor.MouseHoverStopped -= TextEditor_OnMouseHoverStopped;
                operationTextEditor.GotFocus -= M_ISOEditor_GotFocus;
                operationTextEditor.LostFocus -= M_ISOEditor_LostFocus;
                operationTextEditor.Document.UpdateFinished -= Document_UpdateFinished;
            }

            // The anchor follows the start of the operation's first line through the insert below,
            // and its Line is compared with endLine to detect a one-line range.
            caretAnchor = programEditor.Document.CreateAnchor(currentLine.Offset);
            // The end line number is treated as the first line after the operation, so the line
            // before it is the last one shown. If there is no previous line, or the number is the
            // document's last line, that line itself is used.
            DocumentLine endLine = programEditor.Document.GetLineByNumber(currentOperation.OperationProperties.EndLineNumber).PreviousLine;
            if (endLine == null || currentOperation.OperationProperties.EndLineNumber == programEditor.Document.LineCount)
            {
                endLine = programEditor.Document.GetLineByNumber(currentOperation.OperationProperties.EndLineNumber);
            }

            // Steps endLine upward while IsBlockEmpty reports true, but never above currentLine.
            // Example: currentLine 10 and endLine 14, with IsBlockEmpty true for 13 and false for
            // 12, give IsBlockEmpty(13) true, so endLine becomes 13, then IsBlockEmpty(12) false
            // ends the loop at 13.
            while (currentLine.LineNumber < endLine.LineNumber && programEditor.Program.IsBlockEmpty(endLine.LineNumber - 1))
            {
                endLine = endLine.PreviousLine;
            }

            // Only for a one-line range with a non-empty selection: a line break is added after
            // that line, the caret moves to the new line and the range grows by one line.
            // BeginUpdate and EndUpdate group the insert and the caret move into one document
            // update.
            if (caretAnchor.Line == endLine.LineNumber)
            {
                if (selectionAnchors.Item1.Offset != selectionAnchors.Item2.Offset)
                {
                    programEditor.Document.BeginUpdate();
                    programEditor.Document.Insert(programEditor.Document.GetLineByNumber(caretAnchor.Line).EndOffset, Environment.NewLine);
                    programEditor.TextEditor.CaretOffset = currentLine.NextLine.Offset;
                    programEditor.Document.EndUpdate();
                    endLine = endLine.NextLine;
                }
            }

            // cursorAnchor marks the end of the last shown line and moves with later edits to the
            // document.
            cursorAnchor = programEditor.Document.CreateAnchor(endLine.EndOffset);
            int startLineNumber;
            // When the first line's text equals the selected operation's line, that header line is
            // left out and the editor starts one line lower. Otherwise it starts at currentLine.
            if (MainViewModel.SelectedOperation.OperationLine.Equals(programEditor.Document.GetText(currentLine)))
            {
                startLineNumber = currentLine.NextLine.LineNumber;
            }
            else
            {
                startLineNumber = currentLine.LineNumber;
            }

            // A new editor is built on each call. Initialize gets the program editor, the
            // highlighting and the start and end line numbers, and the handlers are attached only
            // after that.
            operationTextEditor = new EditOperationTextEditor();
            operationTextEditor.Initialize(programEditor, mainModel.Settings.EditorSettings.Highlighting, startLineNumber, endLine.LineNumber);
            operationTextEditor.TextArea.Caret.PositionChanged += Caret_PositionChanged;
            operationTextEditor.MouseHover += TextEditor_OnMouseHover;
            operationTextEditor.MouseHoverStopped += TextEditor_OnMouseHoverStopped;
            operationTextEditor.GotFocus += M_ISOEditor_GotFocus;
            operationTextEditor.LostFocus += M_ISOEditor_LostFocus;
            operationTextEditor.Document.UpdateFinished += Document_UpdateFinished;

            if (caretOffset != -1)
            {
                // The caret goes to the start of the first shown line, is scrolled into view, and
                // UpdateCaretState then refreshes the state that depends on it.
                caretOffset = operationTextEditor.Document.GetLineByNumber(startLineNumber).Offset;
                operationTextEditor.TextArea.Caret.Location = operationTextEditor.Document.GetLocation(caretOffset);
                operationTextEditor.TextArea.Caret.BringCaretToView();
                UpdateCaretState();
            }

            contentPresenter.Content = operationTextEditor;

            // Without UsualRight the editor starts read-only. The RightsChanged handler later sets
            // the flag both ways.
            if (!UserRightsManager.UserRightsManager.RightsAvailable(UserRightsManager.UserRightsManager.UserType, UserRightsEnum.UsualRight))
            {
                operationTextEditor.IsReadOnly = true;
            }

            // Removing before adding keeps one subscription however often InitializeEditor runs.
            UserRightsManager.UserRightsManager.RightsChanged -= UserRightsManagerOnRightsChanged;
            UserRightsManager.UserRightsManager.RightsChanged += UserRightsManagerOnRightsChanged;
            RefreshFromResult(null);
            RefreshPlotMovements();
        }

        private void UserRightsManagerOnRightsChanged(object _Sender, EventArgs _EventArgs)
        {
            // Recomputes read-only on each rights change, so granting or removing UsualRight takes
            // effect while the dialog is open.
            operationTextEditor.IsReadOnly = !UserRightsManager.UserRightsManager.RightsAvailable(UserRightsManager.UserRightsManager.UserType,
                UserRightsEnum.UsualRight);
        }

        /// <summary>
        /// Handles the MovementMultiSelection event of the m_ISOPlotControl control (select instructions if block is selected)
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">MovementListEvent args.</param>
        private void M_ISOPlotControl_MovementMultiSelection(object sender, MovementListEventArgs e)
        {
            // Empty movement lists are ignored. Otherwise the block range runs from the lowest to
            // the highest block index, e.g. indices 5, 3 and 8 give SelectBlocks(3, 5).
            if (!e.Movements.IsEmpty<Movement>())
            {
                var start = e.Movements.Min(_X => _X.BlockIndex);
                var end = e.Movements.Max(_X => _X.BlockIndex);
                operationTextEditor.SelectBlocks(start, end - start);
            }
        }

        private void M_ISOEditor_LostFocus(object sender, RoutedEventArgs e)
        {
            // Block editing in the main view model is on only while this editor has focus.
            MainViewModel.SetBlocksEnabled(EnableBlocks: false);
        }

        private void M_ISOEditor_GotFocus(object sender, RoutedEventArgs e)
        {
            MainViewModel.SetBlocksEnabled(EnableBlocks: true);
        }

        /// <summary>
        /// Handles the ClickedMovement event of the m_ISOPlotControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="ISOPlot2D.Events.MovementEventArgs" /> instance containing the event data.</param>
        private void M_ISOPlotControl_ClickedMovement(object sender, MovementEventArgs e)
        {
            // Puts the caret at the start offset of the clicked movement's block segment.
            operationTextEditor.CaretOffset = e.Movement.Block.Segment.Offset;
        }

        /// <summary>
        /// Handles the Closed event of the EditOperationDialog control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void EditOperationDialog_Closed(object sender, EventArgs e)
        {
            // The handlers attached by this dialog are detached so that events from the view
            // model, program editor, rights manager, command manager and plot no longer reach the
            // closed window.
            programViewModel.PropertyChanged -= ProgramViewModelOnPropertyChanged;
            programEditor.PropertyChanged -= M_Editor_PropertyChanged;
            UserRightsManager.UserRightsManager.RightsChanged -= UserRightsManagerOnRightsChanged;
            operationTextEditor.MouseHover -= TextEditor_OnMouseHover;
            operationTextEditor.MouseHoverStopped -= TextEditor_OnMouseHoverStopped;
            operationTextEditor.TextArea.Caret.PositionChanged -= Caret_PositionChanged;
            operationTextEditor.GotFocus -= M_ISOEditor_GotFocus;
            operationTextEditor.LostFocus -= M_ISOEditor_LostFocus;
            operationTextEditor.Document.UpdateFinished -= Document_UpdateFinished;
            programEditor.Script.CommandManager.PropertyChanged -= CommandManager_PropertyChanged;
            plotControl.ClickedMovement -= M_ISOPlotControl_ClickedMovement;
            plotControl.MovementMultiSelection -= M_ISOPlotControl_MovementMultiSelection;
            //Freigeben der Ressourcen
            MainViewModel.SetBlocksEnabled(EnableBlocks: false);
            // The plot is disposed last, after its handlers are removed and block editing is
            // turned off.
            plotControl.Dispose();
        }
        private void Document_UpdateFinished(object sender, EventArgs e)
        {
        }

        private void CommandManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender is CommandManager.CommandManager commandManager)
            {
                // Undo and redo are offered only beyond the counts kept as baselines. E.g. with
                // baselineCount 2, three undos give CanUndo true and two give false.
                CanUndo = commandManager.NoOfUndos > baselineCount;
                CanRedo = commandManager.NoOfRedos > baselineIndex;
            }
        }

        /// <summary>
        /// Enables/Disables the assistant window
        /// </summary>
        public bool IsAssistantVisible
        {
            get
            {
                return assistantVisible;
            }

            set
            {
                // The value is also written to the editor settings. Showing the assistant hides
                // the trajectory, and hiding the assistant disables block editing. The trajectory
                // setter, called with false, does not call back here, so the two setters cannot
                // loop.
                assistantVisible = value;
                mainModel.Settings.EditorSettings.IsAssistantVisible = value;

                if (value)
                {
                    if (IsTrajectoryVisible)
                    {
                        IsTrajectoryVisible = false;
                    }
                }

                if (!value)
                {
                    MainViewModel.SetBlocksEnabled(EnableBlocks: false);
                }

                OnPropertyChanged(nameof(IsAssistantVisible));
            }
        }

        public bool IsTrajectoryVisible
        {
            get
            {
                return isReadOnly;
            }

            set
            {
                // Stored in isReadOnly and in the editor settings. Turning the trajectory on hides
                // the assistant, whose setter, called with false, leaves the trajectory alone and
                // disables block editing.
                isReadOnly = value;
                mainModel.Settings.EditorSettings.IsTrajectoryVisible = value;

                if (value && IsAssistantVisible)
                {
                    IsAssistantVisible = false;
                }

                OnPropertyChanged(nameof(IsTrajectoryVisible));
            }
        }
        public bool PlaneG17Possible
        {
            get
            {
                // The G17 availability flag is kept in isHighlighted and announced through
                // PropertyChanged.
                return isHighlighted;
            }

            set
            {
                isHighlighted = value;
                OnPropertyChanged(nameof(PlaneG17Possible));
            }
        }

        private void ButtonG17_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Switches the plot to the G17 plane. The G18 and G19 handlers do the same for their
            // planes.
            plotControl.SetPlane(_SelectedPlane: EnumISOPlane.G17);
        }

        public bool PlaneG18Possible
        {
            get
            {
                // G18 availability uses isPlotReady as its backing field.
                return isPlotReady;
            }

            set
            {
                isPlotReady = value;
                OnPropertyChanged(nameof(PlaneG18Possible));
            }
        }

        private void ButtonG18_OnClick(object _Sender, RoutedEventArgs _E)
        {
            plotControl.SetPlane(_SelectedPlane: EnumISOPlane.G18);
        }

        public bool PlaneG19Possible
        {
            get
            {
                // G19 availability uses isSelectionEnabled as its backing field.
                return isSelectionEnabled;
            }

            set
            {
                isSelectionEnabled = value;
                OnPropertyChanged(nameof(PlaneG19Possible));
            }
        }

        private void ButtonG19_OnClick(object _Sender, RoutedEventArgs _E)
        {
            plotControl.SetPlane(_SelectedPlane: EnumISOPlane.G19);
        }

        /// <summary>
        /// Exposes mainModel, which the handlers use for block enabling and the selected operation.
        /// </summary>
        public MainViewModel MainViewModel { get => mainModel; }
    }
}
