// How a program document saves its program as an ISO file
// (ProgramDocumentBase.SetMachine.cs SaveISOProgram: Workspace.MachineBackend.StoreListingFile(Workspace,
// EditorManager.Channels, _FileName)): the program of the channel editors, written by the part file's
// ISO writer.
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Writer;

namespace Obnotec.TISIS.Document
{
    /// <summary>Writes a document's programs to ISO files.</summary>
    public sealed class DocumentMachineBackend
    {
        /// <summary>
        /// Writes the program the channel editors show to the file, with the ISO writer of the document's
        /// part file (<see cref="DNCWriterFactory.GetWriterForFile"/>); nothing is written without a part file
        /// or a program.
        /// </summary>
        public void StoreListingFile(DocumentProgram _Workspace, IEnumerable<ProgramEditor> _Channels, string _FileName)
        {
            PartFile file = _Workspace != null ? _Workspace.PartFile : null;
            Program program = (_Channels ?? Enumerable.Empty<ProgramEditor>())
                .Select(editor => editor != null && editor.Program != null ? editor.Program.Program : null)
                .FirstOrDefault(p => p != null);
            if (file == null || program == null)
                return;
            DNCWriterFactory.GetWriterForFile(file).WriteToFile(file, program, _FileName);
        }
    }
}
