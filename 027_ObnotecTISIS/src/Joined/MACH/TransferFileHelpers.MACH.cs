// Writing the document of the transfer wizard to the file the user chose (TransferOnFileStep): the program
// (PTO), the catalogue and the sub-program documents written with their export joins (DocumentExportNames),
// and the extensions of the save dialog's filters (the catalogue is an xml file, ArticleCatalogDocument).
using System;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Controls.Transfer
{
    internal static class EditorHelper
    {
        internal static void SavePTODocumentToStandardISOFile(PTODocument _Document, string _FilePath)
        {
            _Document.ExportPTO(_FilePath);
        }

        internal static void SaveCatalogDocumentToISOFile(ArticleCatalogDocument _Document, string _FilePath)
        {
            _Document.ExportArticleCatalog(_FilePath);
        }

        /// <summary>Writes the sub-program; true when it is written.</summary>
        internal static bool SaveSubProgramEditorDocumentToISOFile(SubProgramEditorDocument _Document, string _FilePath)
        {
            _Document.SaveSubProgram(_FilePath);
            return true;
        }
    }

    internal static class ProgramFileHelper
    {
        /// <summary>The extension of the programs (without the dot).</summary>
        internal const string FILE_EXTENSION_PGMO = "pgmo";

        /// <summary>The extension of the catalogues (ArticleCatalogDocument saves xml files).</summary>
        internal const string FILE_EXTENSION_CATALOG = "xml";

        /// <summary>The extension of the ISO catalogues: not part of the source.</summary>
        internal static string FILE_EXTENSION_ISO_CATALOG
        {
            get { throw new NotSupportedException("The ISO catalogue extension is not available."); }
        }
    }
}

namespace Obnotec.TISIS.Controls.Transfer
{
    /// <summary>The commands written with a program: the default set (all).</summary>
    internal enum CommandFilter
    {
        Default,
    }

    internal static class Helper
    {
        /// <summary>
        /// Writes the program document to the file as the ISO program text (its SaveCopy, which writes the
        /// program's ISO text with every command and block comment it holds).
        /// </summary>
        internal static void SaveProgramDocumentToStandardISOFile(ProgramDocumentBase _Document, string _FilePath, CommandFilter _Filter, bool _IgnoreBlocComment)
        {
            if (_Document == null)
            {
                throw new ArgumentNullException(nameof(_Document));
            }
            _Document.SaveCopy(_FilePath);
        }
    }

    internal static class TransferDocumentNames
    {
        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The document is a plain ISO program (ProgramDocument).</summary>
            public bool IsISOProgram
            {
                get { return _Document is ProgramDocument; }
            }

            /// <summary>The program document to write (the document itself).</summary>
            public ProgramDocumentBase TISISDocument
            {
                get { return _Document; }
            }
        }
    }
}
