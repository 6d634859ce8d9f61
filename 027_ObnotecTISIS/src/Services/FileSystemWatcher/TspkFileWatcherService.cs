/*
 * Keeps the view model's grouped support packages in step with a watched folder on disk.
 * Initialize must run before Start, because Start reads the folder path that Initialize copies
 * from the configuration. Start creates the folder if it is missing and subscribes to create,
 * rename and delete events. Each handler compares the folder's last write time with prevWrite,
 * which all three handlers share, and skips the event when the two are equal. Created and renamed
 * files are imported and added to their groups. Deleted and old names are removed by matching full
 * paths.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

using Singletons;
using Obnotec.TISIS.Common.Data;
using Obnotec.TISIS.Common.Lib;
using Obnotec.TISIS.Common.Util;
using Obnotec.TISIS.Help.Client;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Service;

namespace Obnotec.TISIS.Services.FileSystemWatcher
{
    /// <summary>
    /// Service that links the folder watcher to the package lists held by MainViewModel.
    /// </summary>
    public class TspkFileWatcherService : IService
    {
        /// <summary>
        /// Set by Initialize; every handler reads and changes its SupportPackages dictionary.
        /// </summary>
        private MainViewModel _MainViewModel;
        private bool balladero;
        /// <summary>
        /// Copied once in Initialize, so a later change to the configuration does not move the
        /// watcher.
        /// </summary>
        private string folderpath;
        private System.IO.FileSystemWatcher fileSystemWatcher;

        /// <summary>
        /// Folder write time of the last event that was handled; starting at MinValue lets the
        /// first event through.
        /// </summary>
        private System.DateTime prevWrite = DateTime.MinValue;

        public TspkFileWatcherService()
        {
        }

        public void Initialize(MainViewModel _MainViewModel)
        {
            this._MainViewModel = _MainViewModel;
            this.folderpath = this._MainViewModel.AppSettings.ConfigConfiguration.ObservingFolder;
        }

        public void Start()
        {
            // The watcher is built before the path check, so an empty path leaves it without a
            // path, filter or handlers.
            fileSystemWatcher = new System.IO.FileSystemWatcher();

            if (string.IsNullOrEmpty(folderpath))
            {
                return;
            }

            if (!string.IsNullOrEmpty(folderpath))
            {
                // Creates the folder when it is missing and does nothing if it already exists.
                DirectoryInfo di = Directory.CreateDirectory(folderpath);
            }

            fileSystemWatcher.Path = Path.GetFullPath(folderpath);
            // Only names that match this filter raise events.
            fileSystemWatcher.Filter = StringResources.ReadInternedString(66455);

            // Changed is not subscribed, so editing a file in place raises none of these handlers.
            fileSystemWatcher.Deleted += OnPackageDeleted;
            fileSystemWatcher.Created += OnPackageCreated;
            fileSystemWatcher.Renamed += OnPackageRenamed;

            // Events are switched on last, after all three handlers are attached.
            fileSystemWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Handles a rename: the entry under the old name is removed, and the file under its new
        /// name is imported and added to its group.
        /// </summary>
        private void OnPackageRenamed(object sender, RenamedEventArgs e)
        {
            // A second event that leaves the folder's write time unchanged is treated as already
            // handled and skipped.
            var path = Path.GetFullPath(folderpath);
            var writeTime = File.GetLastWriteTime(path);
            if (writeTime != prevWrite)
            {
                // e.OldName is relative to the watched folder, so it is joined to the full folder
                // path to match FileInfo.FullName.
                var oldFile = string.Concat(path, StringResources.ReadInternedString(38540), e.OldName);
                foreach (var oldGroup in _MainViewModel.SupportPackages)
                {
                    var oldPackage = oldGroup.Value.FirstOrDefault(x => x.FileInfo.FullName == oldFile);
                    if (oldPackage != null)
                    {
                        oldGroup.Value.Remove(oldPackage);
                        // Only the first matching package is removed; the search stops at that
                        // group, and a group left empty stays in the dictionary.
                        break;
                    }
                }

                var changedFile = string.Concat(path, StringResources.ReadInternedString(38540), e.Name);
                var ret = new global::TISIS.TspkManager.TspkManagerResult();
                // The import fills ret.NewPackages, keyed by group name.
                HelperFunctions.ImportPkgAndUpdate(changedFile, ret, Package.Model.EnumTspkType.Undefined, UserPreference.LanguageDic);
                foreach (var group in ret.NewPackages)
                {
                    var groupName = group.Key;
                    // A group missing from the dictionary is created before its packages are
                    // added.
                    if (!_MainViewModel.SupportPackages.ContainsKey(groupName))
                    {
                        var tmp = new ObservableCollection<SupportPackage>();
                        _MainViewModel.SupportPackages.Add(groupName, tmp);
                    }

                    foreach (var item in group.Value)
                    {
                        _MainViewModel.SupportPackages[groupName].Add(item);
                        // The key is part of the package name, lowercased; when the key is already
                        // present, the path stored first is kept.
                        if (!TargetPC.ChangedFiles.ContainsKey(item.Name.Substring(ResourceReader.ReadInt32(27548)).ToLower()))
                        {
                            TargetPC.ChangedFiles.Add(item.Name.Substring(ResourceReader.ReadInt32(27552)).ToLower(), item.FilePath);
                        }
                        foreach (var lf in item.Languages)
                        {
                            // Any failure while setting a language file is ignored, so the
                            // remaining languages are still processed.
                            try
                            {
                                UserPreference.GetLanguage(lf.PackageId).LanguageFile = lf;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                // The timestamp is stored only after the event has been processed.
                prevWrite = writeTime;
            }
        }

        /// <summary>
        /// Imports the new file and adds its packages to their groups, the same way the rename
        /// handler does.
        /// </summary>
        private void OnPackageCreated(object sender, FileSystemEventArgs e)
        {
            var path = Path.GetFullPath(folderpath);
            var writeTime = File.GetLastWriteTime(path);
            if (writeTime != prevWrite)
            {
                var changedFile = string.Concat(path, StringResources.ReadInternedString(38540), e.Name);
                var ret = new global::TISIS.TspkManager.TspkManagerResult();
                HelperFunctions.ImportPkgAndUpdate(changedFile, ret, Package.Model.EnumTspkType.Undefined, UserPreference.LanguageDic);
                foreach (var group in ret.NewPackages)
                {
                    var groupName = group.Key;
                    if (!_MainViewModel.SupportPackages.ContainsKey(groupName))
                    {
                        var tmp = new ObservableCollection<SupportPackage>();
                        _MainViewModel.SupportPackages.Add(groupName, tmp);
                    }

                    foreach (var item in group.Value)
                    {
                        _MainViewModel.SupportPackages[groupName].Add(item);
                        if (!TargetPC.ChangedFiles.ContainsKey(item.Name.Substring(ResourceReader.ReadInt32(27560)).ToLower()))
                        {
                            TargetPC.ChangedFiles.Add(item.Name.Substring(ResourceReader.ReadInt32(27564)).ToLower(), item.FilePath);
                        }
                        foreach (var lf in item.Languages)
                        {
                            try
                            {
                                UserPreference.GetLanguage(lf.PackageId).LanguageFile = lf;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }

                prevWrite = writeTime;
            }
        }

        /// <summary>
        /// Removes the package whose file path matches the deleted file, then records the folder's
        /// write time.
        /// </summary>
        private void OnPackageDeleted(object sender, FileSystemEventArgs e)
        {
            var path = Path.GetFullPath(folderpath);
            var writeTime = File.GetLastWriteTime(path);
            if (writeTime != prevWrite)
            {
                string folderName = "";
                SupportPackage deletedPackage = null;
                var deletedFile = string.Concat(path, StringResources.ReadInternedString(38540), e.Name);
                foreach (var group in _MainViewModel.SupportPackages)
                {
                    foreach (var item in group.Value)
                    {
                        // The break leaves only the inner loop, so a match in a later group
                        // replaces an earlier one.
                        if (deletedFile == item.FileInfo.FullName)
                        {
                            folderName = group.Key;
                            deletedPackage = item;
                            break;
                        }
                    }
                }

                if (deletedPackage != null)
                {
                    // The owning group is looked up again by the key that was saved during the
                    // search.
                    var owningGroup = _MainViewModel.SupportPackages.FirstOrDefault(x => x.Key == folderName);
                    owningGroup.Value.Remove(deletedPackage);
                }

                prevWrite = writeTime;
            }
        }

        /// <summary>
        /// Has no body; the watcher and its handlers set up in Start stay in place.
        /// </summary>
        public void Stop()
        {
        }
    }
}
