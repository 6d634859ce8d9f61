using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Obnotec.DNCLib;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.Service;
using Obnotec.TISIS.Common.PathConfiguration;
using TISIS;

namespace Obnotec.TISIS.Services.FileSystemWatcher
{
    public class FeatureSettingWatcherService : IService
    {
        private MainViewModel _mainViewModel;

        private System.IO.FileSystemWatcher _fileSystemWatcher; //File system watcher in the directory of the program

        private DateTime _lastModification = DateTime.MinValue;

        public FeatureSettingWatcherService()
        {
        }

        public void Initialize(MainViewModel _MainViewModel)
        {
            this._mainViewModel = _MainViewModel;
        }

        public void Start()
        {
            _fileSystemWatcher = new System.IO.FileSystemWatcher();
            // The directory is created if missing, so a first run with no feature files still gets
            // a watcher. A failure to create it propagates out of Start.
            string watchingFileDirectory = Package.Model.Feature.GetFeatureSettingFileDirectory();
            if (!System.IO.Directory.Exists(watchingFileDirectory))
            {
                System.IO.DirectoryInfo df = System.IO.Directory.CreateDirectory(watchingFileDirectory);
            }
            _fileSystemWatcher.Path = System.IO.Path.GetFullPath(watchingFileDirectory);
            _fileSystemWatcher.Filter = "*" + EnumComponentExtension.JSon.ToEnumDescription(); //only watch for the changes of the json file 
            _fileSystemWatcher.Changed += OnChanged;
            _fileSystemWatcher.EnableRaisingEvents = true; //when the service starts, the watcher begins to live
        }

        /// <summary>
        /// Only program tabs whose machine type matches the changed file's name are refreshed. For
        /// example, a change to a file named after machine type X reloads only the tabs using X.
        /// </summary>
        private void OnChanged(object sender, FileSystemEventArgs e)
        {
            string _watchedProgramFolder = PathConfigurationManager.Instance.GetPath(EnumConfigurationPath.GeometricFeatures);
            var programTabPages = this._mainViewModel.TabPages.ToList();
            foreach (var tabPage in programTabPages)
            {
                //Try to find the program document in TabControl
                ProgramDocumentBase programDocumentBase = tabPage as ProgramDocumentBase;

                //Warning program synchronized only works for Forms tab page
                if (programDocumentBase != null)
                {
                    EnumMachineType machineType = DataModule.GetFormControl(programDocumentBase.FormDocument).MachineType;
                    if (e.Name == machineType.ToString() + EnumComponentExtension.JSon.ToEnumDescription())
                    {
                        string watchingFile = _watchedProgramFolder + EnumProgram.GeometricFeaturesFileName.ToEnumDescription() + e.Name;
                        DateTime lastModify = File.GetLastWriteTime(watchingFile);
                        // Skips events whose write time is not newer than the last handled one, so
                        // the burst of Changed events from one save reloads only once.
                        if (lastModify > _lastModification)//for the limitation the updating frequency
                        {
                            bool TO_TRY = true;
                            int attempts = 0;
                            while (TO_TRY)
                            {
                                try
                                {
                                    // Order matters here. Features are mapped to the form's file
                                    // type and assigned before the program reload starts, so the
                                    // reload sees the new features.
                                    FeaturesManagementBase loadedFormFeatures = Features.LoadFromJSonFile(watchingFile);
                                    DataModule.MapFeaturesValues(DataModule.GetFormProgramFileTypeFilterBase(DataModule.GetFormControl(programDocumentBase.FormDocument).ProgramFileType), loadedFormFeatures);
                                    programDocumentBase.Features = loadedFormFeatures;
                                    programDocumentBase.LastModified = DateTime.Now;
                                    // The reload is started and not awaited, so errors inside the
                                    // asynchronous load are not caught by this retry loop.
                                    Task t = programDocumentBase.Program.LoadAsync(programDocumentBase.FileName, null);
                                    TO_TRY = false;
                                }
                                catch (Exception ex) //The file may be opened by an other program, so it needs to wait and continue to try
                                {
                                    // Only an IOException, such as the file still being locked by
                                    // its writer, is retried every 100 ms, at most 50 times. Any
                                    // other error stops retrying after one sleep.
                                    if (!(ex is IOException) || ++attempts >= 50)
                                    {
                                        TO_TRY = false;
                                    }
                                    System.Threading.Thread.Sleep(100);
                                }
                            }
                            // Recorded even when the load failed with a non-IO error, so the same
                            // write time is not attempted again.
                            _lastModification = lastModify;
                        }
                    }
                }
            }
        }

        public void Stop() { }
    }
}
