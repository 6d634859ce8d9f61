// The recent-files tile (MRUFilesTile): a picked file opens as a program of the tile's document context
// (OpenProgram); a file no longer on disk is dropped from the stored recent files; "Delete MRU" clears the
// stored recent files and the main window's list is read again. The document's main window is its main view
// model. The tile's texts come from the localization provider (not in the sources: the reader throws).
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.MRU
{
    public static partial class MRUManager
    {
        /// <summary>
        /// Opens a recent file that is no longer on disk: it is dropped from the stored recent files; gives
        /// back whether the file could be opened (never, since it is missing).
        /// </summary>
        public static bool OpenMRUFile(System.Windows.Application _Application, MRUFile _File)
        {
            MRUStore _Store = LoadMRUStore();
            foreach (MRUFile _Stored in _Store.Files.Where(_F => string.Equals(_F.File, _File.File, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                _Store.Files.Remove(_Stored);
            }
            SaveMRUStore(_Store);
            return false;
        }

        /// <summary>Removes every recent file record from the stored recent files (the files stay).</summary>
        public static void DeleteAllMRUFilesFromXmlForApp(System.Windows.Application _Application)
        {
            MRUStore _Store = LoadMRUStore();
            _Store.Files.Clear();
            SaveMRUStore(_Store);
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainWindow
    {
        /// <summary>Reads the stored recent files again into the main view model.</summary>
        public static void AddMRUDataToMainWindow(MainViewModel _MainViewModel)
        {
            _MainViewModel.MRUStore = MRU.MRUManager.LoadMRUStore();
        }
    }

    public partial class MainViewModel
    {
        /// <summary>Opens a program file from a document's context (OpenProgram).</summary>
        public DocumentBase OpenDocument(ProgramDocumentBase _Context, string _FileName, bool _AddToMRU, bool _NormalizeAfterOpening, bool _CreateView, bool _FillPartVariable)
        {
            return OpenProgram(_FileName, _AddToMRU, _NormalizeAfterOpening, _CreateView, _FillPartVariable);
        }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>The document's main window (an extension, so that the MainWindow type stays visible inside the documents).</summary>
    public static class ProgramDocumentBaseMainWindowExtensions
    {
        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The main view model the document is shown in (MainViewModel).</summary>
            public MainViewModel MainWindow
            {
                get { return _Document.MainViewModel; }
            }
        }
    }
}

namespace Obnotec.TISIS.Shared.Localization
{
    /// <summary>The texts of the current language (not in the sources: the reader throws).</summary>
    internal static class LocalizationProvider
    {
        public static LanguageFile CurrentLanguageFile
        {
            get { throw new NotSupportedException("The localization provider's texts are not available."); }
        }
    }

    internal sealed class LanguageFile
    {
        public Dictionary<string, string> LocalizationDictionary { get; } = new Dictionary<string, string>();
    }
}
