// The editor tab control of a program document as its operation and synchronization
// commands reach it (ProgramDocumentBase.Synchronization.cs: TabCtrl, m_EditorTabCtrl, EditorTabCtrl): the channel
// editors available for editing, the active program view models, the focused document, adding and
// removing synchronizations, the active editor and the undo bracket over all editors.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using ISOTextEditor;
using ISOTextEditor.Synchronizer.MultiChannel;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    /// <summary>Kinds of editors shown in a document's tabs.</summary>
    public enum EnumAdvancedEditorType
    {
        ProgramEditor = 0
    }

    /// <summary>A synchronization of a channel with the number of the line it starts on.</summary>
    public class GlobalSynchronization
    {
        public GlobalSynchronization(SynchronizationBase _Synchronization, int _FirstLine)
        {
            Synchronization = _Synchronization;
            FirstLine = _FirstLine;
        }

        public SynchronizationBase Synchronization { get; private set; }

        /// <summary>The number of the line the synchronization starts on.</summary>
        public int FirstLine { get; private set; }
    }

    /// <summary>The undo bracket of one channel editor (its text's undo stack).</summary>
    public sealed class CodeEditorBase
    {
        private readonly ProgramEditor m_Editor;

        public CodeEditorBase(ProgramEditor _Editor)
        {
            m_Editor = _Editor;
        }

        public static implicit operator CodeEditorBase(ProgramEditor _Editor)
        {
            return _Editor == null ? null : new CodeEditorBase(_Editor);
        }

        public void StartUndoGroup()
        {
            if (m_Editor.TextEditor != null && m_Editor.TextEditor.Document != null)
                m_Editor.TextEditor.Document.UndoStack.StartUndoGroup();
        }

        public void CloseUndoGroup()
        {
            if (m_Editor.TextEditor != null && m_Editor.TextEditor.Document != null)
                m_Editor.TextEditor.Document.UndoStack.EndUndoGroup();
        }
    }

    /// <summary>The editor tabs of a program document.</summary>
    public class DocumentEditorTabControl
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentEditorTabControl(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The channel editors available for editing.</summary>
        public ObservableCollection<ProgramEditor> ProgramsEditAvailables
        {
            get { return m_Document.ProgramEditors ?? new ObservableCollection<ProgramEditor>(); }
        }

        /// <summary>The program view models shown in the tabs.</summary>
        public IEnumerable<ProgramViewModel> ProgramsActiveVM
        {
            get { return m_Document.ProgramViewModels ?? Enumerable.Empty<ProgramViewModel>(); }
        }

        /// <summary>The selected tab.</summary>
        public object SelectedItem { get; set; }

        /// <summary>The editor that has the focus (the document's selected editor).</summary>
        public ProgramEditor CurrentlyActiveEditor
        {
            get { return m_Document.SelectedProgramEditor; }
        }

        /// <summary>The document whose advanced editor has the focus (this tab control's document).</summary>
        public object GetFocusedAdvancedEditor()
        {
            return m_Document;
        }

        /// <summary>The channel editor shown by the element (null when none is).</summary>
        public ProgramEditor GetEditor(UIElement _Content)
        {
            if (_Content == null)
                return null;
            return ProgramsEditAvailables.FirstOrDefault(e => ReferenceEquals(e.TextEditor, _Content) || ReferenceEquals(e.IsoProgramEditor, _Content));
        }

        /// <summary>Removes the synchronization from every channel editor.</summary>
        public void RemoveSynchronization(SynchronizationBase _Synchronization)
        {
            foreach (ProgramEditor editor in ProgramsEditAvailables)
            {
                if (editor.Synchronizations != null)
                    editor.Synchronizations.Remove(_Synchronization);
            }
        }

        /// <summary>Inserts the synchronization label as a line of its own at the offset of the editor's text.</summary>
        public void AddSynchronization(ProgramEditor _Editor, int _Offset, string _Label)
        {
            if (_Editor == null || _Editor.TextEditor == null || _Editor.TextEditor.Document == null)
                return;
            var document = _Editor.TextEditor.Document;
            int offset = Math.Min(Math.Max(_Offset, 0), document.TextLength);
            document.Insert(offset, _Label + Environment.NewLine);
        }

        /// <summary>Opens one undo step over the document's changes.</summary>
        public void StartUndoGroup()
        {
            if (m_Document.CommandManager != null)
                m_Document.CommandManager.BeginTransaction();
        }

        /// <summary>Closes the undo step opened by <see cref="StartUndoGroup"/>.</summary>
        public void CloseUndoGroup()
        {
            if (m_Document.CommandManager != null)
                m_Document.CommandManager.EndTransaction();
        }
    }

    public static class DocumentEditorTabControlExtensions
    {
        extension(ProgramEditor _Editor)
        {
            /// <summary>The kind of the editor (a program editor).</summary>
            public EnumAdvancedEditorType EditorType => EnumAdvancedEditorType.ProgramEditor;

            /// <summary>Clears the selection of the editor's text.</summary>
            public void ClearSelection()
            {
                if (_Editor.TextEditor != null && _Editor.TextEditor.TextArea != null)
                    _Editor.TextEditor.TextArea.ClearSelection();
            }
        }

        extension(ProgramEditor.ChannelSynchronizations _Synchronizations)
        {
            /// <summary>The channel's synchronizations with the number of their first line.</summary>
            public IEnumerable<GlobalSynchronization> GetGlobalSynchronizations()
            {
                return _Synchronizations.m_SynchronizationCodeList
                    .Where(s => s != null && s.FirstLine != null)
                    .Select(s => new GlobalSynchronization(s, s.FirstLine.LineNumber))
                    .ToList();
            }
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private DocumentEditorTabControl m_TabCtrl;

        /// <summary>The editor tabs of the document.</summary>
        public DocumentEditorTabControl TabCtrl
        {
            get { return m_TabCtrl ?? (m_TabCtrl = new DocumentEditorTabControl(this)); }
        }

        /// <summary>The editor tabs of the document (<see cref="TabCtrl"/>).</summary>
        protected DocumentEditorTabControl EditorTabCtrl
        {
            get { return TabCtrl; }
        }

        /// <summary>The editor tabs of the document (<see cref="TabCtrl"/>).</summary>
        protected DocumentEditorTabControl m_EditorTabCtrl
        {
            get { return TabCtrl; }
        }
    }
}
