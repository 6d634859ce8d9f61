using System.Runtime.CompilerServices;
using System.Windows;
using ICSharpCode.AvalonEdit.Editing;
using ISOTextEditor;
using TISIS.Generator.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    /// <summary>
    /// The edit history behind a program editor's text area: the command manager of the channel the
    /// editor shows. The editor is registered when the dialog first reads its history
    /// (<see cref="ProgramEditorHistory"/>), so the undo/redo buttons reach the same manager.
    /// </summary>
    internal static class EditorTextAreaHistory
    {
        private static readonly ConditionalWeakTable<TextArea, ProgramEditor> s_Editors = new ConditionalWeakTable<TextArea, ProgramEditor>();

        internal static void Register(ProgramEditor _Editor)
        {
            if (_Editor?.TextEditor?.TextArea != null)
            {
                s_Editors.AddOrUpdate(_Editor.TextEditor.TextArea, _Editor);
            }
        }

        internal static Obnotec.TISIS.CommandManager.CommandManager Get(TextArea _TextArea)
        {
            return s_Editors.TryGetValue(_TextArea, out ProgramEditor editor) ? editor.Program?.CommandManager : null;
        }
    }

    internal static class EditOperationUndoNames
    {
        extension(TextArea _TextArea)
        {
            /// <summary>The command manager of the channel edited in this text area.</summary>
            public Obnotec.TISIS.CommandManager.CommandManager CommandManager => EditorTextAreaHistory.Get(_TextArea);
        }

        extension(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            /// <summary>The number of commands done so far (<see cref="Obnotec.TISIS.CommandManager.CommandManager.NoOfUndos"/>, as the dialog's baseline).</summary>
            public int CurrentCommandCount => _CommandManager.NoOfUndos;
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.MachineAction _Action)
        {
            /// <summary>The program line of the block the action comes from (0: no block), as the steps' line numbers count.</summary>
            public int LineNumber => _Action.Function?.Block == null ? 0 : _Action.Function.Block.Line;

            /// <summary>The action's time in seconds (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.MachineAction.Duration"/>).</summary>
            public double ActionDuration => _Action.Duration;
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function)
        {
            /// <summary>The text segment of the function's block (its start offset and length in the program text).</summary>
            public ICSharpCode.AvalonEdit.Document.SimpleSegment Segment => new ICSharpCode.AvalonEdit.Document.SimpleSegment(_Function.Block.StartOffset, _Function.Block.Length);
        }

        extension(AxisPosition _Position)
        {
            /// <summary>The position's time counted from the start of the program (<see cref="PositionBase.Time"/>), the key the export groups the axes by.</summary>
            public double AbsolutePosition => _Position.Time;
        }
    }

    public partial class EditOperationDialog
    {
        private static bool CanExecuteUndo(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            return _CommandManager != null && _CommandManager.IsUndoEnable;
        }

        private static bool CanExecuteRedo(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            return _CommandManager != null && _CommandManager.IsRedoEnable;
        }

        private static void UndoCommand(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            _CommandManager.Undo();
        }

        private static void RedoCommand(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            _CommandManager.Redo();
        }

        /// <summary>The undo/redo click is done: the routed click goes no further.</summary>
        private static void ButtonOnClick(EditOperationDialog _Dialog, object _Sender, RoutedEventArgs _E)
        {
            _E.Handled = true;
        }
    }
}
