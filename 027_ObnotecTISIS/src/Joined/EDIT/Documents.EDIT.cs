// Names the document, raw-ISO, catalog and zone views call on their documents,
// joined to the members that hold them.
using Obnotec.DNCLib.ZoneCatalogObject.Data;
using System.Linq;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.Document
{
    public abstract partial class DocumentBase
    {
        /// <summary>Saves the document to its file (<see cref="Save"/>); false when it was not saved.</summary>
        public bool SaveDocument()
        {
            return Save();
        }
    }

    public partial class RawISOEditorDocument
    {
        /// <summary>The document's command history (<see cref="CommandManager"/>).</summary>
        public Obnotec.TISIS.CommandManager.CommandManager CommandsManager => CommandManager;

        /// <summary>The file the document was opened from or saved to (<see cref="DocumentBase.FileName"/>).</summary>
        public string FilePath => FileName;

        /// <summary>Saves the document (<see cref="Save"/>); false when it was not saved.</summary>
        public bool SaveCurrentDocument()
        {
            return Save();
        }

        /// <summary>Prints the document (<see cref="ShowPrintDialog"/>).</summary>
        public void Print()
        {
            ShowPrintDialog();
        }

        /// <summary>The edit history the file tab undoes, redoes and checks for changes (<see cref="CommandManager"/>).</summary>
        public Obnotec.TISIS.CommandManager.CommandManager ISOEditor => CommandManager;

        /// <summary>Saves the document to a file the user picks (<see cref="DocumentBase.SaveAs"/>).</summary>
        public bool SaveFileAs()
        {
            return SaveAs();
        }

        /// <summary>The ISO text the document holds (<see cref="IsoCode"/>; setting it is recorded for undo).</summary>
        public string CommandText
        {
            get => IsoCode;
            set => IsoCode = value;
        }
    }

    public partial class SubProgramEditorDocument
    {
        /// <summary>The label of the document's tab: its file (<see cref="DocumentBase.FileName"/>).</summary>
        public string Label => FileName;

        /// <summary>The edit history the file tab undoes, redoes and checks for changes (<see cref="CommandManager"/>).</summary>
        public Obnotec.TISIS.CommandManager.CommandManager Analyzer => CommandManager;

        /// <summary>Saves the sub-program to its file (<see cref="DocumentBase.Save"/>); false when it was not saved.</summary>
        public bool SaveFile()
        {
            return Save();
        }

        /// <summary>Saves the sub-program (the caller has asked the user); false when it was not saved (<see cref="DocumentBase.Save"/>).</summary>
        public bool AskSave()
        {
            return Save();
        }

        /// <summary>True when the sub-program has unsaved changes (<see cref="IsModified"/>).</summary>
        public bool IsContentChanged()
        {
            return IsModified;
        }

        /// <summary>Sends the sub-program to a machine (<see cref="ShowTransferDialog"/>).</summary>
        public void TransferFile()
        {
            ShowTransferDialog();
        }

        /// <summary>Prints the sub-program (<see cref="ShowPrintDialog"/>).</summary>
        public void Print()
        {
            ShowPrintDialog();
        }
    }

    public partial class ArticleCatalogDocument
    {
        /// <summary>The command history of the edited catalog (<see cref="ArticleCatalog"/>).</summary>
        public Obnotec.TISIS.CommandManager.CommandManager CommandManager => ArticleCatalog?.CommandManager;
    }

    public partial class ZoneCatalogDocument
    {
        /// <summary>The edited, change-tracked zone catalog (<see cref="ZoneCatalog"/>).</summary>
        public ZoneCatalog Modifiable => ZoneCatalog;

        /// <summary>The undo/redo history of the edited zone catalog.</summary>
        public Obnotec.TISIS.CommandManager.CommandManager HistoryManager => ZoneCatalog?.CommandManager;
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class RawISOEditorDocument
    {
        private bool m_RawReplaceMode;

        /// <summary>Reads the ISO file, by default without adding it to the recent files (<see cref="Open"/>).</summary>
        public bool Load(string _FileName, Obnotec.DNCLib.EnumMachineType _MachineType, bool _AddToMRU = false)
        {
            return Open(_FileName, _MachineType, _AddToMRU);
        }

        /// <summary>The ISO text of the document (<see cref="IsoCode"/>).</summary>
        public string ISO => IsoCode;

        /// <summary>Compares the document with its file (<see cref="CompareFile"/>).</summary>
        public void Compare()
        {
            CompareFile();
        }

        /// <summary>The document's command history (<see cref="CommandManager"/>).</summary>
        public Obnotec.TISIS.CommandManager.CommandManager UndoRedoManager => CommandManager;

        /// <summary>True while the document's whole text is replaced; the editor view then reloads the text.</summary>
        public bool RawReplaceMode
        {
            get { return m_RawReplaceMode; }
            set
            {
                m_RawReplaceMode = value;
                OnPropertyChanged(nameof(RawReplaceMode));
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class SubProgramEditorDocument
    {
        private Obnotec.TISIS.Controls.SubProgramManagement.SubProgramManager m_SubProgramManager;

        /// <summary>The manager of the sub-program folder the document's sub-programs are read from.</summary>
        public Obnotec.TISIS.Controls.SubProgramManagement.SubProgramManager SubProgramManager
        {
            get { return m_SubProgramManager; }
            set { m_SubProgramManager = value; }
        }

        /// <summary>
        /// Reads the sub-program with the number from the manager's folder (<see cref="Open"/>); a
        /// number with no file in the folder gives a new, empty sub-program with that number.
        /// </summary>
        public bool OpenInTISIS(int _Number, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening)
        {
            var lSubProgram = m_SubProgramManager?.SubPrograms.FirstOrDefault(_SubProgram => _SubProgram.Number == _Number);
            if (lSubProgram != null)
                return Open(lSubProgram.FileName, _MachineType, _AddToMRU, _NormalizeAfterOpening);
            Number = _Number;
            IsoCode = string.Empty;
            return true;
        }

        /// <summary>As <see cref="OpenInTISIS(int, EnumMachineType, bool, bool)"/>; an empty number is the manager's proposed one.</summary>
        public bool OpenInTISIS(string _Number, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening)
        {
            string lNumber = string.IsNullOrEmpty(_Number) ? m_SubProgramManager?.DefaultName : _Number;
            return OpenInTISIS(int.Parse(lNumber), _MachineType, _AddToMRU, _NormalizeAfterOpening);
        }

        /// <summary>Compares the sub-program with its file (<see cref="CompareFile"/>).</summary>
        public void SelectCompare()
        {
            CompareFile();
        }

        /// <summary>Asks for an existing sub-program and opens it (<see cref="MainViewModel.OpenExistingSubProgram"/>); false without a main view model.</summary>
        public bool OpenDocument()
        {
            if (MainViewModel == null)
                return false;
            MainViewModel.OpenExistingSubProgram();
            return true;
        }

        /// <summary>Creates a new sub-program (<see cref="MainViewModel.CreateNewSubProgram"/>); returns its file name, or null.</summary>
        public string CreateDocument()
        {
            return MainViewModel?.CreateNewSubProgram();
        }
    }
}
