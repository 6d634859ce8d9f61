using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Reflection;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS.Library
{
    /// <summary>
    /// The storages the library manager builds from the user storage and the configured library
    /// storages: the default user storage first, then the configured ones in settings order.
    /// </summary>
    public partial class LibraryManager
    {
        private ObservableTrackableCollection<LibraryStorage> _LibraryStorages;

        public ObservableTrackableCollection<LibraryStorage> LibraryStorages
        {
            get => this._LibraryStorages;
            set
            {
                this._LibraryStorages = value;
                this.OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// Kinds of machine a library storage belongs to; TISIS (the first, 0) marks the public default
    /// storage of the application.
    /// </summary>
    public enum MachineType
    {
        TISIS,
    }
}

namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>
    /// The configured library storage as the library manager reads it: its one path is both the
    /// library project path and the folder of the stored files.
    /// </summary>
    public partial class LibraryStorageSettings
    {
        public string ProjectFilePath
        {
            get { return this.Path; }
            set { this.Path = value; }
        }

        public string StorageFilesLocationPath
        {
            get { return this.Path; }
            set { this.Path = value; }
        }
    }

    /// <summary>
    /// Settings shared by every user of the installation; the library manager reads the connection
    /// settings' library storage lists.
    /// </summary>
    public class GlobalSettings
    {
        public ConnectionSettings ConnectionSettings { get; set; } = new ConnectionSettings();
    }

    /// <summary>
    /// Where the application finds its shared resources: the private and the shared library storages.
    /// </summary>
    public class ConnectionSettings
    {
        public ObservableCollection<LibraryStorageSettings> LibraryStorageSettingsCollection { get; set; } = new ObservableCollection<LibraryStorageSettings>();

        public ObservableCollection<LibraryStorageSettings> SharedLibraryStorageSettingsCollection { get; set; } = new ObservableCollection<LibraryStorageSettings>();
    }
}

namespace Obnotec.TISIS
{
    using Obnotec.TISIS.Settings.Configuration;

    public partial class MainViewModel
    {
        private GlobalSettings m_GlobalSettings;

        /// <summary>
        /// The installation-wide settings; the library manager subscribes to their storage lists when
        /// they are assigned.
        /// </summary>
        public GlobalSettings GlobalSettings
        {
            get { return m_GlobalSettings; }
            set
            {
                m_GlobalSettings = value;
                OnPropertyChanged("GlobalSettings");
            }
        }
    }

    /// <summary>
    /// Application-wide events: ApplicationClosing is raised once when the application closes
    /// (RaiseApplicationClosing); NamedServices names the services log entries are written for.
    /// </summary>
    public static class AppEvents
    {
        public static event EventHandler ApplicationClosing;

        public static void RaiseApplicationClosing(object _Sender)
        {
            ApplicationClosing?.Invoke(_Sender, EventArgs.Empty);
        }

        public static class NamedServices
        {
            public const string CentralService = nameof(CentralService);
        }
    }

    /// <summary>
    /// Settings of the running application: its name and the current user's storage settings.
    /// </summary>
    public class AppSettings
    {
        private static readonly AppSettings s_Current = new AppSettings();

        public static AppSettings Current
        {
            get { return s_Current; }
        }

        /// <summary>The name of the running application (its entry assembly).</summary>
        public static string AppName
        {
            get { return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name; }
        }

        public UserStorageSettings UserStorage { get; set; } = new UserStorageSettings();
    }

    /// <summary>
    /// Folders of the user storage, written with the user storage variable (StorageVariables).
    /// </summary>
    public class UserStorageSettings
    {
        public string Library { get; set; } = System.IO.Path.Combine(Storage.StorageVariables.UserStorage_Name, "Library");
    }

    /// <summary>
    /// Event ids the application logs with.
    /// </summary>
    public enum EventIdEnum : ushort
    {
        Library_Init_Load_InvalidProjectPath = 1,
    }

    /// <summary>
    /// Writes application events to the trace log, with the service, event id and application name.
    /// </summary>
    public sealed class AppEventSource
    {
        public enum LogType
        {
            Error,
            Warning,
            Information,
        }

        public static AppEventSource Log { get; } = new AppEventSource();

        public void ErrorLogSource(string _Service, Exception _Exception, LogType _LogType, ushort _EventId, string _AppName)
        {
            string lMessage = $"{_AppName} [{_Service}] {_LogType} {_EventId}: {_Exception}";
            switch (_LogType)
            {
                case LogType.Error:
                    Trace.TraceError(lMessage);
                    break;
                case LogType.Warning:
                    Trace.TraceWarning(lMessage);
                    break;
                default:
                    Trace.TraceInformation(lMessage);
                    break;
            }
        }
    }
}

namespace Obnotec.TISIS.Storage
{
    /// <summary>
    /// Variables a storage path may contain: UserStorage_Name stands for the user storage folder
    /// (UserStorage_FullName, the application's folder in the user's documents).
    /// </summary>
    public static class StorageVariables
    {
        public const string UserStorage_Name = "%UserStorage%";

        public static string UserStorage_FullName
        {
            get { return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), AppSettings.AppName); }
        }
    }
}

namespace Obnotec.TISIS.Storage.Service
{
    /// <summary>
    /// Path conversions of the storage service.
    /// </summary>
    public static class Convert
    {
        /// <summary>
        /// Replaces the storage variable by the folder it stands for and returns the full path.
        /// </summary>
        public static string ToFullPath(string _Path, string _VariableName, string _VariableFullName)
        {
            if (string.IsNullOrEmpty(_Path))
            {
                return _Path;
            }
            string lPath = _Path.Replace(_VariableName, _VariableFullName);
            return System.IO.Path.GetFullPath(lPath);
        }
    }
}

namespace Obnotec.TISIS.Library
{
    public partial class LibraryManager
    {
        private bool _IsOpened;

        /// <summary>Whether the library flyout is open.</summary>
        public bool IsOpened
        {
            get => this._IsOpened;
            set
            {
                this._IsOpened = value;
                this.OnPropertyChanged();
            }
        }
    }
}
