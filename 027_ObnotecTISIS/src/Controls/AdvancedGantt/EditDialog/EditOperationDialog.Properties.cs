using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Xml.Serialization;
using ICSharpCode.AvalonEdit.Document;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Types;
using ISOTextEditor;
using Obnotec.TISIS.CAM.Client;
using Obnotec.TISIS.CommandManager;
using TISIS.Generator.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Keyboard.Common;
using Obnotec.TISIS.MachineBackend;
using Obnotec.TISIS.Common.Controls;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    public partial class EditOperationDialog : TISISWindow, INotifyPropertyChanged
    {
        #region Constructors
        #endregion

        #region Delegates, Events & Destructors
        #endregion

        #region Properties

        /// <summary>
        /// Code of the Operation that the dialog is editing
        /// </summary>
        public Operation Operation
        {
            get => currentOperation;
            set
            {
                currentOperation = value;
                OnPropertyChanged(nameof(Operation));
                // The highlight and the editor are rebuilt before operationProgramText is read
                // from the new operation, so that step runs while the text still belongs to the
                // previous operation.
                HighlightOperationLines();
                InitializeEditor();
                Keyboard.Focus(EditorHost);
                // A null Operation still resets the editor, but leaves the title text unchanged.
                if (currentOperation != null)
                {
                    operationProgramText = currentOperation.OperationMachiningParameters;
                    OnPropertyChanged(nameof(OperationTitle)); 
                }
            }
        }

        /// <summary>
        /// TISIS Generator result of the code generation process
        /// </summary>
        public GeneratorResult GeneratorResult
        {
            get => generatedResult;
            set
            {
                generatedResult = value;
                OnPropertyChanged(nameof(GeneratorResult));
            }
        }

        /// <summary>
        /// TISIS channel (machine) to work on
        /// </summary>
        public Channel MachineChannel
        {
            get => machineChannel;
            set
            {
                machineChannel = value;
                OnPropertyChanged(nameof(MachineChannel));
            }
        }

        /// <summary>
        /// TISIS graphic plane to work on
        /// </summary>
        public GraphicPlane GraphicPlane
        {
            get => graphicPlane;
            set
            {
                graphicPlane = value;
                OnPropertyChanged(nameof(GraphicPlane));
            }
        }

        /// <summary>
        /// The title of the operation
        /// </summary>
        public string OperationTitle
        {
            get => operationProgramText;
            set
            {
                // Length of the current operation block
                var _OldTitleLength = selectionAnchors.Item2.Offset - selectionAnchors.Item1.Offset;

                // Store new one
                operationProgramText = value;
                // The title is wrapped between two "%" lines, so the inserted block spans three
                // lines; the whole old block's length is measured for a later replace.
                var _NewCode = $"%\n{operationProgramText}\n%";
                // Equal anchor offsets mean no operation block exists yet in the document, so the
                // block is inserted at that offset instead of replacing the old title.
                if (selectionAnchors.Item1.Offset == selectionAnchors.Item2.Offset)
                {
                    var _Offset = selectionAnchors.Item1.Offset;
                    // A trailing newline is added on insert so the block does not merge with the
                    // text that follows; the new anchors cover the block without that newline.
                    operationTextEditor.Document.Insert(_Offset, _NewCode + "\n");
                    // The anchors are rebuilt after the insert so later edits and the caret-line
                    // fallback track the new block.
                    selectionAnchors = new Tuple<TextAnchor, TextAnchor>
                    (
                        programEditor.Document.CreateAnchor(_Offset),
                        programEditor.Document.CreateAnchor(_Offset + _NewCode.Length)
                    );
                    // Protection is reapplied after the insert, using the lines of caretAnchor and
                    // cursorAnchor as the protected range.
                    operationTextEditor.ProtectLines(programEditor, mainModel.Settings.Editor.ProtectedLineBrush, caretAnchor.Line, cursorAnchor.Line);
                }
                else
                {
                    // The whole old block is replaced and the anchors are rebuilt to cover the new one.
                    var _Start = selectionAnchors.Item1.Offset;
                    operationTextEditor.Document.Replace(_Start, _OldTitleLength, _NewCode);
                    selectionAnchors = new Tuple<TextAnchor, TextAnchor>
                    (
                        programEditor.Document.CreateAnchor(_Start),
                        programEditor.Document.CreateAnchor(_Start + _NewCode.Length)
                    );
                }
                OnPropertyChanged(nameof(OperationTitle));
            }
        }

        /// <summary>
        /// The duration of the operation
        /// </summary>
        public double Duration
        {
            get => duration;
            set
            {
                duration = value;
                OnPropertyChanged(nameof(Duration));
            }
        }

        /// <summary>
        /// The duration of the operation up to the current line
        /// </summary>
        public double LineDuration
        {
            get => lineDuration;
            set
            {
                lineDuration = value;
                OnPropertyChanged(nameof(LineDuration));
            }
        }

        /// <summary>
        /// Flag that determines if undo on the CommandManager is enabled
        /// </summary>
        public bool UndoEnabled
        {
            // UndoEnabled and RedoEnabled are stored in isSyncing and isUpdatingSelection, so
            // setting either property also changes that field.
            get => isSyncing;
            set
            {
                isSyncing = value;
                OnPropertyChanged(nameof(UndoEnabled));
            }
        }

        /// <summary>
        /// Flag that determines if redo on the CommandManager is enabled
        /// </summary>
        public bool RedoEnabled
        {
            get => isUpdatingSelection;
            set
            {
                isUpdatingSelection = value;
                OnPropertyChanged(nameof(RedoEnabled));
            }
        }
        #endregion

        #region Methods & Functions
        #region event

        /// <summary>
        /// Invoked when the caret on the editor changes
        /// </summary>
        private void Caret_PositionChanged(object sender, EventArgs e) => UpdateCaretState();

        #endregion

        /// <summary>
        /// Advances the caret if any protected line lies in its path and then updated the highlight of the current line
        /// </summary>
        private void UpdateCaretState()
        {
            // Advance caret if it's on protected zone
            EditOperationTextEditor.EditorProtectCaret(programEditor, operationTextEditor.ProtectedSegments);

            // Change the highlight
            programEditor.LineHighlighter.HighlightLine(programEditor.CaretOffset);

            // Update the state of the simulation of the current block of the operation
            RefreshPlotMovements();
        }

        /// <summary>
        /// Simulates the operation but only up to the current line of code the cursor is at and draws the resulting movements into
        /// the 2D plot
        /// </summary>
        private void RefreshPlotMovements()
        {
            // Any failure during simulation is logged and swallowed so that moving the caret never
            // breaks editing; the plot and LineDuration then keep their previous values.
            try
            {
                // Simulate with the generated program
                if (machineActions != null)
                {
                    var _TargetLine = programEditor.Document.GetLineByOffset(programEditor.CaretOffset);
                    // When the caret lies outside the range from caretAnchor's line to
                    // cursorAnchor's line, the simulation falls back to a line tied to the
                    // operation block rather than the caret line.
                    if (_TargetLine.LineNumber < caretAnchor.Line || _TargetLine.LineNumber > cursorAnchor.Line)
                    {
                        // With no block yet, the anchor line itself is used; otherwise the line
                        // before the block is used, so an empty PreviousLine on line 1 would throw
                        // and be logged below.
                        if (selectionAnchors.Item1.Offset == selectionAnchors.Item2.Offset)
                            _TargetLine = programEditor.Document.GetLineByNumber(selectionAnchors.Item1.Line);
                        else
                            _TargetLine = programEditor.Document.GetLineByNumber(selectionAnchors.Item1.Line).PreviousLine;
                    }

                    // Actions are kept by line number, so LineDuration is the running total up to
                    // and including the target line; for example, actions of 2, 3 and 5 seconds on
                    // lines 4, 6 and 9 give 5 for target line 6.
                    var _AllActionsUntilCurrentLine = machineActions.Where(_Action => _Action.LineNumber <= _TargetLine.LineNumber).ToList();
                    LineDuration = _AllActionsUntilCurrentLine.Sum(_Action => _Action.ActionDuration);

                    // Only Movement actions are plotted, while every action type counts toward
                    // LineDuration.
                    plotControl.MovementsToPrintPlot2D = _AllActionsUntilCurrentLine.OfType<Movement>().ToList();
                }
            }
            catch (Exception _Ex)
            {
                FileErrorsManager.AddFileManager(Common.s_Log, _Ex, TranslationMessages.TranslationKey("95248.txt_EditOperation_MovementSimulation"), FileErrorTypeEnum.ERROR.GetHashCode(),
                                                 SystemDebuggingInterface.CodeComponents.Tisis.ToString());
            }
        }
        #region events
        /// <summary>
        /// User hit the undo button
        /// </summary>
        private void ButtonUndo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (CanExecuteUndo(programEditor.TextEditor.TextArea.CommandManager))
            {
                // The document is marked dirty before the undo so that handlers reacting to the
                // text change already see the dirty state.
                isDocumentDirty = true;

                UndoCommand(programEditor.TextEditor.TextArea.CommandManager);

                ButtonOnClick(this, _Sender, _E);
            }
        }

        /// <summary>
        /// User hit the redo button
        /// </summary>
        private void ButtonRedo_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (CanExecuteRedo(programEditor.TextEditor.TextArea.CommandManager))
            {
                // The document is marked dirty before the redo for the same reason as in undo.
                isDocumentDirty = true;

                RedoCommand(programEditor.TextEditor.TextArea.CommandManager);

                ButtonOnClick(this, _Sender, _E);
            }
        }

        /// <summary>
        /// User eventually aborted the process after hitting the close button
        /// </summary>
        private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (MessageBox.Show($"{TranslationMessages.TranslationKey("95305.txt_EditOperation_OutOfSync")}{TranslationMessages.TranslationKey("95302.txt_EditOperation_Cancel")}",
                                "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Remove all the commands from the history
                var _CurrentCommandManager = programEditor.TextEditor.TextArea.CommandManager;
                // Undo stops at baselineCount, so commands recorded before the dialog took its
                // baseline stay in the history and only this session's edits are discarded.
                while (_CurrentCommandManager.CurrentCommandCount > 0 && _CurrentCommandManager.CurrentCommandCount > baselineCount)
                {
                    UndoCommand(_CurrentCommandManager);
                }
                // The rights handler is detached before closing so the closed window is no longer
                // called on rights changes.
                UserRightsManager.RightsChanged -= UserRightsManagerOnRightsChanged;
                Close();
            }
        }
        #endregion
        #endregion
    }
}
