/*
 * Lists tool support package files, classifies each one against the machine-tool packages already
 * known, and installs the ones the user picks. GetToolArticle deserializes every path in Packages
 * into an AddSupportPackage entry. The buttons pass entries to AddArticle, which registers the
 * package with the TSPK catalog and appends one settings record per tool support. It then copies
 * the file into a folder beside MainViewModel.FilePath and saves the shared settings file. The
 * window is its own DataContext, so each property setter raises PropertyChanged to refresh the
 * bindings, and MainViewModel must be set before any package is classified or installed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using TISIS.TspkManager;
using Obnotec.DNCLib;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.OTCAdapters;
using Obnotec.TISIS.Common.OTCAdapters.OTCData;
using Obnotec.TISIS.Common.OTCAdapters.OTCEvents;
using Obnotec.TISIS.Common.OTCAdapters.OTCReply;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Common.TspkManager.Service;
using Obnotec.TISIS.Common.WcfServiceErrorHandler;
using Obnotec.TISIS.Common.Windows;
using Obnotec.TISIS.Common.XML;
using Obnotec.TISIS.Common.XML.Xml2Frm;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.MachineTools.Model;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS.Controls.AddNewArticlePackages
{
    /// <summary>
    /// Interaction logic for AddNewArticlePackage.xaml
    /// </summary>
    public partial class AddNewArticlePackage : TISISWindow, INotifyPropertyChanged
    {
        #region Fields

        private MainViewModel mainViewModel;
        private ObservableCollection<string> packages;
        private ObservableCollection<AddSupportPackage> addSupportPackages;
        private AddSupportPackage selectedPackage;
        private InfoPackage selectedInfoPackage;

        #endregion

        #region Properties

        public MainViewModel MainViewModel
        {
            get { return mainViewModel; }
            set
            {
                mainViewModel = value;
                OnPropertyChanged(Strings.AdaptateMainViewModel_DPName);
            }
        }

        public ObservableCollection<AddSupportPackage> AddSupportPackages
        {
            get { return addSupportPackages; }
            set
            {
                addSupportPackages = value;
                OnPropertyChanged(Strings.AddNewArticlePackage_DPPackages);
            }
        }

        public AddSupportPackage SelectedPackage
        {
            get { return selectedPackage; }
            set
            {
                selectedPackage = value;
                // Keeps SelectedInfoPackage in step with the selection, so clearing the selection
                // with null also clears the info panel instead of leaving the previous package's
                // data shown.
                SelectedInfoPackage = value == null ? null : value.SupportPackage.InfoPackage;
                OnPropertyChanged(Strings.AdaptateMainViewModel_DPPackage);
            }
        }

        public InfoPackage SelectedInfoPackage
        {
            get { return selectedInfoPackage; }
            set
            {
                selectedInfoPackage = value;
                OnPropertyChanged(Strings.AdaptateMainViewModel_DPInfoPackage);
            }
        }

        public ObservableCollection<string> Packages
        {
            get { return packages; }
            set
            {
                packages = value;
                OnPropertyChanged(Strings.AddNewArticlePackage_DPListPackages);
            }
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Constructors

        public AddNewArticlePackage()
        {
            // DataContext is assigned before InitializeComponent so the XAML bindings resolve
            // against this instance from the start, and both collections exist before
            // GetToolArticle or the bindings touch them.
            DataContext = this;
            Packages = new ObservableCollection<string>();
            AddSupportPackages = new ObservableCollection<AddSupportPackage>();

            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Opens and deserializes each path in Packages, then walks every EnumMachineType value. A
        /// machine type with no dictionary entry, or with no package sharing the type of the new
        /// package's first tool support, sets isToolArticle. Once set, neither flag is reset by
        /// later machine types. Example: type A has no entry, so isToolArticle becomes true; type B
        /// has a matching package at version 3 against a new version 2, so isToolEquipmentOTM
        /// becomes false. Every path yields exactly one entry, and an open or deserialize failure
        /// propagates out of the method.
        /// </summary>
        public bool GetToolArticle()
        {
            var result = true;
            IEnumerator<string> paths = Packages.GetEnumerator();

            while (paths.MoveNext())
            {
                string path = paths.Current;

                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    SupportPackage package = Serializers.Instance.Deserialize(fs);
                    bool isToolArticle = false;
                    bool isToolEquipmentOTM = true;
                    IEnumerator<EnumMachineType> enumerator = Enum.GetValues(typeof(EnumMachineType)).OfType<EnumMachineType>().GetEnumerator();

                    while (enumerator.MoveNext())
                    {
                        ObservableCollection<SupportPackage> supportPackages = null;

                        // The lookup is keyed first by the destination machine-tools directory
                        // from the configuration, then by the machine type's enum name.
                        if (!Dictionaries.Values.TryGetValue(MainViewModel.ConfigurationInfo.MachineToolsDirectoryDest, enumerator.Current.ToString(), out supportPackages))
                        {
                            isToolArticle = true;
                            continue;
                        }

                        supportPackages = Dictionaries.Values[MainViewModel.ConfigurationInfo.MachineToolsDirectoryDest][enumerator.Current.ToString()];

                        if (!supportPackages.Any(x => x.ToolSupports.Any(y => y.Type == package.ToolSupports.ElementAt(0).Type)))
                        {
                            isToolArticle = true;
                            continue;
                        }

                        // Only the first known package whose tool supports include the new
                        // package's first support type is compared; other matching packages are
                        // ignored.
                        SupportPackage supportPackage = supportPackages.FirstOrDefault(x => x.ToolSupports.Any(y => y.Type == package.ToolSupports.ElementAt(0).Type));

                        if (supportPackage != null)
                        {
                            // Here an installed package with an equal or newer version marks the
                            // new one as not an OTM update; an older version leaves the flag
                            // unchanged.
                            if (supportPackage.InfoPackage.Version >= package.InfoPackage.Version)
                            {
                                isToolEquipmentOTM = false;
                            }
                        }
                    }

                    string name = InfoPackage.GetNameFromPath(path);
                    AddSupportPackages.Add(new AddSupportPackage(package, path, isToolArticle, isToolEquipmentOTM, name));
                }
            }

            // The count includes entries left from earlier calls, because the collection is never
            // cleared here. The warning and false result appear only when nothing at all is
            // listed.
            if (AddSupportPackages.Count <= 0)
            {
                MessageBoxResult messageBoxResult =
                    MessageBox.Show(Strings.AddNewArticlePackagesControl_TxtFileNotLoaded, "", MessageBoxButton.OK,
                        MessageBoxImage.Warning);
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Copies the delegate into a local so a subscriber removed between the null check and the
        /// call cannot cause a null invocation. Every setter in this class passes an explicit
        /// resource string, so the caller-name default is used only when no argument is given.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        /// <summary>
        /// Overwrites any existing file at targetPath, then registers the copied file with the
        /// catalog. Since AddArticle has already registered the source path, each install calls
        /// AddPackage twice, once per location.
        /// </summary>
        private void SaveTspkInFolder(string sourcePath, string targetPath)
        {
            File.Copy(sourcePath, targetPath, true);

            var tspkManagerResult = TspkManagerService.GetTspkCatalog();
            TspkManagerCommands.AddPackage(targetPath, tspkManagerResult, EnumTspkType.OTC, TspkManagerService.GetTspkPath());
        }

        /// <summary>
        /// For a package containing a ToolTurret support, the user must confirm first. Answering No
        /// returns before any folder, catalog or settings change is made.
        /// </summary>
        private void AddArticle(AddSupportPackage addPkg)
        {
            if (addPkg.SupportPackage.ToolSupports.Select(x => x.Type).Contains(SupportType.ToolTurret))
            {
                var messageBoxResult = MessageBox.Show(string.Concat(new[] { Strings.DISCLAIMER_Message_ForOTM_Version_01, Environment.NewLine, addPkg.SupportPackage.ToolSupports.ElementAt(0).Type.ToString(), Environment.NewLine, Strings.DISCLAIMER_Message_ForOTM_Version_02 }), "",
                    MessageBoxButton.YesNo, MessageBoxImage.Asterisk);
                if (messageBoxResult == MessageBoxResult.No)
                    return;
            }

            // The folder name is the Strings.Tsk_extension text followed by the article number
            // without its extension, under the directory of MainViewModel.FilePath. For example,
            // FilePath "C:\d\m.xml" with article "A1.tspk" gives "C:\d\" plus that text plus "A1".
            // Strings.Tsk_name is the file name inside that folder.
            var targetPath = Path.Combine(Path.GetDirectoryName(MainViewModel.FilePath), Strings.Tsk_extension + Path.GetFileNameWithoutExtension(addPkg.SupportPackage.DefaultArticleNumber), Strings.Tsk_name);

            // The folder must exist before SaveTspkInFolder copies into it, or File.Copy fails.
            if (!Directory.Exists(Path.Combine(Path.GetDirectoryName(MainViewModel.FilePath), Strings.Tsk_extension + Path.GetFileNameWithoutExtension(addPkg.SupportPackage.DefaultArticleNumber))))
            {
                Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(MainViewModel.FilePath), Strings.Tsk_extension + Path.GetFileNameWithoutExtension(addPkg.SupportPackage.DefaultArticleNumber)));
            }

            var tspkManagerResult = TspkManagerService.GetTspkCatalog();
            TspkManagerCommands.AddPackage(addPkg.PackagePath, tspkManagerResult, EnumTspkType.OTC, TspkManagerService.GetTspkPath());
            // These settings records are only added in memory; they reach disk at the Save call
            // after the file copy. If the copy throws, the records stay unsaved in the shared
            // instance.
            SupportsSettingsFile supportsSettingsFile = SupportsSettingsFile.Instance;
            // Settings are added for every tool support of the package just registered, all with
            // this package's title and target path.
            SupportPackage supportPackage = addPkg.SupportPackage;
            foreach (ToolSupport toolSupport in supportPackage.ToolSupports)
            {
                SupportSettings supportSettings = new SupportSettings();
                // The machine-tools article number differs per tool support, while the tool
                // article number and title are taken from the package and are the same for all
                // records.
                supportSettings.MachineToolsArticleNo = ToolSupport.GetArticleNumberForOTMversion1(toolSupport);
                supportSettings.ToolArticleNumber = InfoPackage.GetToolArticleNumberFromPackage(supportPackage);
                supportSettings.TypeTsc = toolSupport.Type;
                supportSettings.Title = Path.GetFileNameWithoutExtension(addPkg.SupportPackage.DefaultArticleNumber);
                supportSettings.RelativeSupportPath = targetPath;

                supportsSettingsFile.SupportSettings.Add(supportSettings);
            }

            SaveTspkInFolder(addPkg.PackagePath, targetPath);

            // The settings file is written once per installed article, so installing several
            // packages saves it several times.
            string targetFilePath = Path.Combine(SpecialDirectoryManager.GetTISIS_Dir(), Strings.SupportFolder_name, Strings.SupportsSettingsFile_name);
            supportsSettingsFile.Save(targetFilePath);
        }

        private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Close();
        }

        /// <summary>
        /// Installs only the highlighted package and leaves the window open. Unchecking the entry
        /// afterwards keeps a later install-all from installing it a second time.
        /// </summary>
        private void ButtonAddingPackage_OnClick(object _Sender, RoutedEventArgs _E)
        {
            if (SelectedPackage != null)
            {
                AddArticle(SelectedPackage);

                SelectedPackage.isChecked = false;
                var popupWindow = new PopupWindow(Strings.AddNewArticlePackagesControl_TxtAlertInstallPackage, "", MessageBoxButton.OK, MessageBoxImage.Question, true);
                popupWindow.Owner = this;
                popupWindow.ShowDialog();
            }
        }

        private void ButtonAddingAllPackage_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Lazily filters to checked entries; AddArticle does not change the collection, so
            // enumerating it while installing is not disturbed.
            IEnumerator<AddSupportPackage> enumerator = AddSupportPackages.Where(x => x.isChecked).GetEnumerator();

            while (enumerator.MoveNext())
            {
                AddSupportPackage pkg = enumerator.Current;

                AddArticle(pkg);
            }

            // After installing, the list and path collection are emptied and the window closes.
            // The confirmation popup is still shown when no entry was checked.
            AddSupportPackages.Clear();
            Packages = null;

            var popupWindow = new PopupWindow(Strings.AddNewArticlePackagesControl_TxtAlertInstallPackage, "", MessageBoxButton.OK, MessageBoxImage.Question, true);
            popupWindow.Owner = this;
            popupWindow.ShowDialog();

            Close();
        }
        #endregion

        /// <summary>
        /// Escape closes the window without installing anything, the same as the Cancel button.
        /// </summary>
        private void AddNewArticlePackage_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
            if (_E.Key == Key.Escape)
                Close();
        }
    }
}
