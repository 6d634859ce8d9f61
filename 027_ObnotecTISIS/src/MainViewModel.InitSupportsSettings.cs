/*
 * Loads the current machine's supports settings XML and brings it in line with the tools in
 * SupportPackages. Entries are matched to tools by SupportFile: matched entries get fresh
 * properties, unmatched tools get new entries, and entries no tool matches are dropped. The file
 * is written back only after an addition or removal. When no file exists, one is built from every
 * tool and written. The remaining members expose shared objects as properties whose setters raise
 * PropertyChanged through OnPropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Controls.MainTabItem;
using Obnotec.TISIS.MRU;
using Obnotec.TISIS.SettingsManagement;
using TISIS.Helpers;
using Obnotec.TISIS.Commands;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Services.RSSFeed;
using System.IO;
using MahApps.Metro;
using Obnotec.TISIS.Common.Colors;
using System.ComponentModel;
using Obnotec.TISIS.ToolsManagement.ManageToolsSupports;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Services.Focas.Data;
using LanbeNor.Client;
using Obnotec.TISIS.Notifications;
using Obnotec.TISIS.Library;
using SolroTro.ServiceInterface;
using TISIS.UserRights;
using Obnotec.TISIS.Controls.SupportManagement;
using LanbeNor.Client.Controls;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS
{
    /// <summary>
    /// This class handle the mvvm in the main window.
    /// </summary>
#pragma warning disable CS0067
    public partial class MainViewModel : INotifyPropertyChanged, IDisposable, IMachineManager, Obnotec.TISIS.Monitoring.IThreadingManager
#pragma warning restore CS0067
    {

        /// <summary>
        /// Intialize supports settings.
        /// </summary>
        protected void InitSupportsSettings() {
            // The path comes from the current machine's ini file, so a current machine must be set
            // before this runs.
            string supportsSettingsFolderFilePath = PathConfigurationManager.GetPath(
                MachineManager.GetCurrentMachine().IniFile.Path,
                EnumConfigurationPath.SupportsSettingsFolder);

            // Only the parent folder is created here, so that the later Serialize call has a
            // folder to write the file into.
            if (!Directory.Exists(Path.GetDirectoryName(supportsSettingsFolderFilePath))) {
                DirectoryInfo directory = Directory.CreateDirectory(Path.GetDirectoryName(supportsSettingsFolderFilePath));
            }

            if (File.Exists(supportsSettingsFolderFilePath)) {
                // A null result from deserializing falls back to an empty settings object below,
                // so later code never works on null.
                SupportsSettingsFile = XmlHelper.Deserialize<SupportsSettingsFile>(supportsSettingsFolderFilePath);
                // Holds the candidates for removal. It starts as a new collection with the same
                // entry objects, and each matched entry is removed from it. Because the objects
                // are shared, what is left after the loops can be removed from the real list by
                // reference.
                SupportsSettingsFile obsoleteSupports = new SupportsSettingsFile();

                if (SupportsSettingsFile == null) {
                    SupportsSettingsFile = new SupportsSettingsFile();
                }

                obsoleteSupports.ToolsSupports = new ObservableCollection<SupportSettings>(SupportsSettingsFile.ToolsSupports);
                bool needToSave = false;

                foreach (var pair in SupportPackages) {
                    foreach (SupportPackage supportPackage in pair.Value) {
                        foreach (ToolSupport tool in supportPackage.Tools) {
                            // Only the first entry with a given SupportFile is kept. For example,
                            // with entries A and A2 on the same file and a tool using that file, A
                            // is updated and A2 stays in obsoleteSupports and is removed. If two
                            // tools share one file, both update A and the later SetProperties call
                            // wins.
                            SupportSettings supportSettings = SupportsSettingsFile.ToolsSupports.FirstOrDefault(st => st.SupportFile == tool.SupportFile);
                            if (supportSettings != null) {
                                bool status = obsoleteSupports.ToolsSupports.Remove(supportSettings);
                                // Refreshing properties does not set needToSave, so these changes
                                // are written to disk only when an addition or removal in the same
                                // run triggers a save.
                                supportSettings.SetProperties(tool.Properties);
                            } else {
                                SupportSettings mySupportSettings = new SupportSettings();
                                mySupportSettings.SetEnumMachineName(tool.MachineName);
                                mySupportSettings.DisplayCompleteName = tool.Name;
                                mySupportSettings.IsFromFocas = false;
                                mySupportSettings.AutoOriginEnabled = supportPackage.AutoOriginEnabled;
                                mySupportSettings.ProgramPieces = new ObservableCollection<ProgramPiece>(supportPackage.ProgramPieces);
                                // SelectedProgramPiece is null when the package has no program
                                // pieces.
                                mySupportSettings.SelectedProgramPiece = supportPackage.ProgramPieces.FirstOrDefault();
                                mySupportSettings.SetProperties(tool.Properties);
                                SupportsSettingsFile.ToolsSupports.Add(mySupportSettings);
                                needToSave = true;
                            }
                        }
                    }
                }
                // The loop runs over the separate obsoleteSupports list, so removing items from
                // SupportsSettingsFile.ToolsSupports does not change the collection being
                // enumerated.
                foreach (SupportSettings item in obsoleteSupports.ToolsSupports) {
                    bool status = SupportsSettingsFile.ToolsSupports.Remove(item);
                    needToSave = true;
                }
                if (needToSave) {
                    XmlHelper.Serialize(SupportsSettingsFile, supportsSettingsFolderFilePath);
                }
            } else {
                // If supports settings not exist
                SupportsSettingsFile = new SupportsSettingsFile();
                // Every tool of every package gets an entry, built the same way as new tools in
                // the branch above.
                foreach (var pair in SupportPackages) {
                    foreach (SupportPackage supportPackage in pair.Value) {
                        foreach (ToolSupport tool in supportPackage.Tools) {
                            SupportSettings supportSettings = new SupportSettings();
                            supportSettings.SetEnumMachineName(tool.MachineName);
                            supportSettings.DisplayCompleteName = tool.Name;
                            supportSettings.IsFromFocas = false;
                            supportSettings.AutoOriginEnabled = supportPackage.AutoOriginEnabled;
                            supportSettings.ProgramPieces = new ObservableCollection<ProgramPiece>(supportPackage.ProgramPieces);
                            supportSettings.SelectedProgramPiece = supportPackage.ProgramPieces.FirstOrDefault();
                            supportSettings.SetProperties(tool.Properties);
                            SupportsSettingsFile.ToolsSupports.Add(supportSettings);
                        }
                    }
                }
                // The file is always written in this branch, even when SupportPackages holds no
                // tools, which gives an empty settings file.
                XmlHelper.Serialize(SupportsSettingsFile, supportsSettingsFolderFilePath);
            }
        }

        /// <summary>
        /// Grants access to the MRU for other viewmodels
        /// </summary>
        public MRUStore MRUStore {
            get { return m_MruStore; }
            // The setter raises PropertyChanged on every assignment, even when the same instance
            // is assigned again.
            set {
                m_MruStore = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Grants access to the news feed for other viewmodels
        /// </summary>
        public Feed NewsFeed
        {
            get { return m_NewsFeed; }
            // Like every setter here, this raises the change with the name "NewsFeed", which
            // CallerMemberName supplies.
            set
            {
                m_NewsFeed = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Grants access to the tips feed for other viewmodels
        /// </summary>
        public Feed TipsFeed
        {
            get { return m_TipsFeed; }
            // Assigning a new Feed raises the change so that bound views see the new instance.
            set
            {
                m_TipsFeed = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Relate wait screen to machine.
        /// </summary>
        public WaitScreenInfo WaitScreenInfo {
            get { return m_WaitScreenInfo; }
            // Raises the change unconditionally, so bindings reread WaitScreenInfo each time it is
            // set.
            set {
                m_WaitScreenInfo = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Grants access to the notification manager for other viewmodels
        /// </summary>
        public NotificationManager NotificationManager
        {
            get { return m_NotificationManager; }
            // Raises the change so that viewmodels bound to the manager pick up the new instance.
            set
            {
                m_NotificationManager = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Grants access to the library manager for other viewmodels
        /// </summary>
        public LibraryManager LibraryManager
        {
            get { return m_LibraryManager; }
            // Raises the change with the name "LibraryManager" on every assignment.
            set
            {
                m_LibraryManager = value;
                OnPropertyChanged();
            }
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void OnPropertyChanged(
            [CallerMemberName] string _PropertyName = null)
        {
            // With no subscribers, the null-conditional call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
