// The edition view's redo shortcut reads the command history of the view's program editor
// and redoes through the document.
using System.Linq;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.EditionView
{
    internal static class EditionHistoryExtensions
    {
        extension(global::ISOTextEditor.ISOProgramEditor _Editor)
        {
            /// <summary>The command history of the editor's program (empty when it holds none).</summary>
            public Obnotec.TISIS.CommandManager.CommandManager CommandManager
            {
                get { return _Editor.OwnerTabs?.ProgramEditors.FirstOrDefault()?.ProgramData?.CommandManager ?? new Obnotec.TISIS.CommandManager.CommandManager(); }
            }

            /// <summary>Redoes the last undone command of the document (<see cref="DocumentBase.Redo"/>).</summary>
            public void Redo(ProgramDocumentBase _Document)
            {
                _Document?.Redo();
            }
        }
    }
}
