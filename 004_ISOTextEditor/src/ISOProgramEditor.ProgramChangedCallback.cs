/*
 * Keeps one set of per-channel editors for each Program in ProgramEditorDictionary, building them
 * when a Program is added to the watched collection and dropping them when it is removed. When the
 * Program dependency property changes, the callback detaches document handlers from the old
 * program's editors and attaches them to the new program's editors. It then records baseline text
 * and spindle-on and cutting line ranges into each channel, clears the modified flags and makes
 * the first editor active. Each created TextEditor gets mouse, drag and context-menu wiring, and
 * ProgramEditor property changes are routed to line-visibility, line-number or stock-program
 * updates.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using Obnotec.DNCLib.Part.Data;
using CommandManager = Obnotec.TISIS.CommandManager.CommandManager;

namespace ISOTextEditor
{
    /// <summary>
    ///     Main ISO text editor control.
    ///     This control support multiple channels by encapsulating a TextEditor for each channel.
    /// </summary>
    public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable
    {
        #region ProgramProperty

        /// <summary>
        /// Runs whenever the Program dependency property changes. The old value's editors are
        /// looked up in ProgramEditorDictionary, so the old program must still have an entry there
        /// when it is replaced.
        /// </summary>
        private static void ProgramChangedCallback(DependencyObject _DependencyObject,
          DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            ISOProgramEditor programEditor = _DependencyObject as ISOProgramEditor;
            Program oldProgram = _DependencyPropertyChangedEventArgs.OldValue as Program;
            if (oldProgram != null)
            {
                // Only Changed and UpdateFinished are detached here, matching the document
                // subscriptions made below for the new program.
                foreach (ProgramEditor editor in programEditor.ProgramEditorDictionary[oldProgram])
                {
                    editor.Document.Changed -= programEditor.Document_Changed;
                    editor.Document.UpdateFinished -= programEditor.Document_UpdateFinished;
                }
            }

            Program program = _DependencyPropertyChangedEventArgs.NewValue as Program;
            if (program != null)
            {
                ISOProgramEditor isoProgramEditor = _DependencyObject as ISOProgramEditor;
                // ProgramEditorList becomes the very collection stored in the dictionary, so
                // editors shown are the ones built by CreateEditorFromProgram.
                isoProgramEditor.ProgramEditorList = isoProgramEditor.ProgramEditorDictionary[program];
                foreach (ProgramEditor editor in isoProgramEditor.ProgramEditorList)
                {
                    editor.Document.Changed +=
                      new EventHandler<DocumentChangeEventArgs>(isoProgramEditor.Document_Changed);
                    editor.Document.UpdateFinished +=
                      new EventHandler(isoProgramEditor.Document_UpdateFinished);
                    editor.PropertyChanged += new PropertyChangedEventHandler(isoProgramEditor.editor_PropertyChanged);
                }

                // The active editor is cleared before baselines are taken; ActiveTextEditor is set
                // from the first editor at the end of this branch.
                isoProgramEditor.ActiveProgramEditor = null;
                foreach (ProgramEditor editor in isoProgramEditor.ProgramEditorList)
                {
                    editor.OriginalText = editor.Document.Text;
                    // The channel's command manager, if any, is registered for the length of the
                    // snapshot and unregistered again before the editor is marked unmodified.
                    CommandManager commandManager = editor.Program.CommandManager;
                    if (commandManager != null)
                        CommandManager.RegisterEditor(commandManager);
                    var spindleOnLines = new List<CodeLine>();
                    CodeLine oldSpindleOnLine;
                    foreach (var line in editor.SpindleOnLines)
                    {
                        var docLine = editor.Document.GetLineByNumber(line + 1);
                        // OffsetEnd adds the delimiter length so the range covers the whole line
                        // including its line break; a line at offset 10 with three characters and
                        // a CRLF gives OffsetStart 10 and OffsetEnd 15.
                        oldSpindleOnLine = new CodeLine()
                        {
                            LineNumber = docLine.LineNumber,
                            OffsetStart = docLine.Offset,
                            OffsetEnd = docLine.EndOffset + docLine.DelimiterLength
                        };
                        spindleOnLines.Add(oldSpindleOnLine);
                    }

                    editor.Program.OldSpindleOnLines = spindleOnLines;
                    var CuttingLines = new List<CodeLine>();
                    foreach (var line in editor.CuttingLines)
                    {
                        // Cutting lines are converted the same way as spindle-on lines, reusing
                        // the same local variable for each CodeLine.
                        var docLine = editor.Document.GetLineByNumber(line + 1);
                        oldSpindleOnLine = new CodeLine()
                        {
                            LineNumber = docLine.LineNumber,
                            OffsetStart = docLine.Offset,
                            OffsetEnd = docLine.EndOffset + docLine.DelimiterLength
                        };
                        CuttingLines.Add(oldSpindleOnLine);
                    }

                    editor.Program.OldCuttingLines = CuttingLines;
                    // Program.OriginalText gets the same text as editor.OriginalText, so both
                    // sides share one baseline.
                    editor.Program.OriginalText = editor.Document.Text;
                    commandManager = editor.Program.CommandManager;
                    if (commandManager != null)
                        CommandManager.UnregisterEditor(commandManager);
                    // Cleared last, after every baseline has been taken from the current document
                    // text.
                    editor.IsModified = false;
                }

                //Default to Editor0
                ProgramEditor cEP = isoProgramEditor.ProgramEditorList.FirstOrDefault();
                // With no visible channels the list is empty and ActiveTextEditor keeps its
                // previous value.
                if (cEP != null)
                    isoProgramEditor.ActiveTextEditor = cEP.AvalonEditor;
            }
        }

        /// <summary>
        /// Builds one ProgramEditor with its own TextEditor and TextDocument for each channel that
        /// is not excluded from the UI, in collection order.
        /// </summary>
        private static ObservableCollection<ProgramEditor> CreateEditorFromProgram(Program _Program,
          ISOProgramEditor _Control)
        {
            ObservableCollection<ProgramEditor> observableProgramEditor = new ObservableCollection<ProgramEditor>();
            // Counts only visible channels, so their Channel numbers are contiguous; channels A
            // visible, B excluded, C visible give A 0, B 0 and C 1.
            int axisIndex = 0;
            foreach (ProgramChannel programChannel in _Program.ProgramChannelCollection)
            {
                if (programChannel.ExcludeInUI)
                {
                    programChannel.Channel = 0;
                    continue;
                }

                ProgramEditor programEditor = new ProgramEditor
                {
                    ParentControl = _Control
                };
                programChannel.Channel = axisIndex;
                axisIndex += 1;
                TextEditor textEditor = new TextEditor
                {
                    Padding = new Thickness(0),
                    WordWrap = _Control.IsWordWrapEnabled
                };
                textEditor.Options.EnableHyperlinks = false;

                #region Mouse Events

                textEditor.Loaded += _Control.Editor_OnLoaded;
                textEditor.Unloaded += _Control.Editor_OnUnLoaded;
                textEditor.MouseHover += _Control.TextEditor_OnMouseHover;
                textEditor.MouseHoverStopped += _Control.TextEditor_OnMouseHoverStopped;
                textEditor.MouseRightButtonDown += TextEditorOnMouseRightButtonDown;
                textEditor.MouseLeftButtonDown += TextEditorOnMouseLeftButtonDown;
                // Iterates over a ToList copy because removing from the live binding collection
                // while enumerating it would fail; only the first IndentSelection binding is
                // removed.
                ICollection<CommandBinding> bindings = textEditor.TextArea.DefaultInputHandler.Editing.CommandBindings;
                foreach (var commandBindings in bindings.ToList())
                {
                    if (commandBindings.Command == AvalonEditCommands.IndentSelection)
                    {
                        bindings.Remove(commandBindings);
                        break;
                    }
                }

                textEditor.AllowDrop = true;
                // Dropping is enabled, and the preview drag and selection handlers come from
                // DelegateCache.DragHandlers rather than from this control instance.
                textEditor.PreviewDragEnter += DelegateCache.DragHandlers.HandleDragEnter;
                textEditor.PreviewDragOver += DelegateCache.DragHandlers.HandleDragOver;
                textEditor.TextArea.SelectionChanged += DelegateCache.DragHandlers.UpdateCaretStatus;
                textEditor.VerticalScrollBarVisibility = ScrollBarVisibility.Visible;

                #endregion

                // When the resource is found, the menu gets the control as DataContext so its
                // bindings resolve against ISOProgramEditor; otherwise the editor has no context
                // menu.
                ContextMenu contextMenu = _Control.TryFindResource("editorContextMenu") as ContextMenu;
                if (contextMenu != null)
                {
                    contextMenu.DataContext = _Control;
                    textEditor.ContextMenu = contextMenu;
                }

                // The document is seeded from the channel text and then assigned to the
                // TextEditor, so edits in the view change programEditor.Document directly.
                programEditor.Document = new TextDocument(programChannel.ProgramText);
                programEditor.Program = programChannel;
                programEditor.ShowLineNumbers = _Control.IsLineNumberEnabled;
                programEditor.AvalonEditor = textEditor;
                textEditor.Document = programEditor.Document;
                programEditor.PropertyChanged += new PropertyChangedEventHandler(_Control.editor_PropertyChanged);
                observableProgramEditor.Add(programEditor);
            }

            return observableProgramEditor;
        }

        #endregion

        /// <summary>
        /// Moves the caret to the clicked point; GetPositionFromPoint yields null when the point is
        /// not over text, and the caret then stays where it was.
        /// </summary>
        private static void TextEditorOnMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            TextEditor textEditor = _Sender as TextEditor;
            if (textEditor == null)
                return;
            TextViewPosition? caretPosition = textEditor.GetPositionFromPoint(_E.GetPosition(textEditor));
            if (caretPosition.HasValue)
                textEditor.TextArea.Caret.Position = caretPosition.Value;
        }

        /// <summary>
        /// Only Add and Remove change the dictionary; non-Program items are skipped on Add, and
        /// other actions such as Reset leave it untouched.
        /// </summary>
        private void OnProgramListChanged(object _Sender, NotifyCollectionChangedEventArgs _E)
        {
            if (_E.Action == NotifyCollectionChangedAction.Add)
                foreach (object programEditor in _E.NewItems)
                {
                    Program _Program = programEditor as Program;

                    if (_Program == null)
                        continue;

                    ProgramEditorDictionary.Add(_Program, CreateEditorFromProgram(_Program, this));
                }

            if (_E.Action == NotifyCollectionChangedAction.Remove)
                foreach (object programEditor in _E.OldItems)
                {
                    Program _Program = programEditor as Program;

                    ProgramEditorDictionary.Remove(_Program);
                }

            // Raised after every collection change, including actions that did not alter the
            // dictionary.
            AllProgramEditorListChangedHandler?.Invoke(this,
              new AllProgramEditorListChangedEventArgs(true));
        }

        #region Mouse Events

        /// <summary>
        /// Right-click moves the caret to the clicked point the same way as left-click, leaving it
        /// unchanged when the point is not over text.
        /// </summary>
        private static void TextEditorOnMouseRightButtonDown(object _Sender,
          MouseButtonEventArgs _MouseButtonEventArgs)
        {
            TextEditor textEditor = _Sender as TextEditor;
            if (textEditor == null)
                return;

            TextViewPosition? caretPosition =
              textEditor.GetPositionFromPoint(_MouseButtonEventArgs.GetPosition(textEditor));
            if (caretPosition.HasValue)
                textEditor.TextArea.Caret.Position = caretPosition.Value;
        }

        #endregion

        /// <summary>
        ///     ProgramEditor properties changed (Like Program/StockManagerProgram/ShowLineNumbers)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void editor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Dispatches by property name: Program refreshes that editor's channel line
            // visibility, ShowLineNumbers refreshes line numbers for the control,
            // StockManagerProgram triggers the stock-program update; other names are ignored.
            ProgramEditor programEditor = sender as ProgramEditor;
            if (programEditor != null)
            {
                if (string.Equals(e.PropertyName, ProgramEditor.PropertyProgram))
                {
                    SetChannelLineVisibility(programEditor);
                }
                else
                {
                    if (string.Equals(e.PropertyName, ProgramEditor.PropertyShowLineNumbers))
                    {
                        SetIsShowLineNumbers();
                    }
                    else
                    {
                        if (string.Equals(e.PropertyName, ProgramEditor.PropertyStockManagerProgram))
                        {
                            OnStockManagerProgramChanged();
                        }
                    }
                }
            }
        }
    }
}
