/*
 * Owns the application and user settings objects and their XML files. The Default singleton takes
 * both file paths from the application config, with fixed fallbacks. It expands environment
 * variables in them and loads both files before the instance is published. Loading replaces each
 * settings object with a fresh one that is first Reset to defaults and then merged with the
 * deserialized file; callers holding the old object do not see the new values, and PropertyChanged
 * reports the swap. Save and Load each raise their event once per file, so twice per full call.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Xml.Serialization;

namespace TISIS.i40.Configuration
{
    public class Settings : INotifyPropertyChanging, INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Lock object guarding the first creation of the Default instance.
        /// </summary>
        private static readonly object m_DefaultSync = new object();
        /// <summary>
        /// Volatile so that a thread reading the field outside the lock sees either null or a fully
        /// loaded instance.
        /// </summary>
        private static volatile Settings m_DefaultInstance;
        private AppSettings m_AppSettings;
        private string m_AppSettingsPath;
        private UserSettings m_UserSettings;
        private string m_UserSettingsPath;

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        public event PropertyChangingEventHandler PropertyChanging;
        public event EventHandler Saved;
        public event EventHandler Loaded;

        #endregion
        #region Constructors

        public Settings()
        {
            AppSettings = new AppSettings();
            UserSettings = new UserSettings();
        }

        #endregion

        #region Methods

        public void Upgrade()
        {
        }

        // Save both types of settings
        public void Save() {
            SaveAppSettings();
            SaveUserSettings();
        }

        public void SaveUserSettings()
        {
            // Creates any missing parent folders first, since opening a FileStream fails when the
            // directory of the path does not exist.
            if (!Directory.Exists(Path.GetDirectoryName(UserSettingsPath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(UserSettingsPath));
            }
            using (var fileStream = new FileStream(UserSettingsPath, System.IO.FileMode.Create)) // Overwrite existing files
            {
                var serializer = new XmlSerializer(typeof (UserSettings));
                // If serialization throws, the file has already been truncated by FileMode.Create
                // and Saved is not raised.
                serializer.Serialize(fileStream, UserSettings);
            }
            OnSaved();
        }

        public void SaveAppSettings()
        {
            if (!Directory.Exists(Path.GetDirectoryName(AppSettingsPath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(AppSettingsPath));
            }
            using (var fileStream = new FileStream(AppSettingsPath, System.IO.FileMode.Create))  // Overwrite existing files
            {
                var serializer = new XmlSerializer(typeof(AppSettings));
                serializer.Serialize(fileStream, AppSettings);
            }
            OnSaved();
        }

        // Load both types of settings
        public void Load()
        {
            LoadAppSettings();
            LoadUserSettings();
        }

        public void LoadAppSettings()
        {
            if (!File.Exists(AppSettingsPath))
            {
                // A missing file is not an error: the settings fall back to the Reset defaults,
                // and Loaded is still raised.
                AppSettings = new AppSettings();
                AppSettings.Reset();
                OnLoaded();
                return;
            }
            using (var fileStream = new FileStream(AppSettingsPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                var serializer = new XmlSerializer(typeof (AppSettings));
                // A malformed file makes Deserialize throw; the exception propagates and the
                // current AppSettings stays in place.
                var deserialized = (AppSettings) serializer.Deserialize(fileStream);
                // Deserialized values are laid over a Reset instance instead of being used
                // directly, so whatever the file lacks takes the default; AppSettings.Merge skips
                // a null directory.
                AppSettings = new AppSettings();
                AppSettings.Reset();
                AppSettings.Merge(deserialized);
            }
            OnLoaded();
        }

        public void LoadUserSettings()
        {
            if (!File.Exists(UserSettingsPath))
            {
                UserSettings = new UserSettings();
                UserSettings.Reset();
                OnLoaded();
                return;
            }
            using (var fileStream = new FileStream(UserSettingsPath, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                var serializer = new XmlSerializer(typeof (UserSettings));
                var deserialized = (UserSettings) serializer.Deserialize(fileStream);
                // Follows the same Reset-then-Merge order, but UserSettings.Merge copies the LCID
                // and the machine list path unconditionally, so only chart entries fall back to
                // defaults one by one.
                UserSettings = new UserSettings();
                UserSettings.Reset();
                UserSettings.Merge(deserialized);
            }
            OnLoaded();
        }

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        protected virtual void OnPropertyChanging([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(_PropertyName));
        }

        protected virtual void OnSaved()
        {
            Saved?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnLoaded()
        {
            Loaded?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the singleton instance of the settings class
        /// </summary>
        public static Settings Default
        {
            // The first null check avoids taking the lock once the instance exists; the second
            // check, inside the lock, stops two threads that both saw null from creating two
            // instances.
            get
            {
                if (m_DefaultInstance == null)
                {
                    lock (m_DefaultSync)
                    {
                        if (m_DefaultInstance == null)
                        {
                            var instance = new Settings();
                            // When the config key is present its path is used; environment
                            // variables such as %programdata% are expanded here, once, when the
                            // instance is created.
                            instance.AppSettingsPath = Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings["AppSettingsFilePath"] ?? @"%programdata%\Obnotec\TISIS i4.0\settings.xml");
                            instance.UserSettingsPath = Environment.ExpandEnvironmentVariables(ConfigurationManager.AppSettings["UserSettingsFilePath"] ?? @"%appdata%\Obnotec\TISIS i4.0\user_settings.xml");
                            // Load runs before the instance is assigned, so if it throws, the
                            // field stays null and the next access tries again.
                            instance.Load();
                            m_DefaultInstance = instance;
                        }
                    }
                }
                return m_DefaultInstance;
            }
        }

        public UserSettings UserSettings
        {
            get { return m_UserSettings; }
            set
            {
                m_UserSettings = value;
                OnPropertyChanged();
            }
        }

        public AppSettings AppSettings
        {
            get { return m_AppSettings; }
            set
            {
                m_AppSettings = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Gets/Sets the path of the app settings file
        /// </summary>
        public string AppSettingsPath
        {
            get { return m_AppSettingsPath; }
            set
            {
                m_AppSettingsPath = value;
                OnPropertyChanged();
            }
        }

        public string UserSettingsPath
        {
            get { return m_UserSettingsPath; }
            set
            {
                m_UserSettingsPath = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
