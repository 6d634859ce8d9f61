using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// Names under which the document's callers (analyzers, tool manager, template manager, PTO/CAM
    /// documents) read the document's part file and program view models.
    /// </summary>
    public abstract partial class ProgramDocumentBase
    {
        private ProgramViewModel m_MainProgramViewModel;

        /// <summary>
        /// Store of <see cref="File"/>: the part file each document keeps in <see cref="FileInternal"/>
        /// (set there when the document opens), so both names read the same file.
        /// </summary>
        private PartFile _File
        {
            get { return FileInternal; }
            set { FileInternal = value; }
        }

        /// <summary>The undo/redo command manager of the document's part file.</summary>
        public Obnotec.TISIS.CommandManager.CommandManager CommandManager
        {
            get { return File?.CommandManager; }
        }

        /// <summary>Raises <see cref="DocumentBase.PropertyChanged"/> for <paramref name="_PropertyName"/>.</summary>
        protected void RaisePropertyChanged(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }

        /// <summary>The part file of the document (<see cref="File"/>).</summary>
        public PartFile PartFile
        {
            get { return File; }
        }

        /// <summary>The part the document edits: its part file (<see cref="File"/>).</summary>
        public PartFile Part
        {
            get { return File; }
        }

        /// <summary>The part the document edits: its part file (<see cref="File"/>).</summary>
        public PartFile CurrentPart
        {
            get { return File; }
        }

        /// <summary>The file name of the PTO document (<see cref="DocumentBase.FileName"/>).</summary>
        public string PTOFileName
        {
            get { return FileName; }
        }

        /// <summary>The main view model the document belongs to (<see cref="DocumentBase.MainViewModel"/>).</summary>
        public MainViewModel GetMainViewModel()
        {
            return MainViewModel;
        }

        /// <summary>The program view models of the document (<see cref="ProgramViewModels"/>).</summary>
        public ObservableCollection<ProgramViewModel> ProgramCollection
        {
            get { return ProgramViewModels; }
        }

        /// <summary>The program view model shown in the document frame (<see cref="SelectedProgramViewModel"/>).</summary>
        public ProgramViewModel Frame
        {
            get { return SelectedProgramViewModel; }
        }

        /// <summary>The channel editors of the selected program (<see cref="ProgramViewModel.ProgramEditors"/>).</summary>
        public ObservableCollection<ISOTextEditor.ProgramEditor> ProgramEditors
        {
            get { return SelectedProgramViewModel?.ProgramEditors; }
        }

        /// <summary>
        /// The view model of the document's main program: the one set by the document (CAM project),
        /// else the first program view model.
        /// </summary>
        public ProgramViewModel MainProgramViewModel
        {
            get { return m_MainProgramViewModel ?? ProgramViewModels?.FirstOrDefault(); }
            set { m_MainProgramViewModel = value; }
        }
    }
}
