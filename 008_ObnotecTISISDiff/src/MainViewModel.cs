/*
 * Holds the state of a WPF comparison window: it reads path settings next to the executable,
 * starts the machine database, loads tool-support packages and language files, applies a culture
 * taken from parameters, and turns input-document parameters into comparison pairs that each open
 * a view. Init must run before InitParameters and Dispose, because it creates the
 * CompareParameters list and the Views collection. InitLanguages fills TspkManagerResult, which
 * InitParameters later passes on to article views through the static SupportImages. Views form an
 * observable collection with one selected view, and ListFileOpen keeps one file from being shown
 * in two views. CheckLicense can end the process when licensing checks fail.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data.Serialization;
using Obnotec.TISISDiff.Config;
using Obnotec.TISISDiff.DncFile;
using Obnotec.TISISDiff.Help;
using Obnotec.TISISDiff.License;
using Obnotec.TISISDiff.Parameters;
using Obnotec.TISISDiff.Parameters.CompareParameter;
using Obnotec.TISISDiff.Views.DocumentView;
using TISIS.TspkManager;
using LicenseManager = Obnotec.TISISDiff.License.LicenseManager;
using Path = System.IO.Path;
using Obnotec.TISIS.Localization.Data;

namespace Obnotec.TISISDiff
{
    public class MainViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// Fallback folder for tool-support packages, used only when none of the configured Support
        /// folders gave a result.
        /// </summary>
        private const string SUPPORT_PATH = @"C:\ProgramData\Obnotec\TISIS\Support";

        private IView _SelectedView;
        private ObservableCollection<IView> _Views;
        private CultureInfo _CultureInfo;
        /// <summary>
        /// Static, so the image table is shared by every instance and can be read without a
        /// view-model reference; keyed by int, with raw image bytes as values.
        /// </summary>
        private static Dictionary<int, byte[]> _SupportImages;
        private TspkManagerResult _TspkManagerResult;
        private Obnotec.TISISDiff.ToolArticlesManager.ToolArticlesManager _ToolArticlesManager;
        /// <summary>
        /// Full paths of files currently shown in document views, compared by exact, case-sensitive
        /// string equality in IsFileOpen.
        /// </summary>
        private List<string> _ListFileOpen;
        private ConfigurationPath _ConfigurationPath;
        private HelpWindow _HelpWindow;

        private List<CompareParameterBase> _CompareParameters;
        private List<Parameter> _ListParameters;

        /// <summary>
        /// Creates the configuration object and the parameter and open-file lists at once, so
        /// ListParameters can be filled before Init runs; Views and CompareParameters stay null
        /// until Init.
        /// </summary>
        public MainViewModel()
        {
            ConfigurationPath = new ConfigurationPath();
            ListFileOpen = new List<string>();
            ListParameters= new List<Parameter>();
        }

        public void Init()
        {
            // Configuration file sits beside the running assembly; when it is missing,
            // ConfigurationPath keeps its defaults.
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" +
                               ConfigurationManager.ConfigurationFileName;
            if (File.Exists(path))
            {
                ConfigurationPath.Deserialize(path);
            }

            _CompareParameters = new List<CompareParameterBase>();

            Views = new ObservableCollection<IView>();

            // Needs at least one Machine path, since ElementAt(0) throws
            // ArgumentOutOfRangeException on an empty list; only the first entry is used.
            List<string> listMachinePath = ConfigurationPath.GetPathByType(EnumTypePath.Machine);

            // Relative configured paths are joined to the executable folder and passed through
            // GetFullPath, which resolves segments such as "..\" into an absolute path.
            DatabaseManager.InitMachineContainer(
                Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" +
                                 listMachinePath.ElementAt(0)), 0,
                                 global::TISIS.MachineBackend.Common.Enums.EnumMachineTemplates._All, 
                Obnotec.TISIS.Database.EnumPostProcessor.Default);
        
        }

        public void InitLanguages()
        {
            // Each Support folder that exists replaces TspkManagerResult, so with several existing
            // folders the last one in configuration order wins.
            foreach (var path in ConfigurationPath.GetPathByType(EnumTypePath.Support))
            {
                string _Path =
                    Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + path);
                if (Directory.Exists(_Path))
                {
                    TspkManagerResult = global::TISIS.TspkManager.TspkManager.InitializeToolSupport(_Path);
                    
                }
            }
            
            
            foreach (var path in ConfigurationPath.GetPathByType(EnumTypePath.Languages))
            {
                string _Path =
                    Path.GetFullPath(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\" + path);
                if (Directory.Exists(_Path))
                {
                    LocalizationManager.AddLanguageFilesRecursive(_Path);
                }
            }

            // The fixed ProgramData folder is tried only when no configured Support folder
            // produced a result.
            if (TspkManagerResult == null)
            {
                if (Directory.Exists(SUPPORT_PATH))
                {
                    TspkManagerResult = global::TISIS.TspkManager.TspkManager.InitializeToolSupport(SUPPORT_PATH);
                   
                }
            }
            
            if (TspkManagerResult != null)
            {
                // Adds the language files of every support package to the matching loaded
                // language; a file whose LCID has no loaded language is skipped, and an exception
                // on one file is written to the console without stopping the loop.
                foreach (var listSupportPackage in TspkManagerResult.MachineToolSupports)
                {
                    foreach (var supportPackage in listSupportPackage.Value)
                    {
                        foreach (var languageFile in supportPackage.LanguageFiles)
                        {
                            try
                            {
                                Language language =
                                    LocalizationManager.GetLanguageFromLCID(languageFile.LCID);
                                if (language != null)
                                {
                                    language.AddLanguageFile(languageFile);
                                }
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine(e.Message);
                            }
                        }
                    }
                }
            }
            
            // The manager receives a back-reference to this view model before any views are built.
            ToolArticlesManager = new Obnotec.TISISDiff.ToolArticlesManager.ToolArticlesManager();
            ToolArticlesManager.MainViewModel = this;
            
            // With no culture set yet, LCID 1033 (English, United States) becomes both the culture
            // and the current language, as a default that a CultureInfo parameter may override
            // below.
            if (CultureInfo == null)
            {
                CultureInfo = CultureInfo.GetCultureInfo(1033);
                LocalizationManager.CurrentLanguage =
                    LocalizationManager.GetLanguageFromLCID(CultureInfo.GetCultureInfo(1033).LCID);
            }
            
            // Only CultureInfo parameters with exactly one argument are applied; with several such
            // parameters, the last valid one wins.
            foreach (var parameter in ListParameters)
            {
                if (parameter.TypeParameters == EnumTypeParameters.CultureInfo)
                {
                    if (parameter.Arguments.Length == 1)
                    {
                        bool error = false;
                        int lcid = -1;
                        // TryParse leaves lcid at 0 on failure, so a non-numeric argument such as
                        // "abc" falls into the error branch; "1031" parses to 1031 and is then
                        // checked with IsValidLCID.
                        int.TryParse(parameter.Arguments[0], out lcid);
                        if (lcid > 0)
                        {
                            if (IsValidLCID(lcid))
                            {
                                CultureInfo = CultureInfo.GetCultureInfo(lcid);
                                LocalizationManager.CurrentLanguage = LocalizationManager.GetLanguageFromLCID(lcid);
                            }
                            else
                            {
                                error = true;
                            }
                        }
                        else
                        {
                            error = true;
                        }
                        // On error only the current language is reset to 1033; the CultureInfo
                        // property keeps its earlier value.
                        if (error)
                        {
                            LocalizationManager.CurrentLanguage =
                                LocalizationManager.GetLanguageFromLCID(CultureInfo.GetCultureInfo(1033).LCID);
                        }
                    }
                   
                }
            }
        }

        public static Dictionary<int, byte[]> SupportImages
        {
            get { return _SupportImages; }
            set { _SupportImages = value; }
        }

       

        /// <summary>
        /// Builds one comparison pair per InPutDocument parameter and then opens a view per pair.
        /// Requires Init to have created CompareParameters, and each such parameter to carry at
        /// least two arguments: the two documents to compare.
        /// </summary>
        public void InitParameters()
        {
            bool ExistError = false;

            foreach (var parameter in ListParameters)
            {
                if (parameter.TypeParameters == EnumTypeParameters.InPutDocument)
                {
                    {
                        // The document type picks the comparer for Program, Optimove and CAM
                        // program files; every other type is treated as a tool-article comparison.
                        if (parameter.TypeDocument == EnumTypeDocument.Program)
                        {
                            CompareParameter Compare = new CompareParameter(
                                new CompareProgramParameter(parameter.Arguments[0]),
                                new CompareProgramParameter(parameter.Arguments[1]));
                            // A pair whose construction set IsError is dropped without a message.
                            if (!Compare.IsError)
                            {
                                CompareParameters.Add(Compare);
                            }

                        }
                        else if (parameter.TypeDocument == EnumTypeDocument.Optimove)
                        {
                            CompareParameter Compare = new CompareParameter(
                                new CompareOptimoveProgramParameter(parameter.Arguments[0], this),
                                new CompareOptimoveProgramParameter(parameter.Arguments[1], this));
                            if (!Compare.IsError)
                            {
                                CompareParameters.Add(Compare);
                            }

                        }
                        else if (parameter.TypeDocument == EnumTypeDocument.CAMProgram)
                        {
                            CompareParameter Compare = new CompareParameter(
                                new CompareCAMProgramParameter(parameter.Arguments[0]),
                                new CompareCAMProgramParameter(parameter.Arguments[1]));
                            if (!Compare.IsError)
                            {
                                CompareParameters.Add(Compare);
                            }
                        }
                        else
                        {
                            CompareParameterArticle CompareArticle = new CompareParameterArticle(
                                new CompareArticlesParameter(parameter.Arguments[0]),
                                new CompareArticlesParameter(parameter.Arguments[1]));
                            if (!CompareArticle.IsError)
                            {
                                CompareParameters.Add(CompareArticle);
                            }
                        }
                        
                    }
                    
                }


            }


            if (ExistError)
            {
                MessageBox.Show(LocalizationManager.GetLocalizedString("Error__This_is_not_a_DNC_program", false), "",
                    MessageBoxButton.OK);
                Environment.Exit(0);
            }

            // Pairs are turned into views in the order they were added, so the last created view
            // ends up selected.
            foreach (var CP in CompareParameters)
            {
                if (CP is CompareParameter)
                {
                    var CC = CP as CompareParameter;
                    CreateDocumentView(CC.ExtDncFiles);
                }
                else if (CP is CompareParameterArticle)
                {
                    // Article views get the support images from the loaded tool-support packages,
                    // when there are any, before they are created.
                    if (TspkManagerResult != null)
                    {
                        SupportImages = TspkManagerResult.SupportImages;
                    }
                    CreateArticleDocumentView();
                }
                

            }
        }

        /// <summary>
        /// CultureInfo.GetCultureInfo throws CultureNotFoundException for an LCID the system does
        /// not know; the catch turns any such exception into false.
        /// </summary>
        bool IsValidLCID(int _LCID)
        {
            try
            {
                CultureInfo.GetCultureInfo(_LCID);
            }
            catch
            {

                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Registers each file's path in ListFileOpen and creates the view only when none of the
        /// files was already registered; otherwise it shows an "already open" message per file and
        /// creates no view.
        /// </summary>
        public void CreateDocumentView(List<ExtDncFileBase> _ListDncFiles)
        {
            bool ExistDuplicate = false;
            bool ExistFileOpen = false;
            string NamePath = "";

            foreach (var extDncFile in _ListDncFiles)
            {
                // Example with the same path twice: the first pass registers it, the second finds
                // it registered, removes it again and reports it as open, so a file cannot be
                // compared with itself.
                if (IsFileOpen(extDncFile.FilePath))
                {
                    if (ExistDuplicate)
                    {
                        ListFileOpen.Remove(NamePath);
                    }

                    ExistFileOpen = true;
                    string Error = LocalizationManager.GetLocalizedString("Error__File_is_open", false);
                    string Cierre = LocalizationManager.GetLocalizedString("Please_close_the_file_to_continue",false);
                    MessageBox.Show(extDncFile.FileName + @" " + Cierre, Error,
                        MessageBoxButton.OK, MessageBoxImage.Hand);
                }
                else
                {
                    ListFileOpen.Add(extDncFile.FilePath);
                    ExistDuplicate = true;
                    NamePath = extDncFile.FilePath;
                }
                
            }
            
            // When any file was already open, the last path registered in this call is removed and
            // the method returns before creating a view.
            if (ExistFileOpen)
            {
                if (ExistDuplicate)
                {
                    ListFileOpen.Remove(NamePath);
                }

                return;
            }


            // The view receives the file list and is initialized with this view model before being
            // added and selected.
            DocumentView DocumentView = new DocumentView() { DncFiles = _ListDncFiles, VisibleInMainMenu = true };
            DocumentView.Initialize(this);
            Views.Add(DocumentView);
            SelectedView = DocumentView;
        }
        /// <summary>
        /// Article views are created without any open-file check and are selected right away.
        /// </summary>
        public void CreateArticleDocumentView()
        {
            DocumentArticlesView DocumentView = new DocumentArticlesView();
            DocumentView.Initialize(this);
            Views.Add(DocumentView);
            SelectedView = DocumentView;
        }

        /// <summary>
        /// Linear search with String.Equals, so paths differing only in letter case or separator
        /// form count as different files.
        /// </summary>
        bool IsFileOpen(string file)
        {
            return ListFileOpen.Any(p=>p.Equals(file));
        }

        public TspkManagerResult TspkManagerResult
        {
            get => _TspkManagerResult;
            set => _TspkManagerResult = value;
        }

        public Obnotec.TISISDiff.ToolArticlesManager.ToolArticlesManager ToolArticlesManager
        {
            get => _ToolArticlesManager;
            set => _ToolArticlesManager = value;
        }
        /// <summary>
        /// Setting the same view again does nothing. Otherwise the old view is hidden, the new one
        /// is stored and announced, then shown, and the selection flags are recomputed over the
        /// whole view tree.
        /// </summary>
        public IView SelectedView
        {
            get
            {
                return _SelectedView;
            }
            set
            {
                if (_SelectedView != value)
                {
                    if (_SelectedView != null)
                    {
                        _SelectedView.Hide();
                    }
                    _SelectedView = value;
                    OnPropertyChanged(@"SelectedView");

                    if (_SelectedView != null)
                    {
                        _SelectedView.Show();
                    }

                    SetIsSelected(Views);
                }
            }
        }
        /// <summary>
        /// Recursive pass over views and their SubViews: an item is marked selected when it is the
        /// selected view or when the selected view is one of its direct SubViews. Every other item
        /// is cleared.
        /// </summary>
        void SetIsSelected(IEnumerable<IView> enumerable)
        {
            foreach (var item in enumerable)
            {
                if (item == _SelectedView)
                {
                    item.IsSelected = true;

                }
                else if (item.SubViews.Contains(_SelectedView))
                {
                    item.IsSelected = true;
                }
                else
                {
                    item.IsSelected = false;
                }

                SetIsSelected(item.SubViews);
            }
        }
        /// <summary>
        /// Disposes every view in Views; it relies on Init having created the collection.
        /// </summary>
        public void Dispose()
        {
            foreach (var view in Views)
            {
                view.Dispose();
            }
        }

        /// <summary>
        /// License check that may end the process. Without a valid license the app enters
        /// evaluation mode and exits with code -1 when zero evaluation days remain. A light version
        /// exits with code 0. When the CustomApplication option is not licensed, the app also exits
        /// if activation fails and no evaluation days are left.
        /// </summary>
        public void CheckLicense()
        {
            if (!LicenseManager.CheckLicence())
            {
                LicenseManager.EnterInEvaluationMode();

                if (LicenseManager.GetEvaluationPeriodDaysLeft() == 0)
                {
                    MessageBoxResult result = MessageBox.Show(LocalizationManager.GetLocalizedString("Error__License_evaluation_expired", false),
                                            "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    Environment.Exit(-1);
                }
            }

            if (LicenseManager.IsLightVersion)
            {
                MessageBoxResult result = MessageBox.Show(LocalizationManager.GetLocalizedString("Error__Option_is_not_licensed", false),
                                        "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                Environment.Exit(0);
            }

            if (!LicenseManager.IsProductKeyOptionLicenced(Obnotec.TISIS.Common.License.EnumProductKeyOptions.CustomApplication))
            {
                if (!LicenseManager.IsLightVersion)
                {
                    if (LicenseManager.CheckActivation() == false)
                    {
                        if (LicenseManager.GetEvaluationPeriodDaysLeft() <= 0)
                        {
                            MessageBox.Show(LocalizationManager.GetLocalizedString("Error__Your_license_is_not_activated", false),
                                        "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                            Environment.Exit(0);
                        }
                    }
                }
            }
        }

        public List<string> ListFileOpen
        {
            get => _ListFileOpen;
            set => _ListFileOpen = value;
        }

        /// <summary>
        /// Raises PropertyChanged only when the whole collection is replaced; adding views is
        /// reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<IView> Views
        {
            get => _Views;
            set
            {
                _Views = value;
                OnPropertyChanged(@"Views");
            }
        }

        public CultureInfo CultureInfo
        {
            get => _CultureInfo;
            set
            {
                _CultureInfo = value;
                OnPropertyChanged(@"CultureInfo");
            }
        }

        public ConfigurationPath ConfigurationPath
        {
            get => _ConfigurationPath;
            set => _ConfigurationPath = value;
        }

        public HelpWindow HelpWindow
        {
            get => _HelpWindow;
            set => _HelpWindow = value;
        }

        public List<CompareParameterBase> CompareParameters
        {
            get => _CompareParameters;
            set => _CompareParameters = value;
        }

        public List<Parameter> ListParameters
        {
            get => _ListParameters;
            set => _ListParameters = value;
        }

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Checks for subscribers first, since raising an event with no handlers attached would
        /// throw NullReferenceException.
        /// </summary>
        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion
    }
}
