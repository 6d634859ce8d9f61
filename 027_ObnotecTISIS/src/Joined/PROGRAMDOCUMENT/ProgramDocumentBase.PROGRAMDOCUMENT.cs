// State the program document's own parts read and write under these names.
using System;
using System.Windows;

namespace Obnotec.TISIS.Document
{
    /// <summary>Control families a program document can be written for.</summary>
    public enum ControlTypes
    {
        Mx500
    }

    public abstract partial class ProgramDocumentBase
    {
        private string m_MachineResult;
        private string m_ErrorLog;
        private bool m_SingleBlockEnabled;

        /// <summary>Text of the last calculation result of the machine.</summary>
        public string MachineResult
        {
            get { return m_MachineResult; }
            set { m_MachineResult = value; OnPropertyChanged("MachineResult"); }
        }

        /// <summary>Error log of the last calculation.</summary>
        public string ErrorLog
        {
            get { return m_ErrorLog; }
            set { m_ErrorLog = value; OnPropertyChanged("ErrorLog"); }
        }

        /// <summary>True while the program runs block by block.</summary>
        public bool SingleBlockEnabled
        {
            get { return m_SingleBlockEnabled; }
            set { m_SingleBlockEnabled = value; OnPropertyChanged("SingleBlockEnabled"); }
        }

        /// <summary>The machine is simulated (yM1/yN1 machines).</summary>
        public bool SimMachine { get; set; }

        /// <summary>The machine is simulated (SECO machines).</summary>
        public bool SimMachineSeco { get; set; }

        /// <summary>The machine is simulated (TE11 machines).</summary>
        public bool SimMachineTE { get; set; }

        /// <summary>When the document was last changed.</summary>
        public DateTime LastModificationDate { get; set; }

        /// <summary>Tool geometries follow the 2017 presetter rules.</summary>
        public bool UsePresetter2017 { get; set; }

        /// <summary>Control family of the document's machine.</summary>
        public ControlTypes ControlType { get; set; }

        /// <summary>True when the document's part holds a program.</summary>
        public bool HasProgramm()
        {
            return this.File != null && this.File.Programs != null && this.File.Programs.Count > 0;
        }

        /// <summary>The running application (its dispatcher runs the document's UI reactions).</summary>
        protected Application App()
        {
            return Application.Current;
        }

        /// <summary>Runs the action on the UI thread (directly when already there).</summary>
        public void DispatcherInvokeIfRequired(Action _Action)
        {
            var dispatcher = Application.Current != null ? Application.Current.Dispatcher : null;
            if (dispatcher == null || dispatcher.CheckAccess())
                _Action();
            else
                dispatcher.Invoke(_Action);
        }
    }

    public static class ProgramDocumentBasePathExtensions
    {
        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The document's file path (<see cref="DocumentBase.FileName"/>).</summary>
            public string Path => _Document.FileName;
        }
    }
}

namespace Obnotec.TISIS.Document
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using Obnotec.TISIS.Document.ViewModel;

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The view models of the document's programs (<see cref="ProgramViewModels"/>).</summary>
        public ObservableCollection<ProgramViewModel> ProgramVM => ProgramViewModels;

        /// <summary>True when the document holds no program or only channels without code.</summary>
        public bool IsProgramEmpty()
        {
            if (!this.HasProgramm())
                return true;

            return this.File.Programs.All(p => p.ProgramChannels == null || p.ProgramChannels.All(c => string.IsNullOrWhiteSpace(c.Text)));
        }
    }
}

namespace Obnotec.TISIS.Document
{
    using ISOTextEditor;

    public abstract partial class ProgramDocumentBase
    {
        private ProgramEditor m_SelectedProgramEditor;

        /// <summary>The channel editor selected in the document.</summary>
        public ProgramEditor SelectedProgramEditor
        {
            get { return m_SelectedProgramEditor; }
            set
            {
                m_SelectedProgramEditor = value;
                OnPropertyChanged("SelectedProgramEditor");
            }
        }

        /// <summary>The channel editor selected in the document (<see cref="SelectedProgramEditor"/>).</summary>
        public ProgramEditor ActiveEditor
        {
            get { return SelectedProgramEditor; }
            set { SelectedProgramEditor = value; }
        }

        /// <summary>True for an editor that shows a channel of the program.</summary>
        protected static bool IsEditorValid(ProgramEditor _Editor)
        {
            return _Editor != null && _Editor.Channel != null;
        }
    }
}

namespace Obnotec.TISIS.Document
{
    using Obnotec.DNCLib;

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>Machine type of the document's part (<see cref="Obnotec.DNCLib.Part.Data.PartFileHeader.MachineType"/>).</summary>
        public EnumMachineType MachineType
        {
            get { return this.File != null && this.File.Header != null ? this.File.Header.MachineType : default(EnumMachineType); }
            set
            {
                if (this.File != null && this.File.Header != null)
                    this.File.Header.MachineType = value;
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>Iso id of the repetitive unit being edited; empty while none is.</summary>
        public System.Guid CurrentEditingRepetitiveUnitIsoId { get; set; }

        /// <summary>The document's absolute file path (<see cref="DocumentBase.FileName"/>).</summary>
        protected string Absolute
        {
            get { return this.FileName; }
        }

        /// <summary>The succession links between the part's programs (<see cref="Obnotec.DNCLib.Part.Data.PartFile.ProgramSuccessionLinks"/>).</summary>
        protected Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks Et
        {
            get { return this.File != null ? this.File.ProgramSuccessionLinks : null; }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    using System.Windows.Threading;

    /// <summary>Gives the dispatcher the document's display refreshes are queued on.</summary>
    public sealed class DocumentContextProvider
    {
        /// <summary>The application's UI dispatcher (the current thread's when no application runs).</summary>
        public Dispatcher CurrentContext
        {
            get { return Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher; }
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>Where the function lookup queues its display refresh.</summary>
        internal readonly DocumentContextProvider contextProvider = new DocumentContextProvider();

        /// <summary>The ISO help ident of the function at the caret, as shown at run time (<see cref="CurrentISOHelpIdent"/>).</summary>
        public string RunTimeValue
        {
            get { return this.CurrentISOHelpIdent; }
        }
    }
}
