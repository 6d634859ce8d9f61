// What the program document's file watch reactions (OnFileChange / OnFileDeleted in
// ProgramDocumentBase.cs) and its constructor reach: the dock of the document views, the new-document
// call, the extended settings, the recovery flags, the analyzer timer and the editor reset event.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Document
{
    /// <summary>The views of the main window as the documents' dock.</summary>
    public sealed class DocumentDockContainer
    {
        public DocumentDockContainer(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
            Controls = new DocumentDockControls(_MainViewModel);
        }

        public MainViewModel MainViewModel { get; private set; }

        /// <summary>The opened views.</summary>
        public IEnumerable<IView> Documents
        {
            get { return MainViewModel != null ? MainViewModel.DocumentViews : Enumerable.Empty<IView>(); }
        }

        /// <summary>Removes views from the dock.</summary>
        public DocumentDockControls Controls { get; private set; }
    }

    /// <summary>Removes views from the dock.</summary>
    public sealed class DocumentDockControls
    {
        private readonly MainViewModel m_MainViewModel;

        public DocumentDockControls(MainViewModel _MainViewModel)
        {
            m_MainViewModel = _MainViewModel;
        }

        public bool Remove(IView _View)
        {
            return m_MainViewModel != null && _View != null && m_MainViewModel.Views.Remove(_View);
        }
    }

    /// <summary>Where a new document reports to the assistants (the main view model).</summary>
    public sealed class AssistantNotificationService
    {
        public AssistantNotificationService(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
        }

        public MainViewModel MainViewModel { get; private set; }
    }

    /// <summary>The document settings beyond the user settings.</summary>
    public sealed class DocumentExtendedSettings
    {
        public static readonly DocumentExtendedSettings Current = new DocumentExtendedSettings();

        public DocumentGeneralSettings General { get; } = new DocumentGeneralSettings();
    }

    /// <summary>General document settings.</summary>
    public sealed class DocumentGeneralSettings
    {
        /// <summary>A new document opens the default program.</summary>
        public bool OpenDefaultProgram { get; set; }

        /// <summary>The view of a document whose file is deleted is closed.</summary>
        public bool CloseApplicationIfNoValidFile { get; set; }
    }

    /// <summary>The period of the background analysis (zero: the analysis starts idle).</summary>
    public sealed class DocumentAnalyzerTimer
    {
        public TimeSpan Interval { get; set; }
    }

    /// <summary>The main window of the documents.</summary>
    public sealed class ProgramDocumentWindow
    {
        /// <summary>The active window of the application (its main window when none is active).</summary>
        public Window ActiveWindow
        {
            get
            {
                if (Application.Current == null)
                    return null;
                return Application.Current.Windows.OfType<Window>().FirstOrDefault(w => w.IsActive) ?? Application.Current.MainWindow;
            }
        }

        public static implicit operator Window(ProgramDocumentWindow _Window)
        {
            return _Window != null ? _Window.ActiveWindow : null;
        }
    }

    /// <summary>Texts of the document's restore dialog.</summary>
    public static class LocalizationStrings
    {
        public static class DocumentBase
        {
            public static string Restore_Document_Dialog_RecoveredMessage => LocalizationManager.GetLocalizedString("Restore_Document_Dialog_RecoveredMessage");
            public static string Restore_Document_Dialog_NormalizingMessage => LocalizationManager.GetLocalizedString("Restore_Document_Dialog_NormalizingMessage");
            public static string Restore_Document_Dialog_NoNormalizingMessage => LocalizationManager.GetLocalizedString("Restore_Document_Dialog_NoNormalizingMessage");
        }
    }

    public abstract partial class DocumentBase
    {
        /// <summary>Opens a document of the file in the dock's main window (the default program when asked).</summary>
        public static DocumentBase New(DocumentDockContainer _Dock, AssistantNotificationService _Notifications, string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _OpenDefaultProgram)
        {
            MainViewModel mainViewModel = _Dock != null ? _Dock.MainViewModel : null;
            if (mainViewModel == null)
                return null;
            if (_OpenDefaultProgram || string.IsNullOrEmpty(_FileName) || !System.IO.File.Exists(_FileName))
            {
                mainViewModel.NewFile();
                return null;
            }
            return mainViewModel.OpenDocument(_FileName, _MachineType, _AddToMRU);
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private static readonly DocumentAnalyzerTimer s_AnalyzerTimer = new DocumentAnalyzerTimer();
        private readonly ProgramDocumentWindow m_Window = new ProgramDocumentWindow();

        /// <summary>The background analysis period.</summary>
        protected static DocumentAnalyzerTimer AnalyzerTimer
        {
            get { return s_AnalyzerTimer; }
        }

        /// <summary>The main window of the document.</summary>
        public ProgramDocumentWindow Window
        {
            get { return m_Window; }
        }

        /// <summary>The document was opened from a recovery file.</summary>
        public bool RecoveryMode { get; set; }

        /// <summary>The editors are to be reset when the new document is shown.</summary>
        public bool EventResetEditor { get; set; }

        private bool m_HasUnsavedModifications;

        /// <summary>True when the document holds changes not saved yet; setting it marks the document modified.</summary>
        public bool HasUnsavedModifications
        {
            get { return m_HasUnsavedModifications || this.IsModified; }
            set
            {
                m_HasUnsavedModifications = value;
                if (value)
                    this.ForceModified();
                OnPropertyChanged("HasUnsavedModifications");
            }
        }

        /// <summary>True once the document's file was unloaded after a change on disk.</summary>
        public bool IsFileUnloaded { get; private set; }

        /// <summary>The document settings beyond the user settings.</summary>
        protected DocumentExtendedSettings ExtendedSettings
        {
            get { return DocumentExtendedSettings.Current; }
        }

        /// <summary>The dock of the document views.</summary>
        protected DocumentDockContainer DockContainer()
        {
            return new DocumentDockContainer(this.MainViewModel);
        }

        /// <summary>Where a new document reports to the assistants.</summary>
        protected AssistantNotificationService AssistantNotificationService()
        {
            return new AssistantNotificationService(this.MainViewModel);
        }

        /// <summary>Stops watching the file and marks the document's file as unloaded.</summary>
        protected void UnloadFile()
        {
            this.SuspendFileWatcher();
            this.IsFileUnloaded = true;
            OnPropertyChanged("IsFileUnloaded");
        }

        /// <summary>Runs the ISO analysis of the document (the state is not used).</summary>
        protected void ISOAnalyze(object _State)
        {
            if (this.DocumentAnalyzer == null)
                return;
            System.Threading.Tasks.Task analysis = this.DocumentAnalyzer.AnalyzeIsoCodeAsync(this.IsoAnalyzeID);
            if (analysis != null)
                analysis.Wait();
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView
{
    public partial class DocumentView
    {
        /// <summary>Raised when the document views reset their editors.</summary>
        public static event EventHandler ResetEditor_Event;

        /// <summary>Raises <see cref="ResetEditor_Event"/>.</summary>
        public static void RaiseResetEditor(object _Sender)
        {
            ResetEditor_Event?.Invoke(_Sender, EventArgs.Empty);
        }
    }
}

namespace Obnotec.TISIS.Right
{
    public static partial class RightManager
    {
        /// <summary>True when the application option is granted (<see cref="GetApplicationOption(EnumApplicationOption)"/>).</summary>
        public static bool CheckRight(EnumApplicationOption _Option)
        {
            return GetApplicationOption(_Option);
        }
    }
}
