// What the PTO document's create-from-template, succession-analysis and
// save-as-template paths call: the application model as the document manager (its machine and
// machine type, the templates history, the repository), the part file helpers (empty part of a
// machine, languages, macros, correctors, program links, parameters, UUID), the current time, the
// users, the program editor panel, the succession markers and errors, the initial folder of the
// template dialog and the footer and transfer checks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ProgramingError;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        private readonly List<ToolCorrector> m_Correctors = new List<ToolCorrector>();
        private PTOProgramEditorPanel m_ProgramEditorPanel;
        private bool m_SuccessionErrorGenerationEnabled;

        /// <summary>The application model the document works in (its main view model).</summary>
        public MainViewModel DocumentManager
        {
            get { return MainViewModel; }
        }

        /// <summary>The correctors the document applies to a new part.</summary>
        public List<ToolCorrector> Correctors
        {
            get { return m_Correctors; }
        }

        /// <summary>The editor panel of the document's programs.</summary>
        public PTOProgramEditorPanel DockablePanel_ProgramEditor
        {
            get { return m_ProgramEditorPanel ?? (m_ProgramEditorPanel = new PTOProgramEditorPanel(this)); }
        }

        /// <summary>The program editor of the document (its editor panel).</summary>
        public PTOProgramEditorPanel ProgramEditor
        {
            get { return DockablePanel_ProgramEditor; }
        }

        /// <summary>Offset of the selection in the editor.</summary>
        public int SelectionStart { get; set; }

        /// <summary>The operation selected in the index.</summary>
        public object SelectedOperation { get; set; }

        /// <summary>True while the succession checker may add its errors.</summary>
        public bool IsSuccessionErrorGenerationEnabled
        {
            get { return m_SuccessionErrorGenerationEnabled; }
        }

        public bool IsDocumentModified
        {
            get { return IsModified; }
        }

        /// <summary>A saved file can be transferred.</summary>
        public bool CanShowTransferDialog
        {
            get { return !string.IsNullOrEmpty(FileName) && System.IO.File.Exists(FileName); }
        }

        public PTOStatusNotifier StatusNotifier { get; } = new PTOStatusNotifier();

        private void SetSuccessionErrorGenerationEnabled(bool _Enabled)
        {
            m_SuccessionErrorGenerationEnabled = _Enabled;
        }

        /// <summary>The views show the part's programs.</summary>
        private void SetProgramFileToViews(PartFile _File)
        {
            File = _File;
            DockablePanel_ProgramEditor.SetPartFile(_File);
        }

        /// <summary>The schedule (the program the document opens on) is its selected program.</summary>
        private void SetScheduleProperties()
        {
            if (SelectedProgram == null)
            {
                SelectedProgram = ProgramViewModels.FirstOrDefault();
            }
        }

        /// <summary>The tool schedules shown follow the selected program.</summary>
        private void PictureMachineToolSchedulesAjustment()
        {
            OnPropertyChanged("SelectedProgram");
        }

        private void RefreshDescriptionFooter()
        {
            Footer.Refresh();
        }

        /// <summary>A part asking for a reposition of the piece (ReposPiece) needs the transfer dialog, which must end with OK.</summary>
        private bool ShowTransferDialogIfNeeded(PartFile _File, bool _ReposPiece)
        {
            if (!_ReposPiece)
            {
                return true;
            }
            Obnotec.TISIS.Controls.Transfer.TransferProgramWindow window = new Obnotec.TISIS.Controls.Transfer.TransferProgramWindow(DocumentManager, this);
            window.Owner = Application.Current == null ? null : Application.Current.MainWindow;
            return window.ShowDialog() == true;
        }

        /// <summary>The positions the succession checker found are shown: the editor is refreshed.</summary>
        private void ApplyAnalyzedPositions(Singletons.ProgramSuccessionChecker _Checker)
        {
            ProgramEditor.Refresh();
        }
    }

    /// <summary>The program editor panel of a PTO document: the editors of its selected program.</summary>
    public sealed class PTOProgramEditorPanel
    {
        private readonly PTODocument m_Document;

        public PTOProgramEditorPanel(PTODocument _Document)
        {
            m_Document = _Document;
        }

        public PartFile PartFile { get; private set; }

        public bool SuccessionMarkersVisible { get; private set; }

        private IEnumerable<ProgramEditor> Editors
        {
            get
            {
                ProgramViewModel selected = m_Document.SelectedProgram;
                return selected == null || selected.RelatedEditors == null ? Enumerable.Empty<ProgramEditor>() : selected.RelatedEditors;
            }
        }

        public void SetPartFile(PartFile _File)
        {
            PartFile = _File;
        }

        /// <summary>The editors show the machine's tool types again.</summary>
        public void RefreshMachineToolType()
        {
            Refresh();
        }

        public void GoToFirstLine()
        {
            foreach (ProgramEditor editor in Editors)
            {
                if (editor.TextEditor != null)
                {
                    editor.TextEditor.ScrollToLine(1);
                }
            }
        }

        public void Focus()
        {
            ProgramEditor first = Editors.FirstOrDefault();
            if (first != null && first.TextEditor != null)
            {
                first.TextEditor.Focus();
            }
        }

        public void BringIntoView(int _Offset, object _Target)
        {
            ProgramEditor first = Editors.FirstOrDefault();
            if (first != null && first.Document != null && _Offset >= 0 && _Offset <= first.Document.TextLength)
            {
                if (first.TextEditor != null)
                {
                    first.TextEditor.ScrollToLine(first.Document.GetLineByOffset(_Offset).LineNumber);
                }
            }
        }

        public void ClearSuccessionMarkers()
        {
            SuccessionMarkersVisible = false;
        }

        public void SetSuccessionMarkersVisible(bool _Visible)
        {
            SuccessionMarkersVisible = _Visible;
        }

        public void Refresh()
        {
            foreach (ProgramEditor editor in Editors)
            {
                if (editor.TextEditor != null)
                {
                    editor.TextEditor.TextArea.TextView.Redraw();
                }
            }
        }
    }

    /// <summary>The status line of a PTO document: the last message notified.</summary>
    public sealed class PTOStatusNotifier
    {
        public string LastMessage { get; private set; }

        public event EventHandler Notified;

        public void Notify(string _Message)
        {
            LastMessage = _Message;
            Notified?.Invoke(this, EventArgs.Empty);
        }
    }

    internal static class PTODocumentCreateExtensions
    {
        extension(MainViewModel _MainViewModel)
        {
            /// <summary>The machine of the current document.</summary>
            public MachineBase GetCurrentMachine()
            {
                DocumentBase document = _MainViewModel.GetCurrentDocumentTisisOrDefault();
                return document == null ? null : document.Machine;
            }

            /// <summary>The machine type of the current document's part (UNKNOWN when none).</summary>
            public EnumMachineType GetMachineType()
            {
                ProgramDocumentBase document = _MainViewModel.GetCurrentDocumentTisisOrDefault() as ProgramDocumentBase;
                return document == null || document.File == null ? EnumMachineType.UNKNOWN : document.File.Informations.MachineType;
            }

            /// <summary>The recent templates (the MRU store).</summary>
            public PTOTemplatesHistory TemplatesHistory
            {
                get { return new PTOTemplatesHistory(_MainViewModel.MRUStore); }
            }
        }

        extension(ProgramViewModel _ViewModel)
        {
            /// <summary>The program of the view model.</summary>
            public Program IsoProgram
            {
                get { return _ViewModel.Program; }
            }
        }

        extension(Program _Program)
        {
            /// <summary>True for the part's main program.</summary>
            public bool Main
            {
                get { return _Program.IsMainProgram; }
            }
        }
    }

    public sealed class PTOTemplatesHistory
    {
        private readonly Obnotec.TISIS.MRU.MRUStore m_Store;

        public PTOTemplatesHistory(Obnotec.TISIS.MRU.MRUStore _Store)
        {
            m_Store = _Store;
        }

        public void Register(PartTemplate _Template, bool _IsLANBENORProject)
        {
            if (m_Store != null)
            {
                m_Store.AddTemplate(_Template, _IsLANBENORProject);
            }
        }
    }
}
