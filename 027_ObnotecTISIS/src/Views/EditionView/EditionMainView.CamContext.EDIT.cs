// The context the CAM export/import of the edition view reads under
// the names MainEditionViewContext, CAMEditorPanel and EditionControl: the view's open program
// editors and the screen texts.
using System;
using System.Collections.ObjectModel;
using ISOTextEditor;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class EditionMainView
    {
        /// <summary>The context of this view: its ISO program editor's channel editors.</summary>
        private EditionViewContext MainEditionViewContext
        {
            get { return new EditionViewContext(programEditor); }
        }

        /// <summary>The panel of the view's CAM channel editors (the view's ISO program editor).</summary>
        private EditorPanel CAMEditorPanel
        {
            get { return new EditorPanel(programEditor); }
        }

        /// <summary>The control of the view's channel editors (the view's ISO program editor).</summary>
        private EditorPanel EditionControl
        {
            get { return new EditorPanel(programEditor); }
        }

        /// <summary>The panel of the view's channel editors (<see cref="EditionControl"/>).</summary>
        private EditorPanel EditorContainer
        {
            get { return EditionControl; }
        }

        /// <summary>The document the view edits (<see cref="Document"/>).</summary>
        private Obnotec.TISIS.Document.ProgramDocumentBase CurrentDocument
        {
            get { return Document; }
        }

        /// <summary>The channel editors of the view's ISO program editor (<see cref="EditionControl"/>).</summary>
        private EditorPanel M_ISOProgramEditor
        {
            get { return EditionControl; }
        }

        private sealed class EditorPanel : System.Collections.Generic.IEnumerable<ProgramEditor>
        {
            private readonly ISOProgramEditor editor;

            public EditorPanel(ISOProgramEditor _Editor)
            {
                editor = _Editor;
            }

            /// <summary>The channel editors of the panel.</summary>
            public ObservableCollection<ProgramEditor> Editors
            {
                get { return editor.ProgramEditors; }
            }

            /// <summary>The channel editors of the panel (<see cref="Editors"/>).</summary>
            public ObservableCollection<ProgramEditor> Items
            {
                get { return editor.ProgramEditors; }
            }

            /// <summary>The channel editors the panel shows (<see cref="Editors"/>).</summary>
            public System.Collections.IEnumerable ItemsSource
            {
                get { return editor.ProgramEditors; }
            }

            public System.Collections.Generic.IEnumerator<ProgramEditor> GetEnumerator()
            {
                return editor.ProgramEditors.GetEnumerator();
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
            {
                return GetEnumerator();
            }
        }

        private sealed class EditionViewContext
        {
            private readonly ISOProgramEditor editor;

            public EditionViewContext(ISOProgramEditor _Editor)
            {
                editor = _Editor;
            }

            /// <summary>The channel editors open in the view.</summary>
            public ObservableCollection<ProgramEditor> ProgramEditors
            {
                get { return editor.ProgramEditors; }
            }

            /// <summary>The screen texts by number (hidden text table: not available in this build).</summary>
            public ScreenTextTable ScreenText
            {
                get { return new ScreenTextTable(); }
            }
        }

        private sealed class ScreenTextTable
        {
            public string this[int _Id]
            {
                get { throw new NotSupportedException(); }
            }
        }
    }
}
