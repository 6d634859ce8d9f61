/*
 * Reloads the active tab's program whenever a file in the current project's program folder
 * changes, and moves the watch to a new folder when the selected tab changes. Initialize must run
 * before Start, because Start uses the folder and view model that Initialize stores. Suspend and
 * Resume only gate reloads caused by file events; a tab change still reloads while suspended.
 */
using System;
using System.ComponentModel;
using System.IO;
using Obnotec.DNCLib;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.PathConfiguration;
using TISIS;

namespace Obnotec.TISIS.Services.FileSystemWatcher
{
    /// <summary>
    /// Service to watch changes in sub-program files when the user opens a sub-program tab page
    /// when the sub-program tab page is on sincronization
    /// </summary>
    public class SubProgramFileWatcherService : IService
    {
        private MainViewModel _mainViewModel;

        /// <summary>
        /// Set in Initialize and replaced on every selected-tab change, even when the new folder
        /// does not exist.
        /// </summary>
        private string _watchedProgramFolder;

        private System.IO.FileSystemWatcher _fileSystemWatcher; //File system watcher in the directory of the program

        private bool _bIsSuspended; //when the view changes this property willbe used to suspend program reload

        public SubProgramFileWatcherService()
        {
            _bIsSuspended = false;

        }

        public void Initialize(MainViewModel _MainViewModel)
        {
            this._mainViewModel = _MainViewModel;
            _watchedProgramFolder = DataModule.GetCurrentProgramFolder(this._mainViewModel.ProjectManager.CurrentProject);
            // SelectionChanged listens for tab switches through the project's PropertyChanged;
            // Stop removes this handler.
            this._mainViewModel.ProjectManager.CurrentProject.PropertyChanged += new PropertyChangedEventHandler(SelectionChanged);
        }

        public void Suspend()
        {
            _bIsSuspended = true;
        }

        public void Resume()
        {
            _bIsSuspended = false;
        }

        public void Start()
        {
            // Loads the active program once, so the tab reflects the files before any change event
            // arrives.
            DataModule.LoadActiveProgramFileFromTabPage(this._mainViewModel);
            _fileSystemWatcher = new System.IO.FileSystemWatcher();
            if (!System.IO.Directory.Exists(_watchedProgramFolder))
            {
                try
                {
                    System.IO.DirectoryInfo df = System.IO.Directory.CreateDirectory(_watchedProgramFolder);
                }
                catch (Exception)
                {
                    // If the folder cannot be created, the watcher is left with no path and with
                    // events off, so no file change is reported.
                    return;
                }
            }
            _fileSystemWatcher.Path = System.IO.Path.GetFullPath(_watchedProgramFolder);
            // The filter comes from the description of EnumComponentExtension.All, and every event
            // the watcher raises is handled the same way.
            _fileSystemWatcher.Filter = EnumComponentExtension.All.ToEnumDescription();
            _fileSystemWatcher.Changed += new FileSystemEventHandler(FileChanged);
            _fileSystemWatcher.Created += new FileSystemEventHandler(FileChanged);
            _fileSystemWatcher.Deleted += new FileSystemEventHandler(FileChanged);
            // RenamedEventArgs derives from FileSystemEventArgs, so FileChanged can also handle
            // renames through a RenamedEventHandler.
            _fileSystemWatcher.Renamed += new RenamedEventHandler(FileChanged);
            _fileSystemWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Ignores which file changed and reloads the active program as a whole.
        /// </summary>
        private void FileChanged(object sender, FileSystemEventArgs e)
        {
            if (_bIsSuspended)
            {
                return;
            }
            DataModule.LoadActiveProgramFileFromTabPage(this._mainViewModel);
        }

        private void SelectionChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == MainViewModel.SelectedTabProperty)
            {
                _watchedProgramFolder = DataModule.GetCurrentProgramFolder(this._mainViewModel.ProjectManager.CurrentProject);

                DataModule.LoadActiveProgramFileFromTabPage(this._mainViewModel);
                // If the new folder is missing, the watcher keeps its old path while
                // _watchedProgramFolder already holds the new one.
                if (!Directory.Exists(_watchedProgramFolder))
                {
                    return;
                }
                _fileSystemWatcher.Path = System.IO.Path.GetFullPath(_watchedProgramFolder);
            }
        }


        public void Stop()
        {
            // Removal with a new delegate works because delegates compare equal when they wrap the
            // same method on the same instance; the watcher itself stays enabled.
            _fileSystemWatcher.Changed -= new FileSystemEventHandler(FileChanged);
            _fileSystemWatcher.Created -= new FileSystemEventHandler(FileChanged);
            _fileSystemWatcher.Deleted -= new FileSystemEventHandler(FileChanged);
            _fileSystemWatcher.Renamed -= new RenamedEventHandler(FileChanged);
            this._mainViewModel.ProjectManager.CurrentProject.PropertyChanged -= new PropertyChangedEventHandler(SelectionChanged);
        }
    }
}
