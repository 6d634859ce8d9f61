/*
 * Builds the set of library storages: a default user storage plus one storage for each entry in
 * the main view model's library storage settings collection. The constructor subscribes to the
 * view model, to both settings collections and to application closing. A change in either
 * collection, or closing once Initialized is true, calls RefreshLibraryStorages, which resolves
 * the default path and rebuilds LibraryStorages. The operation and tool library properties raise
 * PropertyChanged when assigned.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.EventLogger;
using Obnotec.TISIS.Library;
using Obnotec.TISIS.Library.Data;
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS.Library
{
    /// <summary>
    /// Handles the loading of libraries.
    /// </summary>
    public partial class LibraryManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Source of GlobalSettings; it is the event source this manager subscribes to, so it is
        /// kept for the manager's lifetime.
        /// </summary>
        private MainViewModel _ViewModel;
        private Library<LibraryOperation> _LibraryOperation;
        private Library<LibraryTool> _LibraryTool;
        /// <summary>
        /// Stays false unless Initialized is set from outside, so the closing handler does nothing
        /// until then.
        /// </summary>
        private bool _Initialized;

        /// <summary>
        /// Creates an instance of <see cref="LibraryManager"/> class.
        /// </summary>
        /// <param name="_MainViewModel">The view model on which presenting the libraries.</param>
        public LibraryManager(MainViewModel _MainViewModel)
        {
            this._ViewModel = _MainViewModel;
            // Settings can be replaced after construction, so the manager watches for a new
            // GlobalSettings to hook its collections as well.
            this._ViewModel.PropertyChanged += this.OnMainViewModel_PropertyChanged;
            AppEvents.ApplicationClosing += AppEvents_ApplicationClosing;
            // With no settings yet, collection hooks wait until OnMainViewModel_PropertyChanged
            // sees GlobalSettings become non-null.
            if (this._ViewModel.GlobalSettings != null)
            {
                this._ViewModel.GlobalSettings.ConnectionSettings.LibraryStorageSettingsCollection.CollectionChanged += this.OnLibraryStorageSettingsCollection_Changed;
                // The shared collection only triggers a refresh; RefreshLibraryStoragesCore reads
                // entries from LibraryStorageSettingsCollection alone.
                this._ViewModel.GlobalSettings.ConnectionSettings.SharedLibraryStorageSettingsCollection.CollectionChanged += OnLibraryStorageSettingsCollection_Changed;
            }
        }

        /// <summary>Gets or sets a value indicating wether the manager has been initialized or not.</summary>
        /// <value><b>true</b> if the library manager has been initialized; otherwise <b>false</b>.</value>
        public bool Initialized
        {
            get { return this._Initialized; }
            set { this._Initialized = value; }
        }

        #region Event handlers

        private void AppEvents_ApplicationClosing(object sender, EventArgs e)
        {
            // Rebuilds the storages on shutdown, but only after the manager has been marked
            // initialized.
            if (this.Initialized)
            {
                this.RefreshLibraryStorages();
            }
        }

        private void OnMainViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            // Ordinal match on the nameof value; any other property change is ignored.
            if (string.Equals(e.PropertyName, nameof(MainViewModel.GlobalSettings), StringComparison.Ordinal))
            {
                if (this._ViewModel.GlobalSettings != null)
                {
                    // Only hooks the new collections; it does not refresh, so LibraryStorages
                    // reflects the new settings only after a later collection change or refresh
                    // call.
                    this._ViewModel.GlobalSettings.ConnectionSettings.LibraryStorageSettingsCollection.CollectionChanged += OnLibraryStorageSettingsCollection_Changed;
                    this._ViewModel.GlobalSettings.ConnectionSettings.SharedLibraryStorageSettingsCollection.CollectionChanged += OnLibraryStorageSettingsCollection_Changed;
                }
            }
        }

        private void OnLibraryStorageSettingsCollection_Changed(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove, replace, move or reset rebuilds the whole storage list rather than
            // applying the single change.
            this.RefreshLibraryStorages();
        }

        #endregion

        /// <summary>
        /// Refreshes the library storages associated to the manager.
        /// </summary>
        public void RefreshLibraryStorages()
        {
            // Expands the configured user library location into a full path using the user storage
            // name variables. The result becomes the default storage's project path and its files
            // path.
            String _StorageDir = Storage.Service.Convert.ToFullPath(AppSettings.Current.UserStorage.Library, Storage.StorageVariables.UserStorage_Name, Storage.StorageVariables.UserStorage_FullName);
            this.RefreshLibraryStoragesCore(_StorageDir);
        }
        private void RefreshLibraryStoragesCore(string _DefaultStorageProjectPath)
        {
            if (this.LibraryStorages != null)
            {
                // Empties the current storages first, so listeners see an empty collection before
                // the new array is assigned.
                this.LibraryStorages.Clear();
            }
            ObservableCollection<LibraryStorage> _TargetStorages = new ObservableCollection<LibraryStorage>();
            LibraryStorage _DefaultStorage = new LibraryStorage();
            _DefaultStorage.ProjectPath = _DefaultStorageProjectPath;
            _DefaultStorage.StorageFilesLocationPath = _DefaultStorageProjectPath;
            // True only when the integer value of MachineType.TISIS is zero.
            _DefaultStorage.IsPublic = (Convert.ToInt32(MachineType.TISIS) == 0);
            // The default storage is always first, so with two configured entries the result holds
            // three storages: the default at index 0, then the entries in collection order.
            _TargetStorages.Add(_DefaultStorage);
            try
            {
                // A missing folder is created; a failure is logged and the storage is still kept
                // in the list.
                if (!Directory.Exists(_DefaultStorageProjectPath))
                {
                    DirectoryInfo _DirInfo = Directory.CreateDirectory(_DefaultStorageProjectPath);
                }
            }
            catch (Exception _Exc)
            {
                AppEventSource.Log.ErrorLogSource(AppEvents.NamedServices.CentralService, _Exc,
                    AppEventSource.LogType.Error, (ushort)EventIdEnum.Library_Init_Load_InvalidProjectPath,
                    AppSettings.AppName);
            }
            // Without settings, the result holds only the default storage.
            if (this._ViewModel.GlobalSettings != null)
            {
                foreach (LibraryStorageSettings _LibrSettings in this._ViewModel.GlobalSettings.ConnectionSettings.LibraryStorageSettingsCollection)
                {
                    LibraryStorage _LibrStorage = new LibraryStorage();
                    // A configured storage keeps separate project and files paths, and only the
                    // files folder is created. IsPublic is left at its default value.
                    _LibrStorage.ProjectPath = _LibrSettings.ProjectFilePath;
                    _LibrStorage.StorageFilesLocationPath = _LibrSettings.StorageFilesLocationPath;
                    _TargetStorages.Add(_LibrStorage);
                    try
                    {
                        if (!Directory.Exists(_LibrSettings.StorageFilesLocationPath))
                        {
                            DirectoryInfo _DirInfo = Directory.CreateDirectory(_LibrSettings.StorageFilesLocationPath);
                        }
                    }
                    catch (Exception _Exc)
                    {
                        AppEventSource.Log.ErrorLogSource(AppEvents.NamedServices.CentralService, _Exc,
                            AppEventSource.LogType.Error, (ushort)EventIdEnum.Library_Init_Load_InvalidProjectPath,
                            AppSettings.AppName);
                    }
                }
            }
            // Replaces LibraryStorages with a snapshot array, so later edits to the local
            // collection would not reach it.
            this.LibraryStorages = _TargetStorages.ToArray();
        }

        /// <summary>The source operation library.</summary>
        /// <value>The library as an instance of <see cref="Library{LibraryOperation}"/>.</value>
        public Library<LibraryOperation> OperationLibrary
        {
            get => this._LibraryOperation;
            set
            {
                this._LibraryOperation = value;
                // CallerMemberName supplies "OperationLibrary" as the property name.
                this.OnPropertyChanged();
            }
        }

        /// <summary>The source tool library.</summary>
        /// <value>The library as an instance of <see cref="Library{LibraryTool}"/>.</value>
        public Library<LibraryTool> ToolLibrary
        {
            get => this._LibraryTool;
            set
            {
                this._LibraryTool = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>Event triggered when a property has been updated.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Performs the actions following a property update.</summary>
        /// <param name="_PropertyName">The name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot leave a null delegate to invoke.
            PropertyChangedEventHandler _PropertyChangedEvt = this.PropertyChanged;
            if (_PropertyChangedEvt != null)
            {
                _PropertyChangedEvt(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
    }
}
