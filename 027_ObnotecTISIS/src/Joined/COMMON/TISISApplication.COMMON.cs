// TISISApplication: the running application as the documents and transfer steps name it. Its views, active
// view, support packages and machines are the main view model's (MainViewModel.Instance); its window is the
// WPF application's main window; application options are checked by RightManager.
using System.Collections.ObjectModel;
using System.Windows;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS
{
    public sealed class TISISApplication
    {
        private static readonly TISISApplication s_Instance = new TISISApplication();
        private static readonly HmiFiles s_HmiFilesService = new HmiFiles();

        private TISISApplication()
        {
        }

        /// <summary>The running application; null while no main view model exists.</summary>
        public static TISISApplication CurrentApplication
        {
            get { return MainViewModel.Instance == null ? null : s_Instance; }
        }

        public static TISISApplication Instance
        {
            get { return CurrentApplication; }
        }

        public static Window MainWindow
        {
            get { return Application.Current == null ? null : Application.Current.MainWindow; }
        }

        /// <summary>
        /// False while a document writes its own file, so the change-on-disk watch does not take the save
        /// for an outside edit.
        /// </summary>
        public static bool AllowNotificationSave { get; set; } = true;

        public static HmiFiles HmiFilesService
        {
            get { return s_HmiFilesService; }
        }

        /// <summary>
        /// True when the current user may do the action of the option on the document; false in observer
        /// mode (option refused).
        /// </summary>
        public static bool IsObserverMode(DocumentBase _Document, EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }

        public ObservableCollection<IView> Views
        {
            get { return MainViewModel.Instance.Views; }
        }

        public IView ActiveDocumentView
        {
            get { return MainViewModel.Instance.SelectedView; }
            set { MainViewModel.Instance.SelectedView = value; }
        }

        public ObservableDictionary<string, ObservableCollection<SupportPackage>> SupportPackages
        {
            get { return MainViewModel.Instance.SupportPackages; }
        }

        public ObservableCollection<TRIMachine> Machines
        {
            get { return MainViewModel.Instance.MachineMonitors; }
        }

        /// <summary>
        /// After a document was reloaded: every view showing it gets it again as its data context, so its
        /// bindings read the reloaded content.
        /// </summary>
        public void UpdateViewings(DocumentBase _Document)
        {
            foreach (IView l_View in Views)
            {
                if (l_View.View != null && ReferenceEquals(l_View.View.DataContext, _Document))
                {
                    l_View.View.DataContext = null;
                    l_View.View.DataContext = _Document;
                }
            }
        }

        /// <summary>The files of the machine display (HMI) the program prints with.</summary>
        public sealed class HmiFiles
        {
            public PrintSettings PrintData { get; } = new PrintSettings();
        }

        public sealed class PrintSettings
        {
            public ProgramPrintStyle ProgramStyle { get; } = new ProgramPrintStyle();
        }

        /// <summary>Font and page height (mm) a program listing is printed with.</summary>
        public sealed class ProgramPrintStyle
        {
            public string FontFamilyString { get; set; }

            public int PageSizeHeight { get; set; }
        }
    }
}
