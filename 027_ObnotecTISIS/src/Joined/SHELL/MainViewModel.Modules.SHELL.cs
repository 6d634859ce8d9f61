// The main view model's modules as its open/subprogram/help commands name them: ModulesManager.DialogModulesManager
// (the message box shown when a right is missing), CurrentWorkingModel (the view the user works in, owner of that
// box), Application.DialogMessageTitle (the title of the application's message boxes), EventLogger.EventStart/EventStop
// (the trace of documents opened and closed), document.AddModulesManager(this) / view.AddModulesManager(this)
// (the document or view joined to this main view model) and document.Initialize (the declared Open/OpenWithContent).
using System.Diagnostics;
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS
{
    /// <summary>The buttons of a message box shown through the dialog module.</summary>
    public enum EnumMessageBoxButton
    {
        OK = 0,
        OKCancel = 1,
        YesNo = 4,
        YesNoCancel = 3
    }

    /// <summary>Shows the application's message boxes.</summary>
    public class DialogModulesManager
    {
        /// <summary>
        /// Shows a message box over the owner (a window, or the window holding the view) with the caption,
        /// the message and, when given, the details below them.
        /// </summary>
        public MessageBoxResult ShowMessageBox(object _Owner, string _Title, string _Caption, string _Message,
            string _Details, EnumMessageBoxButton _Button)
        {
            string l_Text = string.IsNullOrEmpty(_Caption) ? _Message : _Caption + System.Environment.NewLine + _Message;
            if (!string.IsNullOrEmpty(_Details))
            {
                l_Text += System.Environment.NewLine + System.Environment.NewLine + _Details;
            }

            Window l_Owner = _Owner as Window;
            if (l_Owner == null && _Owner is DependencyObject)
            {
                l_Owner = Window.GetWindow((DependencyObject)_Owner);
            }

            return l_Owner != null
                ? MessageBox.Show(l_Owner, l_Text, _Title, (MessageBoxButton)_Button)
                : MessageBox.Show(l_Text, _Title, (MessageBoxButton)_Button);
        }
    }

    /// <summary>The modules the main view model works with.</summary>
    public class ModulesManager
    {
        private readonly DialogModulesManager m_DialogModulesManager = new DialogModulesManager();

        public DialogModulesManager DialogModulesManager
        {
            get { return m_DialogModulesManager; }
        }
    }

    /// <summary>The trace of the documents the user opens and closes.</summary>
    public class DocumentEventLog
    {
        public void EventStart(DocumentBase _Document)
        {
            if (_Document != null) Trace.TraceInformation("Document opened: {0}", _Document.FileName);
        }

        public void EventStop(DocumentBase _Document)
        {
            if (_Document != null) Trace.TraceInformation("Document closed: {0}", _Document.FileName);
        }
    }

    public partial class MainViewModel
    {
        private readonly ModulesManager m_ModulesManager = new ModulesManager();
        private readonly DocumentEventLog m_DocumentEventLog = new DocumentEventLog();

        public ModulesManager ModulesManager
        {
            get { return m_ModulesManager; }
        }

        /// <summary>The view the user works in (the selected view), or the main window without one.</summary>
        public object CurrentWorkingModel
        {
            get { return (object)SelectedView ?? System.Windows.Application.Current?.MainWindow; }
        }

        /// <summary>The running application.</summary>
        public System.Windows.Application Application
        {
            get { return System.Windows.Application.Current; }
        }

        internal DocumentEventLog DocumentEventLog
        {
            get { return m_DocumentEventLog; }
        }
    }

    internal static class MainViewModelModulesExtensions
    {
        // An extension (not a member), so that the static EventLogger class keeps its simple name inside MainViewModel.
        extension(MainViewModel _MainViewModel)
        {
            public DocumentEventLog EventLogger
            {
                get { return _MainViewModel.DocumentEventLog; }
            }
        }

        extension(System.Windows.Application _Application)
        {
            /// <summary>The title of the application's message boxes: the main window's title.</summary>
            public string DialogMessageTitle
            {
                get { return _Application?.MainWindow?.Title ?? string.Empty; }
            }
        }

        public static void AddModulesManager(this DocumentBase _Document, MainViewModel _MainViewModel)
        {
            _Document.MainViewModel = _MainViewModel;
        }

        public static void AddModulesManager(this Views.DocumentView.DocumentView _View, MainViewModel _MainViewModel)
        {
            _View.Initialize(_MainViewModel);
        }

        public static void AddModulesManager(this Views.DocumentView.RawISOEditor.RawISOEditorDocumentView _View, MainViewModel _MainViewModel)
        {
            _View.Initialize(_MainViewModel);
        }

        public static void AddModulesManager(this Views.DocumentView.SubProgramEditor.SubProgramEditorDocumentView _View, MainViewModel _MainViewModel)
        {
            _View.Initialize(_MainViewModel);
        }

        /// <summary>Opens the document from its content (OpenWithContent).</summary>
        public static bool Initialize(this DocumentBase _Document, string _FileName, string _Content, EnumMachineType _MachineType)
        {
            return _Document.OpenWithContent(_FileName, _Content, _MachineType);
        }

        /// <summary>Opens the document from its file (Open).</summary>
        public static bool Initialize(this DocumentBase _Document, string _FileName, EnumMachineType _MachineType, bool _AddToMRU)
        {
            return _Document.Open(_FileName, _MachineType, _AddToMRU);
        }
    }
}
