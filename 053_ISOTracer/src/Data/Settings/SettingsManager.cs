/*
 * Lazily created single instance that owns every settings group and persists them through
 * SettingsParser to settings.xml in a fixed folder. On first access it loads that file. When the
 * file is absent, loads as null or holds no groups, it builds one Settings, one DynamicSettings
 * and one DrawingSettings and saves them. Callers fetch a group by exact type through the indexer,
 * then call SaveSettings to write, ReloadSettings to copy the file's values back into the held
 * objects, or ResetToDefault to restore defaults in place.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using ISOTracer.Parser;

namespace ISOTracer.Data.Settings
{
    public sealed class SettingsManager
    {
        #region Attributes
        private const string SETTINGS_FILE_NAME = "settings.xml";
        private static string s_SettingsPath = "";
        private static SettingsManager s_Instance = null;
        #endregion

        #region Members
        private SettingsFile m_AllSettings;
        #endregion

        #region Constructors
        private SettingsManager()
        {
            Initialize();
        }
        #endregion

        #region Methods
        private void Initialize()
        {
            s_SettingsPath = Path.Combine("C:\\ProgramData\\Obnotec\\ISOCreator", SETTINGS_FILE_NAME);
            // The folder is created before any read or write; CreateDirectory does nothing when it
            // already exists.
            Directory.CreateDirectory(Path.GetDirectoryName(s_SettingsPath));
            if (File.Exists(s_SettingsPath))
            {
                m_AllSettings = LoadSettings();
            }
            if(m_AllSettings == null || m_AllSettings.Settings.Count == 0)
            {
                m_AllSettings = new SettingsFile();
                Settings settings = new Settings();
                m_AllSettings.Settings.Add(settings);
                DynamicSettings dynamicSettings = new DynamicSettings();
                m_AllSettings.Settings.Add(dynamicSettings);
                DrawingSettings drawingSettings = new DrawingSettings();
                m_AllSettings.Settings.Add(drawingSettings);
                SaveSettings();
            }
        }
        #endregion

        #region Properties
        public static SettingsManager Instance
        {
            get
            {
                if(s_Instance == null)
                {
                    s_Instance = new SettingsManager();
                }
                return s_Instance;
            }
        }
        public SettingsBase this [Type _Type]
        {
            get
            {
                // Asking for SettingsBase itself, or for a type it derives from or implements such
                // as object, returns null.
                if(m_AllSettings == null || _Type.IsAssignableFrom(typeof(SettingsBase)))
                {
                    return null;
                }
                // Matches the exact runtime type; a type with no held instance gets a new object
                // that is not stored, so each call returns a different one and SaveSettings never
                // writes it.
                SettingsBase selectedSettings = m_AllSettings.Settings.FirstOrDefault(a => a.GetType() == _Type);
                return selectedSettings ?? (SettingsBase)Activator.CreateInstance(_Type);
            }
        }
        #endregion
        #region Methods

        public void SaveSettings()
        {
            SettingsParser.Serialize(s_SettingsPath, m_AllSettings);
        }
        private SettingsFile LoadSettings()
        {
            return SettingsParser.Deserialize(s_SettingsPath);

        }
        /// <summary>
        /// Puts the values stored in the file back into the held instances, so the objects the
        /// views already share keep their identity. A type missing from the file is left as it is.
        /// </summary>
        public void ReloadSettings()
        {
            foreach(SettingsBase saved in LoadSettings().Settings)
            {
                SettingsBase current = this[saved.GetType()];
                // Copies each writable public property from the loaded copy onto the held object;
                // for DynamicSettings that swaps in a new Properties dictionary, so only the group
                // object keeps its identity.
                foreach(PropertyInfo property in saved.GetType().GetProperties().Where(a => a.CanWrite))
                {
                    property.SetValue(current, property.GetValue(saved));
                }
            }
        }
        public void ResetToDefault()
        {
            // Resets each held group in place through its own DefaultValue without saving;
            // SaveSettings persists the result.
            foreach(SettingsBase set in m_AllSettings.Settings)
            {
                set.DefaultValue();
            }
        }
        #endregion
    }
}
