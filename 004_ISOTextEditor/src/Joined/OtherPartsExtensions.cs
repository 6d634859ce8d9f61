using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.CommandManager;
using CommandManager = Obnotec.TISIS.CommandManager.CommandManager;
using Block = Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block;

// Members this part calls on types of other parts (050 DNC library, 102 analyzer data,
// 097 command manager) and on the editor types of AvalonEdit that are its own helpers, not
// AvalonEdit's. Each is written from its callers here; most are the other part's member under the
// name this part uses (the declared member is told in the summary). Kept in this part, as only this
// part calls them; the owning part may take them in.
namespace ISOTextEditor
{
    /// <summary>Members of the DNC library's part data (050) under the names the editor uses.</summary>
    public static class PartDataExtensions
    {
        private static readonly ConditionalWeakTable<ProgramChannel, ChannelState> s_ChannelStates = new ConditionalWeakTable<ProgramChannel, ChannelState>();
        private static readonly ConditionalWeakTable<Operation, OperationState> s_OperationStates = new ConditionalWeakTable<Operation, OperationState>();

        private sealed class ChannelState
        {
            public Color? UIColor;
            public List<CodeLine> TrackingCodeLines;
            public List<CodeLine> OldSpindleOnLines;
            public List<CodeLine> OldCuttingLines;
        }

        private sealed class OperationState
        {
            public bool DisableRenumberRecursive;
        }

        private static readonly Regex s_OptionalStop = new Regex(@"\bM0?1\b", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        extension(ProgramChannel _Channel)
        {
            /// <summary>Channel number (the declared Path).</summary>
            public int Number => _Channel.Path;

            /// <summary>Channel number (the declared Path).</summary>
            public int ChannelNumber => _Channel.Path;

            /// <summary>Place of the channel's editor among the program's editors (the declared Channel).</summary>
            public int Index => _Channel.Channel;

            /// <summary>The channel is not shown (the declared NotUsedChannel).</summary>
            public bool ExcludeInUI => _Channel.NotUsedChannel;

            /// <summary>The channel is used (not the declared NotUsedChannel).</summary>
            public bool IsEnabled => !_Channel.NotUsedChannel;

            /// <summary>Text of the channel shown in the editor (the declared OriginalText).</summary>
            public string ProgramText => _Channel.OriginalText ?? string.Empty;

            /// <summary>Colour of the channel in the editor (null: none given).</summary>
            public Color? UIColor
            {
                get => s_ChannelStates.GetOrCreateValue(_Channel).UIColor;
                set => s_ChannelStates.GetOrCreateValue(_Channel).UIColor = value;
            }

            /// <summary>Lines of the synchronization (the declared GetSynchroLines/SetSynchroLines).</summary>
            public List<CodeLine> SyncCodeLines
            {
                get => _Channel.GetSynchroLines();
                set => _Channel.SetSynchroLines(value);
            }

            /// <summary>Lines followed across the channels, as last synchronized.</summary>
            public List<CodeLine> TrackingCodeLines
            {
                get => s_ChannelStates.GetOrCreateValue(_Channel).TrackingCodeLines;
                set => s_ChannelStates.GetOrCreateValue(_Channel).TrackingCodeLines = value;
            }

            /// <summary>Lines switching a spindle on, as the program was loaded.</summary>
            public List<CodeLine> OldSpindleOnLines
            {
                get => s_ChannelStates.GetOrCreateValue(_Channel).OldSpindleOnLines;
                set => s_ChannelStates.GetOrCreateValue(_Channel).OldSpindleOnLines = value;
            }

            /// <summary>Cutting lines, as the program was loaded.</summary>
            public List<CodeLine> OldCuttingLines
            {
                get => s_ChannelStates.GetOrCreateValue(_Channel).OldCuttingLines;
                set => s_ChannelStates.GetOrCreateValue(_Channel).OldCuttingLines = value;
            }

            /// <summary>Opens an undo group of the channel (the command manager's BeginGroup).</summary>
            public void StartUndoGroup()
            {
                _Channel.CommandManager?.BeginGroup();
            }

            /// <summary>Closes the undo group of the channel (the command manager's EndGroup).</summary>
            public void EndUndoGroup()
            {
                _Channel.CommandManager?.EndGroup();
            }

            /// <summary>Searches the value backward in the editors, from each caret (from the end when
            /// _FromEnd); the first hit found is selected. True when there was a hit.</summary>
            public bool Find(string _Value, int _ChannelNumber, IList<ProgramEditor> _Editors, bool _MatchCase, bool _MatchWholeWord, bool _UseWildcards, bool _UseRegex, bool _FromEnd = false)
            {
                Regex lRegex = SearchRegex(_Value, _MatchCase, _MatchWholeWord, _UseWildcards, _UseRegex);
                foreach (ProgramEditor lEditor in _Editors.Where(e => e.TextEditor != null && e.Document != null))
                {
                    int lLimit = _FromEnd ? lEditor.Document.TextLength : lEditor.TextEditor.SelectionStart;
                    Match lHit = lRegex.Matches(lEditor.Document.Text).Cast<Match>().LastOrDefault(m => m.Index + m.Length <= lLimit && m.Length > 0);
                    if (lHit != null)
                    {
                        lEditor.TextEditor.Select(lHit.Index, lHit.Length);
                        lEditor.TextEditor.ScrollToLine(lEditor.Document.GetLineByOffset(lHit.Index).LineNumber);
                        return true;
                    }
                }
                return false;
            }

            /// <summary>Searches the value forward in the editors, from each caret (from the start when
            /// _FromStart); the first hit found is selected. True when there was a hit.</summary>
            public bool FindForward(string _Value, int _ChannelNumber, IList<ProgramEditor> _Editors, bool _MatchCase, bool _MatchWholeWord, bool _UseWildcards, bool _UseRegex, bool _FromStart = false)
            {
                Regex lRegex = SearchRegex(_Value, _MatchCase, _MatchWholeWord, _UseWildcards, _UseRegex);
                foreach (ProgramEditor lEditor in _Editors.Where(e => e.TextEditor != null && e.Document != null))
                {
                    int lStart = _FromStart ? 0 : lEditor.TextEditor.SelectionStart + lEditor.TextEditor.SelectionLength;
                    Match lHit = lRegex.Match(lEditor.Document.Text, Math.Min(lStart, lEditor.Document.TextLength));
                    if (lHit.Success && lHit.Length > 0)
                    {
                        lEditor.TextEditor.Select(lHit.Index, lHit.Length);
                        lEditor.TextEditor.ScrollToLine(lEditor.Document.GetLineByOffset(lHit.Index).LineNumber);
                        return true;
                    }
                }
                return false;
            }
        }

        private static Regex SearchRegex(string _Value, bool _MatchCase, bool _MatchWholeWord, bool _UseWildcards, bool _UseRegex)
        {
            string lPattern = _UseRegex ? _Value
                : _UseWildcards ? Regex.Escape(_Value).Replace(@"\*", ".*").Replace(@"\?", ".")
                : Regex.Escape(_Value);
            if (_MatchWholeWord)
                lPattern = @"\b" + lPattern + @"\b";
            return new Regex(lPattern, RegexOptions.CultureInvariant | (_MatchCase ? RegexOptions.None : RegexOptions.IgnoreCase));
        }

        extension(Program _Program)
        {
            /// <summary>The declared ProgramChannels.</summary>
            public IList<ProgramChannel> ProgramChannelCollection => _Program.ProgramChannels;

            /// <summary>The program has more than one channel.</summary>
            public bool IsMultiChannel => _Program.ProgramChannels != null && _Program.ProgramChannels.Count > 1;
        }

        extension(CodeLine _CodeLine)
        {
            /// <summary>The declared StartOffset.</summary>
            public int Offset { get => _CodeLine.StartOffset; set => _CodeLine.StartOffset = value; }

            /// <summary>EndOffset less StartOffset.</summary>
            public int Length { get => _CodeLine.EndOffset - _CodeLine.StartOffset; set => _CodeLine.EndOffset = _CodeLine.StartOffset + value; }

            /// <summary>The declared StartOffset.</summary>
            public int OffsetStart { get => _CodeLine.StartOffset; set => _CodeLine.StartOffset = value; }

            /// <summary>The declared EndOffset.</summary>
            public int OffsetEnd { get => _CodeLine.EndOffset; set => _CodeLine.EndOffset = value; }
        }

        extension(Operation _Operation)
        {
            /// <summary>The declared StartOffset.</summary>
            public int Offset => _Operation.StartOffset;

            /// <summary>The declared StartOffset.</summary>
            public int StartPos => _Operation.StartOffset;

            /// <summary>The declared StartOffset (operations are ordered by it).</summary>
            public int Position => _Operation.StartOffset;

            /// <summary>The declared StartOffset (an offset, though the callers name it a line).</summary>
            public int StartLine => _Operation.StartOffset;

            /// <summary>The declared EndOffset (an offset, though the callers name it a line).</summary>
            public int EndLine => _Operation.EndOffset;

            /// <summary>Length of the operation's text.</summary>
            public int OperationLength => _Operation.EndOffset - _Operation.StartOffset;

            /// <summary>The declared Duration.</summary>
            public double Time => _Operation.Duration;

            /// <summary>Text of the operation (the declared ISOCode).</summary>
            public string Summary => _Operation.ISOCode ?? string.Empty;

            /// <summary>The operation now starts at the offset (the declared StartOffset).</summary>
            public void SetBegin(int _Offset)
            {
                _Operation.StartOffset = _Offset;
            }

            /// <summary>The operation now ends at the offset (the declared EndOffset).</summary>
            public void SetEnd(int _Offset)
            {
                _Operation.EndOffset = _Offset;
            }

            /// <summary>The declared ISOCode.</summary>
            public string GetISOCode()
            {
                return _Operation.ISOCode;
            }

            /// <summary>The operation holds no tool's work but a variable setting.</summary>
            public bool IsVariable => _Operation.UsedTools == null || _Operation.UsedTools.Count == 0;

            /// <summary>The operation's code holds an optional stop (M01).</summary>
            public bool hasOptionStop()
            {
                return _Operation.ISOCode != null && s_OptionalStop.IsMatch(_Operation.ISOCode);
            }

            /// <summary>The operation is no longer renumbered.</summary>
            public bool DisableRenumberRecursive
            {
                get => s_OperationStates.GetOrCreateValue(_Operation).DisableRenumberRecursive;
                set => s_OperationStates.GetOrCreateValue(_Operation).DisableRenumberRecursive = value;
            }

            /// <summary>Forgets the results computed for the operation (times, errors).</summary>
            public void ClearCache(bool _Recursive)
            {
                _Operation.Duration = 0;
                _Operation.StartTime = 0;
                _Operation.IsInError = false;
            }
        }
    }

    /// <summary>Members of the analyzer data (102) under the names the editor uses.</summary>
    public static class AnalyzerDataExtensions
    {
        extension(Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.PostProcessorData _Data)
        {
            /// <summary>Line of the post-processed block (-1: no block).</summary>
            public int LineNumber => _Data.FunctionBlock?.Line ?? -1;

            /// <summary>Line of the post-processed block (0: no block).</summary>
            public int StartLineInProgram => _Data.FunctionBlock?.Line ?? 0;
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep _Step)
        {
            /// <summary>The declared Duration.</summary>
            public double TotalTime => _Step.Duration;

            /// <summary>The step runs machine actions (it is not only waiting).</summary>
            public bool IsMachining => _Step.MachineActions != null && _Step.MachineActions.Count > 0;
        }

        extension(ISOAnalyzerException _Exception)
        {
            /// <summary>The block of the error (the declared Block).</summary>
            public Block Line => _Exception.Block;

            /// <summary>The block of the error (the declared Block).</summary>
            public Block Position => _Exception.Block;

            /// <summary>The block of the error (the declared Block).</summary>
            public Block FileInfo => _Exception.Block;

            /// <summary>Line of the error's block (null: no block).</summary>
            public int? LineNumber => _Exception.Block?.Line;
        }

        extension(ISOAnalyzerException _Exception)
        {
            /// <summary>Where the error lies in the text: its token, or the key and value tokens of its code element (null: neither).</summary>
            public ExceptionLocation Location
                => _Exception.Token == null && _Exception.CodeElement == null ? null
                    : new ExceptionLocation(_Exception.Token ?? _Exception.CodeElement?.Key, _Exception.CodeElement?.Value ?? _Exception.Token);
        }

        extension(Block _Block)
        {
            /// <summary>The declared StartOffset.</summary>
            public int StartLine => _Block.StartOffset;

            /// <summary>The declared EndOffset.</summary>
            public int EndLine => _Block.EndOffset;

            /// <summary>The declared Line.</summary>
            public int BeginLineNumber => _Block.Line;

            /// <summary>The declared Line.</summary>
            public int StartLineInProgram => _Block.Line;

            /// <summary>The block itself, holding its line.</summary>
            public Block Info => _Block;
        }

        extension(ActionBlock _ActionBlock)
        {
            /// <summary>The declared MachineActions.</summary>
            public IList<MachineAction> Children => _ActionBlock.MachineActions;

            /// <summary>The declared MachineActions.</summary>
            public IList<MachineAction> Actions => _ActionBlock.MachineActions;
        }

        extension(MachineAction _Action)
        {
            /// <summary>The function that made the action (the declared Function; its Block holds the line).</summary>
            public IFunction Block => _Action.Function;

            /// <summary>The block of the function that made the action.</summary>
            public Block ISO => _Action.Function?.Block;
        }

        extension(Movement _Movement)
        {
            /// <summary>The movement runs beside others to save energy (the declared IsEnergyOptimized).</summary>
            public bool IsThisMovementParallel => _Movement.IsEnergyOptimized;

            /// <summary>The movement itself, as a machine action.</summary>
            public MachineAction MachineAction => _Movement;
        }

        extension(ParallelMachineActions _Actions)
        {
            /// <summary>The actions themselves, as one machine action.</summary>
            public MachineAction MachineAction => _Actions;
        }

        /// <summary>One of the actions run in parallel matches.</summary>
        public static bool Any(this ParallelMachineActions _Actions, Func<MachineAction, bool> _Predicate)
        {
            return _Actions.MachineActions != null && _Actions.MachineActions.Any(_Predicate);
        }
    }

    /// <summary>Where an analyzer error lies: its first and last tokens (either may be null).</summary>
    public class ExceptionLocation
    {
        public ExceptionLocation(Token _Start, Token _End)
        {
            Start = _Start;
            End = _End;
        }

        public Token Start { get; private set; }

        public Token End { get; private set; }
    }

    /// <summary>Members of the command manager (097) under the names the editor uses.</summary>
    public static class CommandManagerExtensions
    {
        extension(CommandManager)
        {
            /// <summary>The editor's changes are not recorded (the editor's SuspendCommandManager).</summary>
            public static bool Suspended(ProgramEditor _Editor)
            {
                return _Editor != null && _Editor.SuspendCommandManager;
            }

            /// <summary>Stops recording while an editor loads its program (the manager's Suspend).</summary>
            public static void RegisterEditor(CommandManager _CommandManager)
            {
                _CommandManager.Suspend();
            }

            /// <summary>Records again once the editor loaded its program (the manager's Resume).</summary>
            public static void UnregisterEditor(CommandManager _CommandManager)
            {
                _CommandManager.Resume();
            }
        }

        extension(CommandManager _CommandManager)
        {
            /// <summary>Stops recording while the returned helper lives.</summary>
            public IDisposable SuspendCurrentCommand()
            {
                return new TemporarySuspendHelper(_CommandManager);
            }

            /// <summary>Records the command as a step of its own.</summary>
            public void ForceNewUndoCommandBlock(CommandBase _Command)
            {
                _CommandManager.AddCommand(_Command);
            }
        }
    }

    /// <summary>The editor's own helpers on the text view, editor and document.</summary>
    public static class EditorViewExtensions
    {
        private static readonly ConditionalWeakTable<TextDocument, object> s_ReadOnlyDocuments = new ConditionalWeakTable<TextDocument, object>();

        extension(TextDocument _Document)
        {
            /// <summary>The document may not be edited.</summary>
            public bool IsReadOnly
            {
                get => s_ReadOnlyDocuments.TryGetValue(_Document, out _);
                set
                {
                    s_ReadOnlyDocuments.Remove(_Document);
                    if (value)
                        s_ReadOnlyDocuments.Add(_Document, null);
                }
            }
        }

        /// <summary>Square at the right end of a line of the view, where its icon or marker is drawn.</summary>
        private static Rect? LineMarkerRect(TextView _TextView, int _LineNumber)
        {
            VisualLine lLine = _TextView.GetVisualLine(_LineNumber);
            if (lLine == null)
                return null;
            double lSize = lLine.Height;
            return new Rect(_TextView.ActualWidth - lSize - 2, lLine.VisualTop - _TextView.VerticalOffset, lSize, lSize);
        }

        /// <summary>The point lies on the marker of the line (where a post-processed line shows its icon).</summary>
        public static bool MarkOrCutZone(this TextView _TextView, DocumentLine _Line, int _CaretOffset, Point _Point)
        {
            Rect? lRect = LineMarkerRect(_TextView, _Line.LineNumber);
            return lRect.HasValue && lRect.Value.Contains(_Point);
        }

        /// <summary>The click lies on the marker of the line, and the line is the current one (when one is counted).</summary>
        public static bool IsBreakpointHit(this TextView _TextView, int _LineNumber, int _CurrentLineCounter, Point _Point)
        {
            if (_CurrentLineCounter > 0 && _CurrentLineCounter != _LineNumber)
                return false;
            Rect? lRect = LineMarkerRect(_TextView, _LineNumber);
            return lRect.HasValue && lRect.Value.Contains(_Point);
        }

        /// <summary>A click on a marker closes the view's context menu and is handled there.</summary>
        public static void HideBreakpointMenu(this TextView _TextView, MouseButtonEventArgs _E, bool _IsBreakpointHit)
        {
            if (!_IsBreakpointHit)
                return;
            if (_TextView.ContextMenu != null)
                _TextView.ContextMenu.IsOpen = false;
            _E.Handled = true;
        }

        private static readonly ConditionalWeakTable<TextView, List<CollapsedLineSection>> s_CollapsedSections = new ConditionalWeakTable<TextView, List<CollapsedLineSection>>();

        extension(TextView _TextView)
        {
            /// <summary>Sections folded in the view (kept by the editors that fold them).</summary>
            public List<CollapsedLineSection> CollapsedSections => s_CollapsedSections.GetOrCreateValue(_TextView);

            /// <summary>Margins left of the view (those of the text area holding it; none when it has no text area).</summary>
            public IEnumerable<UIElement> Margins
            {
                get
                {
                    ICSharpCode.AvalonEdit.Editing.TextArea lArea = VisualTreeHelperEx.FindAncestorOrSelf<ICSharpCode.AvalonEdit.Editing.TextArea>(_TextView);
                    return lArea != null ? lArea.LeftMargins : Enumerable.Empty<UIElement>();
                }
            }
        }

        /// <summary>Scrolls to the line (1-based); 0 leaves the view.</summary>
        public static void BringLineIntoView(this TextEditor _TextEditor, int _Line)
        {
            if (_Line > 0)
                _TextEditor.ScrollToLine(_Line);
        }

        /// <summary>Redraws the background, where the line of the offset is highlighted.</summary>
        public static void SetHighlight(this TextEditor _TextEditor, int _Offset)
        {
            _TextEditor.TextArea.TextView.InvalidateLayer(KnownLayer.Background);
        }

        /// <summary>A brush of the colour.</summary>
        public static SolidColorBrush ToBrush(this Color _Color)
        {
            return new SolidColorBrush(_Color);
        }
    }

    /// <summary>The text renderer's line counter: the line being run (0: none).</summary>
    internal static class LineTextRenderer
    {
        public static class Formatter
        {
            public static int CurrentLineCounter { get; set; }
        }
    }
}
