using System.Linq;

using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Controls.SuccessionEditor;
using Obnotec.TISIS.Document;
using ProgramSuccessionLinks = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks;

namespace Obnotec.TISIS.Views.SuccessionView
{
    /// <summary>
    /// The succession ribbon's actions on the succession editor of the main view model
    /// (<see cref="MainViewModel.ESuccession"/>): new program, error check, and the steps that restore
    /// the saved succession (clear, load, add the document's programs, refresh).
    /// </summary>
    public static class SuccessionTools
    {
        /// <summary>Places a new program with default values on the succession graph.</summary>
        public static void CreateProgramOnDefault(SuccessionEditorViewModel _Succession)
        {
            if (_Succession == null)
                return;
            _Succession.Programs.Add(new Program());
            _Succession.Refresh();
        }

        /// <summary>Checks the succession of the main view model's current document for errors.</summary>
        public static void CheckError(MainViewModel _MainViewModel)
        {
            if (_MainViewModel?.GetCurrentDocumentTisisOrDefault() is PTODocument document)
            {
                document.ComputeSuccessionErrors(null);
            }
        }

        /// <summary>Removes every program and link from the succession editor.</summary>
        public static void Clear(SuccessionEditorViewModel _Succession)
        {
            if (_Succession == null)
                return;
            _Succession.Programs.Clear();
            _Succession.Succession = new ProgramSuccessionLinks();
        }

        /// <summary>Loads the links of <paramref name="_Links"/> into the succession editor.</summary>
        public static void Load(SuccessionEditorViewModel _Succession, ProgramSuccessionLinks _Links)
        {
            if (_Succession == null)
                return;
            ProgramSuccessionLinks links = new ProgramSuccessionLinks();
            if (_Links != null)
            {
                links.UUID = _Links.UUID;
                foreach (var link in _Links.SuccessionLinks)
                    links.SuccessionLinks.Add(link);
            }
            _Succession.Succession = links;
        }

        /// <summary>Places the programs of <paramref name="_Document"/> on the succession editor.</summary>
        public static void AddToMachine(SuccessionEditorViewModel _Succession, PTODocument _Document)
        {
            if (_Succession == null || _Document?.PartFile == null)
                return;
            foreach (Program program in _Document.PartFile.Programs.ToList())
            {
                if (!_Succession.Programs.Contains(program))
                    _Succession.Programs.Add(program);
            }
        }

        /// <summary>Shows the editor's programs and links again.</summary>
        public static void DisplayInformation(SuccessionEditorViewModel _Succession)
        {
            _Succession?.Refresh();
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    using System.ComponentModel;

    public partial class SuccessionEditorViewModel
    {
        /// <summary>Announces the programs and links again so the graph redraws them.</summary>
        public void Refresh()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Programs)));
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Succession)));
        }
    }
}

namespace Obnotec.TISIS
{
    using Obnotec.TISIS.Controls.SuccessionEditor;

    public partial class MainViewModel
    {
        private SuccessionEditorViewModel m_ESuccession;

        /// <summary>The succession editor the succession view works on.</summary>
        public SuccessionEditorViewModel ESuccession
        {
            get { return m_ESuccession ?? (m_ESuccession = new SuccessionEditorViewModel()); }
            set
            {
                m_ESuccession = value;
                OnPropertyChanged(nameof(ESuccession));
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows.Threading;
    using Obnotec.TISIS.ProgramingError;

    // The succession view's names on the PTO document.
    public partial class PTODocument
    {
        /// <summary>The succession links of the document's part file.</summary>
        public ProgramSuccessionLinks Succession => PartFile?.Succession;

        /// <summary>The succession as saved in the document's file (null when the file does not exist).</summary>
        public ProgramSuccessionLinks SavedSuccession
        {
            get
            {
                if (string.IsNullOrEmpty(FileName) || !System.IO.File.Exists(FileName))
                    return null;
                return PartFile.LoadFromFile(null, FileName)?.Succession;
            }
        }

        /// <summary>Reads the document again from its file.</summary>
        public bool LoadDocument()
        {
            return Open(FileName, default, false, false);
        }

        /// <summary>The errors of the last succession analysis (<see cref="SuccessionErrors"/>).</summary>
        public List<ProgramingErrorBase> Errors => SuccessionErrors;

        /// <summary>Analyzes the succession (<see cref="AnalyzeSuccession"/>).</summary>
        public List<ProgramingErrorBase> ComputeSuccessionErrors(Dispatcher _Dispatcher)
        {
            return AnalyzeSuccession(_Dispatcher);
        }

        /// <summary>Analyzes the succession in the background (<see cref="AnalyzeSuccessionAsync"/>).</summary>
        public Task<List<ProgramingErrorBase>> ComputeSuccessionErrorsAsync(Dispatcher _Dispatcher)
        {
            return AnalyzeSuccessionAsync(_Dispatcher);
        }
    }
}
