/*
 * Keeps the main view model's support settings in step with the supports settings XML file on
 * disk. Start points a FileSystemWatcher at that file's directory, and each Changed event reloads
 * the file when its write time is newer than the last one handled, retrying while the file is
 * locked. After loading, each setting is matched to a tool support by Bezugspunkt and NrTool and
 * takes that tool's Number, and settings that no tool matches are dropped. Initialize must run
 * before Start so that the view model is set when events arrive.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Package;
using Obnotec.TISIS.Package.Model;
using TISIS;

namespace Obnotec.TISIS.Services.FileSystemWatcher
{
    public class SupportSettingWatcherService : IService
    {
        private bool _bIsDialogOpenned;

        private MainViewModel _mainViewModel;

        private System.IO.FileSystemWatcher _fileSystemWatcher; //File system watcher in the directory of the program

        /// <summary>
        /// Starting at DateTime.MinValue lets the first change through, and repeated Changed events
        /// for the same write are skipped.
        /// </summary>
        private DateTime _lastModification = DateTime.MinValue;

        public SupportSettingWatcherService()
        {
        }

        public void Initialize(MainViewModel _MainViewModel)
        {
            this._mainViewModel = _MainViewModel;
        }

        public void Start()
        {
            _fileSystemWatcher = new System.IO.FileSystemWatcher();
            _fileSystemWatcher.Path = System.IO.Path.GetFullPath(SupportsSettingsFile.GetSupportsSettingsFileDirectory());
            _fileSystemWatcher.Filter = EnumComponentExtension.Xml.ToEnumDescription(); //only watch for the changes of the xml file 
            _fileSystemWatcher.Changed += OnChanged;
            _fileSystemWatcher.EnableRaisingEvents = true;
        }

        private void OnChanged(object sender, FileSystemEventArgs e)
        {
            // The event's file name is not used, so a change to any file in the directory that
            // passes the filter reloads this configured path.
            string watchingFile = PathConfigurationManager.Instance.GetPath(EnumConfigurationPath.SupportsSettingsFile);
            // Example: with _lastModification at 10:00:00, a write at 10:00:05 reloads; a second
            // event for the same write reads 10:00:05 again and is skipped.
            DateTime lastModify = File.GetLastWriteTime(watchingFile);
            if (lastModify > _lastModification) //for the limitation the updating frequency
            {
                bool TO_TRY = true;
                int attempts = 0;
                while (TO_TRY)
                {
                    try
                    {
                        this._mainViewModel.SupportsSettings = SupportsSettingsFile.LoadFromFile(watchingFile);
                        // Because TO_TRY is cleared before the matching below, an exception thrown
                        // during matching ends the loop after one sleep instead of loading the
                        // file again.
                        TO_TRY = false; //if the program can be opened, then stop to try to reload the supports settings files 
                        SupportsSettingsFile notMatchedSupportsSettings = new SupportsSettingsFile();
                        if (this._mainViewModel.SupportsSettings == null)
                        {
                            this._mainViewModel.SupportsSettings = new SupportsSettingsFile();
                        }
                        // A separate copy that loses each entry a tool matches, so it ends with
                        // only the unmatched settings while the list being searched stays whole.
                        notMatchedSupportsSettings.SupportsSettings = new ObservableCollection<SupportSettings>(this._mainViewModel.SupportsSettings.SupportsSettings);

                        foreach (var supportCategory in this._mainViewModel.Supports)
                        {
                            foreach (var support in supportCategory.Value)//every tool support
                            {
                                foreach (var TOOL in support.ToolSupports) //every tool
                                {
                                    // Only the first setting with the same Bezugspunkt and NrTool
                                    // is taken; if several tools match one setting, the last tool
                                    // visited sets its Number.
                                    SupportSettings aSupportTool = this._mainViewModel.SupportsSettings.SupportsSettings.FirstOrDefault(toolInformationFormSupport =>
                                            toolInformationFormSupport.Bezugspunkt == TOOL.Bezugspunkt && toolInformationFormSupport.NrTool == TOOL.NrTool);
                                    if (aSupportTool != null)
                                    {
                                        notMatchedSupportsSettings.SupportsSettings.Remove(aSupportTool);
                                        aSupportTool.Number = TOOL.Number;
                                    }
                                }
                            }
                        }

                        // Example: settings A, B and C with tools matching A and C leave only B in
                        // the copy, so B is removed here, and A and C keep the tools' numbers.
                        foreach (var aSupport in notMatchedSupportsSettings.SupportsSettings)
                        {
                            this._mainViewModel.SupportsSettings.SupportsSettings.Remove(aSupport);
                        }
                    }
                    catch (Exception ex)
                    {
                        // An IOException (file locked or missing) is retried every 100 ms, at
                        // most 50 times; any other error stops at once.
                        if (!(ex is IOException) || ++attempts >= 50)
                        {
                            TO_TRY = false;
                        }
                        // The sleep also runs on the pass that ends the loop, so every failure
                        // holds the watcher callback for at least 100 ms.
                        System.Threading.Thread.Sleep(100);
                    }
                }
                // Recorded even when an error ended the attempts, so that write time is not
                // retried.
                _lastModification = lastModify;
            }
        }

        public void Stop()
        {
        }
    }
}
