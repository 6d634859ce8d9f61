using System.IO;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// Writing a document to a removable drive, as the transfer step names it: the file's
    /// extension, saving pending edits, and writing a copy under another file name.
    /// </summary>
    public static class DocumentExportNames
    {
        extension(DocumentBase _Document)
        {
            /// <summary>The extension of the document's file (with the dot).</summary>
            public string FileExtension => Path.GetExtension(_Document.FileName);
        }

        extension(ProgramDocumentBase _Document)
        {
            /// <summary>Saves the pending edits, so the file on disk is current.</summary>
            public void ApplyAllModifications() => _Document.Save();
        }

        extension(PTODocument _Document)
        {
            public void ExportPTO(string _FileName) => _Document.SaveCopy(_FileName);
        }

        extension(ArticleCatalogDocument _Document)
        {
            public void ExportArticleCatalog(string _FileName) => _Document.SaveCopy(_FileName);
        }

        extension(SubProgramEditorDocument _Document)
        {
            public void SaveSubProgram(string _FileName)
            {
                using (FileStream lStream = new FileStream(_FileName, FileMode.Create, FileAccess.Write))
                {
                    _Document.SaveCopy(lStream);
                }
            }
        }
    }
}
