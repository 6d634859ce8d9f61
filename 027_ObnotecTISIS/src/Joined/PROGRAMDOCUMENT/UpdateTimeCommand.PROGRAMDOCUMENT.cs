// The "Update Line Time" step the program document pushes on each editor's history
// after a multi-channel action (ProgramDocumentBase.Synchronization.cs DoMultiChannelActionWithCommandManager): the
// editor's text and selection before and after, and the editor's history (its channel's command
// manager) under the names the document uses.
using System.Collections.Generic;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Document
{
    /// <summary>The selection and caret of a text editor at one moment.</summary>
    public sealed class SelectionAndCaretState
    {
        public SelectionAndCaretState(int _SelectionStart, int _SelectionLength, int _CaretOffset)
        {
            SelectionStart = _SelectionStart;
            SelectionLength = _SelectionLength;
            CaretOffset = _CaretOffset;
        }

        public int SelectionStart { get; private set; }

        public int SelectionLength { get; private set; }

        public int CaretOffset { get; private set; }

        /// <summary>The selection and caret of the editor (null without an editor).</summary>
        public static SelectionAndCaretState Capture(TextEditor _Editor)
        {
            if (_Editor == null)
                return null;
            return new SelectionAndCaretState(_Editor.SelectionStart, _Editor.SelectionLength, _Editor.CaretOffset);
        }

        /// <summary>Puts the selection and caret back on the editor, within its text.</summary>
        public void Apply(TextEditor _Editor)
        {
            if (_Editor == null || _Editor.Document == null)
                return;
            int length = _Editor.Document.TextLength;
            int start = System.Math.Min(SelectionStart, length);
            _Editor.Select(start, System.Math.Min(SelectionLength, length - start));
            _Editor.CaretOffset = System.Math.Min(CaretOffset, length);
        }
    }

    /// <summary>The text of an editor with its selection and caret, and the parameters kept with them.</summary>
    public sealed class TextZoneStateWrapper
    {
        public TextZoneStateWrapper(TextDocument _Text, SelectionAndCaretState _SelectionAndCaret, List<int> _AdditionalParameters)
        {
            Text = _Text != null ? _Text.Text : null;
            SelectionAndCaret = _SelectionAndCaret;
            AdditionalParameters = _AdditionalParameters;
        }

        public string Text { get; private set; }

        public SelectionAndCaretState SelectionAndCaret { get; private set; }

        public List<int> AdditionalParameters { get; private set; }

        /// <summary>Gives the editor this text (when it differs) and this selection and caret.</summary>
        public void Apply(ProgramEditor _Editor)
        {
            if (Text != null && _Editor.Text != null && _Editor.Text.Text != Text)
                _Editor.Text.Text = Text;
            if (SelectionAndCaret != null)
                SelectionAndCaret.Apply(_Editor.Editor);
        }
    }

    /// <summary>
    /// An undoable step of an editor that asks the document to work its line times out again: undo puts
    /// the state before back, redo the state after, and both analyse the document's ISO code again.
    /// </summary>
    public class UpdateTimeCommand : CommandBase
    {
        private readonly ProgramDocumentBase m_Document;
        private readonly ProgramEditor m_Editor;
        private readonly TextZoneStateWrapper m_Before;
        private readonly TextZoneStateWrapper m_After;

        public UpdateTimeCommand(ProgramDocumentBase _Document, ProgramEditor _Editor, TextZoneStateWrapper _Before, TextZoneStateWrapper _After, string _Name)
        {
            m_Document = _Document;
            m_Editor = _Editor;
            m_Before = _Before;
            m_After = _After;
            Name = _Name;
            AddRelatedSource(_Editor);
        }

        /// <summary>The name of the step shown in the history.</summary>
        public string Name { get; private set; }

        public override bool IsUndoable
        {
            get { return true; }
        }

        public override void Undo()
        {
            m_Before.Apply(m_Editor);
            m_Document.RequestAnalyseISOCode();
        }

        public override void Redo()
        {
            m_After.Apply(m_Editor);
            m_Document.RequestAnalyseISOCode();
        }
    }

    public static class ProgramEditorHistoryExtensions
    {
        extension(ProgramEditor _Editor)
        {
            /// <summary>The editor's history: the command manager of its program channel.</summary>
            public Obnotec.TISIS.CommandManager.CommandManager _CommandManager
            {
                get { return _Editor.ProgramChannel != null ? _Editor.ProgramChannel.CommandManager : null; }
            }

            /// <summary>The editor's selection and caret now.</summary>
            public SelectionAndCaretState SelectionAndCaretWrapper
            {
                get { return SelectionAndCaretState.Capture(_Editor.Editor); }
            }
        }

        extension(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            /// <summary>Records the step on the history (<see cref="Obnotec.TISIS.CommandManager.CommandManager.ExecuteCommand"/>).</summary>
            public void Push(CommandBase _Command)
            {
                _CommandManager.ExecuteCommand(_Command);
            }

            /// <summary>Tells the listeners to read the history again (<see cref="Obnotec.TISIS.CommandManager.CommandManager.Refresh"/>).</summary>
            public void RaiseHistoryChanged()
            {
                _CommandManager.Refresh();
            }
        }
    }
}
