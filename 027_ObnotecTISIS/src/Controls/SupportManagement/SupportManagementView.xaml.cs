/*
 * A window for staging support package (TSPK) installs and removals, then applying them when the
 * user confirms. When a package is picked, it is read at once, and one SupportSettings entry is
 * added for each tool support it declares, grouped by machine type in the bound collection. The
 * window also records which entries came from which picked file. Removing an entry stages its
 * package file for deletion and takes it out of its group. On OK, the staged files are deleted,
 * the picked files are copied into the current machine's Supports folder, every remaining entry is
 * saved to the configured support file, and the window closes.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using TISIS.TspkManager;
using Obnotec.DNCLib;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Localization.Data.Serialization;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Windows.Helper;

namespace Obnotec.TISIS.Controls.SupportManagement
{
    /// <summary>
    ///     Interaction logic for SupportManagementView.xaml
    /// </summary>
    public partial class SupportManagementView : TISISWindow, INotifyPropertyChanged
    {
        #region Construction

        /// <summary>
        /// The collections are created before InitializeComponent, and DataContext is the window
        /// itself, so the XAML binds to these properties.
        /// </summary>
        public SupportManagementView()
        {
            MachineSupportSettings = new ObservableCollection<MachineSupportsSetting>();
            mListSettingsToRemove = new ObservableCollection<SupportSettings>();
            mListTspkToInstall = new ObservableCollection<string>();
            DefaultIsExpanded = false;
            DataContext = this;
            InitializeComponent();
        }

        #endregion

        #region Events definition

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The handler is copied to a local first, so a handler removed between the null check
            // and the call cannot cause a null invocation.
            PropertyChangedEventHandler eventHandler = PropertyChanged;
            if (eventHandler == null)
                return;
            eventHandler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        #region Methods definition

        /// <summary>
        /// The package is copied to a sibling ".tmp" file first, overwriting any leftover one. Only
        /// after that does the existing package get deleted and the copy moved into place, since
        /// File.Move fails when the target exists. For example, ".../Supports/a.tspk" is staged as
        /// ".../Supports/a.tspk.tmp".
        /// </summary>
        private void InstallOneTspk(string tspkPath, string destinationPath)
        {
            var temporaryPath = destinationPath + ".tmp";
            File.Copy(tspkPath, temporaryPath, true);

            if (File.Exists(destinationPath))
            {
                File.Delete(destinationPath);
            }

            File.Move(temporaryPath, destinationPath);

            var installResult = new TspkManagerResult();
            // The installed copy is read at its final location. The result object is not inspected
            // here.
            TspkManagerHelper.ReadTspk(destinationPath, installResult, EnumTspkType.Support, TspkManagerHelper.DefaultOptions);
        }

        #endregion

        #region Event handlers definition

        private void ButtonOk_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // All staged removals are deleted before any picked package is copied in.
            foreach (var supportSetting in mListSettingsToRemove)
            {
                File.Delete(supportSetting.AbsoluteTspkPath);
            }

            foreach (var tspkPath in mListTspkToInstall)
            {
                var tspkName = PathHelper.GetSafeFilename(tspkPath);
                // The target folder comes from MainViewModel.CurrentMachine, so MainViewModel must
                // be set before OK is pressed.
                var zipToUnpack = Path.Combine(MainViewModel.CurrentMachine.Paths.EnvironmentFolderPath, "Supports", tspkName);

                // If the TSPK already exist, ask before replacing it
                if (File.Exists(zipToUnpack))
                {
                    // If the user answers No, the existing file is kept. The settings read for
                    // this package at selection time are taken out of the list that is saved.
                    if (MessageBox.Show(LocalizationHelper.GetString("SupportAlreadyInstalledMessage", false),
                            "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        InstallOneTspk(tspkPath, zipToUnpack);
                    }
                    else
                    {
                        // Every group is searched because a package can add entries under several
                        // machine types. Removing an entry from a group that lacks it has no
                        // effect.
                        foreach (var machineSetting in MachineSupportSettings)
                        {
                            // Every path in mListTspkToInstall has a key here, because both are
                            // filled together in the install handler.
                            foreach (var pendingSetting in mPendingSettingsPerTspk[tspkPath])
                            {
                                machineSetting.SupportSettings.Remove(pendingSetting);
                            }
                        }
                    }
                }
                else
                {
                    InstallOneTspk(tspkPath, zipToUnpack);
                }
            }

            // The saved file holds every entry still present in any group, so staged installs and
            // removals are reflected only through MachineSupportSettings.
            var supportSettingsFile = new SupportsSettingsFile();

            foreach (var machineSetting in MachineSupportSettings)
            {
                foreach (var supportSettings in machineSetting.SupportSettings)
                {
                    supportSettingsFile.SupportSettings.Add(supportSettings);
                }
            }

            // Save configuration
            var supportSettingsPath = PathConfiguration.Instance.GetPath(EnumConfigurationPath.SupportSaveFile);
            supportSettingsFile.Save(supportSettingsPath);

            Close();
        }

        private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Cancel only closes the window. It does not apply the staged deletions or copies.
            Close();
        }

        private void ButtonUninstallTspk_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The button sits in a row whose DataContext is a SupportSettings. Any other
            // DataContext is ignored.
            var supportSetting = (_Sender as FrameworkElement)?.DataContext as SupportSettings;

            if (supportSetting != null)
            {
                // Gestion des listes de MachineSupportsSetting
                var existingMachineSupportsSetting = MachineSupportSettings.FirstOrDefault(result => result.SupportSettings.Contains(supportSetting));

                // The entry is staged for file deletion even when no group holds it.
                mListSettingsToRemove.Add(supportSetting);

                // Si trouvé supportFileExisting nous supprimons le MachineSupportsSetting de  la list
                if (existingMachineSupportsSetting != null)
                {
                    existingMachineSupportsSetting.SupportSettings.Remove(supportSetting);
                }
            }
        }

        private void ButtonInstallTspk_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = Utilities.CreateFilterString("TSPK", LocalizationHelper.GetString("TspkFileDescription", false));
            var nullable = openFileDialog.ShowDialog();
            // ShowDialog returns false or null when the dialog is cancelled.
            if (nullable != true)
                return;
            // A path that is already staged is ignored, so its pending list is never replaced or
            // filled twice.
            if (!mListTspkToInstall.Contains(openFileDialog.FileName))
            {
                // The stored TspkPath is built from this path id rather than from the folder path
                // used when copying.
                var environmentPathId = PathHelper.GetPathIdByPath(MainViewModel.CurrentMachine.Paths.EnvironmentFolderPath);
                mListTspkToInstall.Add(openFileDialog.FileName);
                mPendingSettingsPerTspk[openFileDialog.FileName] = new List<SupportSettings>();

                // new list of MachineSupportsSetting per Machine type
                var installResult = new TspkManagerResult();
                TspkManagerHelper.ReadTspk(openFileDialog.FileName, installResult, EnumTspkType.Support, TspkManagerHelper.DefaultOptions);

                foreach (var supportSettingsPerMachine in installResult.MachineSupportSettings)
                {
                    // Keys are parsed as EnumMachineType names. A key that names no member makes
                    // Enum.Parse throw.
                    var machineType = (EnumMachineType)Enum.Parse(typeof(EnumMachineType), supportSettingsPerMachine.Key);

                    // Gestion des listes de MachineSupportsSetting
                    var existingMachineSupportsSetting =
                        MachineSupportSettings.FirstOrDefault(result => result.MachineType == machineType);
                    // A group is created the first time a machine type is seen, so this handler
                    // adds at most one group per type.
                    if (existingMachineSupportsSetting == null)
                    {
                        existingMachineSupportsSetting = new MachineSupportsSetting();
                        existingMachineSupportsSetting.MachineType = machineType;
                        MachineSupportSettings.Add(existingMachineSupportsSetting);
                    }

                    foreach (var package in supportSettingsPerMachine.Value)
                    {
                        foreach (var toolSupport in package.ToolSupport)
                        {
                            // Construct the new SupportSettings to store in the configuration file
                            var supportSettings = new SupportSettings();

                            // Fill the information with to package
                            supportSettings.PathId = toolSupport.PathId;
                            supportSettings.Version = package.Tspk.Version;
                            supportSettings.ToolId = toolSupport.Id;
                            // Entries added from a picked package are always marked
                            // non-overridable.
                            supportSettings.Overridable = false;
                            supportSettings.LabelId = package.LabelId;

                            var tspkFileName = PathHelper.GetSafeFilename(package.Tspk.FilePath);
                            supportSettings.TspkPath = Path.Combine(environmentPathId, "Supports", tspkFileName);

                            // The label comes from the translation for the default language code.
                            // If that translation or the label id is missing, Label stays unset.
                            var languageFile = package.Translation.FirstOrDefault(result => result.Language == FileConfiguration.Default.LanguageCodeDefault);
                            if (languageFile != null)
                            {
                                var localizedString = languageFile.LocalizedString.FirstOrDefault(result => string.Equals(result.Id, toolSupport.Label));

                                if (localizedString != null)
                                {
                                    supportSettings.Label = localizedString.Value;
                                }
                            }

                            existingMachineSupportsSetting.SupportSettings.Add(supportSettings);
                            // This records which entries came from this file, so OK can withdraw
                            // them if the user declines to replace an existing package.
                            mPendingSettingsPerTspk[openFileDialog.FileName].Add(supportSettings);
                        }
                    }
                }
            }
        }

        #endregion

        private MainViewModel mMainViewModel;
        private ObservableCollection<MachineSupportsSetting> mMachineSupportSettings;
        private ObservableCollection<SupportSettings> mListSettingsToRemove;
        private ObservableCollection<string> mListTspkToInstall;
        /// <summary>
        /// The keys are the full paths picked in the file dialog, the same strings held in
        /// mListTspkToInstall.
        /// </summary>
        private Dictionary<string, List<SupportSettings>> mPendingSettingsPerTspk = new Dictionary<string, List<SupportSettings>>();
        private bool mDefaultIsExpanded;

        public bool DefaultIsExpanded
        {
            get
            {
                return mDefaultIsExpanded;
            }
            set
            {
                // Unlike the other properties, this one raises PropertyChanged only when the value
                // actually changes.
                if (value == mDefaultIsExpanded)
                    return;
                mDefaultIsExpanded = value;
                OnPropertyChanged(@"DefaultIsExpanded");
            }
        }

        public MainViewModel MainViewModel
        {
            get
            {
                return mMainViewModel;
            }
            set
            {
                mMainViewModel = value;
                OnPropertyChanged(@"MainViewModel");
            }
        }

        /// <summary>
        /// Groups in this collection are what OK saves, and the install handler adds new groups to
        /// it.
        /// </summary>
        public ObservableCollection<MachineSupportsSetting> MachineSupportSettings
        {
            get
            {
                return mMachineSupportSettings;
            }
            set
            {
                mMachineSupportSettings = value;
                OnPropertyChanged(@"MachineSupportSettings");
            }
        }
    }
}
