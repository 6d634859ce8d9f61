/*
 * Loads, merges and saves the application's Settings object as XML, and also reads and writes
 * template, feature-management and support files. At type initialization it walks the public
 * properties of Settings by reflection and builds three override sets, each keeping a different
 * subset of leaf properties and marking the rest XmlIgnore, plus one XmlSerializer per set, so one
 * Settings type is stored in several files with different content. GetSettings caches a single
 * shared instance built from two files: the DefaultSettings path holds properties marked
 * GlobalSettingsAttribute, the Settings path holds the others, and processNested copies values
 * between them. ReloadUserSettings and DefaultSettings copy values into that cached instance
 * instead of replacing it, and SaveUserSettings splits an instance back into the same two files.
 * Many I/O failures are written to the event log rather than thrown.
 */
using Obnotec.TISIS.Common.Settings;
using Obnotec.TISIS.Common.XML;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.Settings.Attributes;
using Obnotec.TISIS.Common.PathConfiguration;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>
    /// Singleton class for managing the TISIS settings.
    /// If .NET does not have difficulties with attributs and generic methods
    /// this class could be a generic singleton. But the XmlAttributes ate not
    /// reflection conform, so thats the reason for this non generic implementation
    /// </summary>
    public static partial class SettingsManager
    {
        #region Cached Data

        /// <summary>
        /// Path to the template storage
        /// </summary>
        private static readonly string TemplatesPath;

        /// <summary>
        /// Cached Settings
        /// </summary>
        private static Settings mSettings;

        /// <summary>
        /// Defaultsettings for ReadOnlyMode
        /// </summary>
        private static readonly XmlAttributeOverridesEnumerable DefaultAttributes;

        /// <summary>
        /// Defaultsettings which are also saved for users
        /// </summary>
        private static readonly XmlAttributeOverridesEnumerable UserDefaultAttributes;

        /// <summary>
        /// Attributes for User Settings
        /// </summary>
        private static readonly XmlAttributeOverridesEnumerable UserAttributes;
        
        /// <summary>
        /// XML serializer for default settings file
        /// </summary>
        private static readonly XmlSerializer DefaultSerializer;

        /// <summary>
        /// XML serializer for user settings file
        /// </summary>
        private static readonly XmlSerializer UserSerializer;

        /// <summary>
        /// XML serializer for user defined defaultsettings file
        /// </summary>
        private static readonly XmlSerializer UserDefaultSerializer;

        /// <summary>
        /// XML serializer for support settings files
        /// </summary>
        private static readonly XmlSerializer supportsSettingsFileSerializer;

        /// <summary>
        /// XML serializer for feature management files
        /// </summary>
        private static readonly XmlSerializer featuresManagementSerializer;

        /// <summary>
        /// Static constructor
        /// </summary>
        static SettingsManager()
        {
            supportsSettingsFileSerializer = new XmlSerializer(typeof(SupportsSettingsFile));
            featuresManagementSerializer = new XmlSerializer(typeof(FeaturesManagementBase));
            // Templates live in a Templates folder next to the executing assembly; creating it
            // here lets GetAllTemplates enumerate it without checking. Any exception in this
            // constructor makes the type initializer fail, and every later access to
            // SettingsManager then throws TypeInitializationException.
            TemplatesPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Templates");
            if (!Directory.Exists(TemplatesPath))
            {
                // Create templates directory
                var d = Directory.CreateDirectory(TemplatesPath);
            }

            // Each override set must exist before the serializer that receives it. This set keeps
            // leaf properties passing IsDefaultProperty and is used for templates and for applying
            // a template in DefaultSettings.
            DefaultAttributes = defaultAttributes();
            DefaultSerializer = new XmlSerializer(typeof(Settings), DefaultAttributes);

            // Keeps only properties passing IsUserProperty, that is those marked
            // GlobalSettingsAttribute; this serializer reads and writes the file at the
            // DefaultSettings path.
            UserDefaultAttributes = userDefaultAttributes();
            UserDefaultSerializer = new XmlSerializer(typeof(Settings), UserDefaultAttributes);

            // Keeps only properties passing IsGlobalProperty, that is those without
            // GlobalSettingsAttribute; this serializer reads and writes the file at the Settings
            // path.
            UserAttributes = userAttributes();
            UserSerializer = new XmlSerializer(typeof(Settings), UserAttributes);
        }
        #endregion // Cached Data

        /// <summary>
        /// Path manager instance
        /// </summary>
        public static PathManager PathManager => PathManager.Instance;

        /// <summary>
        /// Gets all templates.
        /// </summary>
        /// <returns>The list of all templates.</returns>
        public static IEnumerable<Settings> GetAllTemplates()
        {
            var _Templates = new List<Settings>();

            // Every *.xml file in the templates folder is read with the default serializer;
            // because _FirstLoad is false, each template that reads successfully is also rewritten
            // in place.
            string[] _TemplatePaths = Directory.GetFiles(TemplatesPath, "*.xml");

            for (int i = 0; i < _TemplatePaths.Length; i += 1)
            {
                var _Path = _TemplatePaths[i];
                // A file that fails to load is logged and skipped, so one broken template does not
                // hide the others.
                try
                {
                    _Templates.Add(LoadSettingsFile(_Path, DefaultSerializer));
                }
                catch (Exception _E)
                {
                    EventLogger.Instance.LogEvent(_E
                        , SDLTMLogEntry.EventApplicationId_SettingsManagement
                        , System.Diagnostics.EventLogEntryType.Error
                        , SDLTMLogEntry.EventCategory_SettingsManagement);
                }
            }

            // Reached when the folder held no .xml files or every one failed; for example, with
            // two broken templates the list is empty, so a reset Settings is returned and saved as
            // New Template.xml for the next call to find.
            if (_Templates.Count == 0)
            {
                var _DefaultSettings = new Settings();
                _DefaultSettings.ResetToDefault();
                _DefaultSettings.SettingsDescription = Properties.Resources.SettingsManager_Description;
                _Templates.Add(_DefaultSettings);
                saveSettingsToFile(_DefaultSettings, Path.Combine(TemplatesPath, "New Template.xml"), DefaultSerializer);
            }

            return _Templates;
        }

        #region XML Serializer

        private static XmlAttributeOverridesEnumerable defaultAttributes()
        {
            var attribs = new XmlAttributeOverridesEnumerable();

            bool lRes = parseAttributes(typeof(Settings), p => IsDefaultProperty(p), attribs);

            return attribs;
        }

        private static XmlAttributeOverridesEnumerable userDefaultAttributes()
        {
            var attribs = new XmlAttributeOverridesEnumerable();

            parseAttributes(typeof(Settings), p => IsUserProperty(p), attribs);

            return attribs;
        }

        private static XmlAttributeOverridesEnumerable userAttributes()
        {
            var attribs = new XmlAttributeOverridesEnumerable();

            bool lRes = parseAttributes(typeof(Settings), p => IsGlobalProperty(p), attribs);

            return attribs;
        }

        /// <summary>
        /// Adds one override entry per public property of pType to pAttribs, keyed by type and
        /// property name, and returns true only when at least one property declared directly on
        /// pType, not inside a nested group, passed the predicate.
        /// </summary>
        private static bool parseAttributes(Type pType, Func<PropertyInfo, bool> predicate, XmlAttributeOverridesEnumerable pAttribs)
        {
            bool hasAdd = false;

            PropertyInfo[] props = pType.GetProperties();
            for (int i = 0; i < props.Length; i++)
            {
                PropertyInfo pi = props[i];

                CustomXmlAttributes attribs = new CustomXmlAttributes();

                // Only types whose direct base class is SettingBase count as setting groups and
                // are recursed into; a type deriving from SettingBase through another class is
                // treated as a plain value. A group whose own leaf properties all fail the
                // predicate gets XmlIgnore, so its element is left out entirely.
                if (pi.PropertyType.BaseType == typeof(SettingBase))
                {
                    var lRes = parseAttributes(pi.PropertyType, predicate, pAttribs);
                    if (!lRes)
                    {
                        attribs.XmlIgnore = true;
                    }

                    pAttribs.Add(pType, pi.Name, attribs);
                }
                else
                {
                    // For an included property, its attributes are copied into the override entry:
                    // the default value from SettingsAttributeBase and any XmlElement,
                    // XmlAttribute, XmlArray and XmlArrayItem attributes, so the property keeps
                    // its XML naming under this serializer. The continue statements let each
                    // attribute match at most one branch.
                    if (predicate(pi))
                    {
                        foreach (Attribute attrib in pi.GetCustomAttributes())
                        {
                            { if (attrib is SettingsAttributeBase again) { attribs.XmlDefaultValue = again.DefaultValue; continue; } }
                            { if (attrib is XmlElementAttribute xmlElementAttribute) { attribs.XmlElements.Add(xmlElementAttribute); continue; } }
                            { if (attrib is XmlAttributeAttribute xmlAttributeAttribute) { attribs.XmlAttribute = xmlAttributeAttribute; continue; } }
                            { if (attrib is XmlArrayAttribute xmlArrayAttribute) { attribs.XmlArray = xmlArrayAttribute; continue; } }
                            { if (attrib is XmlArrayItemAttribute xmlArrayItemAttribute) { attribs.XmlArrayItems.Add(xmlArrayItemAttribute); continue; } }
                        }

                        hasAdd = true;
                    }
                    else
                    {
                        // Excluded properties still get an entry, marked XmlIgnore, and
                        // processNested relies on that mark to skip them when copying.
                        attribs.XmlIgnore = true;
                    }
                    pAttribs.Add(pType, pi.Name, attribs);
                }
            }

            return hasAdd;
        }

        /// <summary>
        /// Copies each leaf property that the override set includes from parent to pNewParent,
        /// descending into SettingBase groups with the matching child objects of both. Types with
        /// no entries in the set are skipped, as are entries marked XmlIgnore or Xmlns and
        /// read-only properties. Example: with UserDefaultAttributes, a property marked
        /// GlobalSettingsAttribute is copied, while an unmarked one keeps the target's value.
        /// </summary>
        private static void processNested(XmlAttributeOverridesEnumerable pAttribs, Type pType, object parent, object pNewParent)
        {
            if (!pAttribs.Overrides.ContainsKey(pType)) return;
            var d = pAttribs.Overrides[pType];

            PropertyInfo[] props = pType.GetProperties();
            for (int i = 0; i < props.Length; i++)
            {
                PropertyInfo pi = props[i];

                if (pi.PropertyType.BaseType == typeof(SettingBase))
                {
                    // Both objects and their group children must be non-null, since values are
                    // read and written through reflection on them.
                    processNested(pAttribs, pi.PropertyType, pi.GetValue(parent), pi.GetValue(pNewParent));
                }
                else
                {
                    if (d.TryGetValue(pi.Name, out CustomXmlAttributes a))
                    {
                        if (!a.XmlIgnore)
                        {
                            if (!a.Xmlns)
                            {
                                if (pi.CanWrite)
                                {
                                    pi.SetValue(pNewParent, pi.GetValue(parent));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads one settings file with the given serializer and then, depending on _FirstLoad,
        /// writes it back with the same serializer, so the file afterwards holds every property
        /// that serializer includes. A missing file yields null.
        /// </summary>
        private static Settings LoadSettingsFile(string _FilePath, XmlSerializer _Serializer, bool _FirstLoad = false)
        {
            bool updateFile = true;
            Settings lResult = null;

            if (File.Exists(_FilePath))
            {
                using (var _StreamReader = new StreamReader(_FilePath))
                {
                    try
                    {
                        // load the settings data
                        lResult = (Settings)_Serializer.Deserialize(_StreamReader);

                        // if _result is not null and the file is the common settings file
                        // exists then verify if an update is necessary
                        if (lResult != null)
                        {
                            // With _FirstLoad the file is rewritten only when the loaded settings
                            // report NeedUpdate; without it, every successful read is followed by
                            // a save.
                            if (_FirstLoad)
                            {
                                // Verify if an update of the common settings file is necessary

                                updateFile = lResult.NeedUpdate;
                            }
                        }
                        else
                        {
                            // logging => wrong format
                            EventLogger.Instance.LogEvent
                                (string.Concat("Die Datei ", _FilePath, " entspricht nicht dem XML Format, oder die aktuell geladene Datei wurde nicht mit der letzt verwendeten Version von TISIS erstellt.(Fallback auf Defaultwerte!) ")
                                , System.Diagnostics.EventLogEntryType.Error
                                , SDLTMLogEntry.EventApplicationId_SettingsManagement
                                , SDLTMLogEntry.EventCategory_SettingsManagement);
                        }
                    }
                    catch (Exception _E)
                    {
                        // The rewrite below is skipped when this throws; loadSettingsFile and
                        // GetAllTemplates catch the rethrown exception.
                        EventLogger.Instance.LogEvent(_E, SDLTMLogEntry.EventApplicationId_SettingsManagement, System.Diagnostics.EventLogEntryType.Error, SDLTMLogEntry.EventCategory_SettingsManagement);

                        // rethrow for big fish
                        throw;
                    }
                }
            }

            // update settings file if was modified
            if (updateFile)
            {
                // Save errors are logged and swallowed, so the loaded settings are still returned
                // when the file cannot be rewritten, for example when it is read-only.
                try
                {
                    saveSettingsToFile(_Settings: lResult, _FilePath: _FilePath, _Serializer: _Serializer);
                }
                catch (Exception _Exception)
                {
                    // error => logging
                    EventLogger.Instance.LogEvent(_Exception, SDLTMLogEntry.EventApplicationId_SettingsManagement, System.Diagnostics.EventLogEntryType.Error, SDLTMLogEntry.EventCategory_SettingsManagement);
                }
            }

            return lResult;
        }
        #endregion

        /// <summary>
        /// Gets the current <see cref="Settings"/>.
        /// </summary>
        /// <param name="_Reload">If true the settings file is reloaded.</param>
        /// <returns>The current <see cref="Settings"/>.</returns>
        public static Settings GetSettings(bool _Reload = false)
        {
            // return if already initialized
            if (mSettings != null && !_Reload)
                return mSettings;

            // The DefaultSettings file supplies the GlobalSettingsAttribute properties and the
            // Settings file the rest; processNested copies the global ones from lDefault onto the
            // user object, so mSettings combines both files. A reload assigns a new object, so
            // references obtained earlier keep the old values.
            var lDefault = loadDefaultSettings();
            mSettings = LoadUserSettings();
            processNested(UserDefaultAttributes, typeof(Settings), lDefault, mSettings);

            return mSettings;
        }

        private static Settings loadDefaultSettings()
        {
            var lResult = PathManager.GetPath(EnumConfigurationPath.DefaultSettings);
            var lIsNewDefault = true;
            // Only the folder is created when the file is missing, so a later save to this path
            // has somewhere to write.
            if (!File.Exists(lResult))
            {
                var lDirectory = Path.GetDirectoryName(lResult);
                PathManager.EnsureDirectoryExists(lDirectory);
                lResult = PathManager.GetPath(EnumConfigurationPath.DefaultSettings);
                lIsNewDefault = false;
            }

            // Returns a plain new Settings when the file is missing, and null when
            // deserialization fails or yields null.
            var lSettings = loadSettingsFile(lResult, UserDefaultSerializer, _FirstLoad: lIsNewDefault);

            // Reached only when the file existed but failed to load or deserialized to null; the
            // result is then a reset Settings carrying the standard description.
            if (lSettings == null)
            {
                lSettings = new Settings();
                lSettings.ResetToDefault();
                lSettings.SettingsDescription = Properties.Resources.SettingsManager_Description;
            }

            return lSettings;
        }

        private static Settings LoadUserSettings()
        {
            // The user file is not copied over the default settings path, which holds the global
            // properties.
            var lResult = loadSettingsFile(
                PathManager.GetPath(EnumConfigurationPath.Settings),
                UserSerializer,
                _FirstLoad: true);
            // The user file failed to load or deserialized to null, because a missing file gives a
            // non-null new Settings instead. The fallback reads the DefaultSettings file with the
            // user serializer, or builds reset defaults when that file is absent too; exceptions
            // from that read are not caught here.
            if (lResult == null)
            {
                if (File.Exists(PathManager.GetPath(EnumConfigurationPath.DefaultSettings)))
                {
                    lResult = LoadSettingsFile(PathManager.GetPath(EnumConfigurationPath.DefaultSettings), UserSerializer);
                }
                else
                {
                    lResult = new Settings();
                    lResult.ResetToDefault();
                    lResult.SettingsDescription = Properties.Resources.SettingsManager_Description;
                }
            }
            return lResult;
        }

        /// <summary>
        /// Reloads current user configuration
        /// </summary>
        /// <returns>New loaded instance</returns>
        public static Settings ReloadUserSettings()
        {
            // The path is first reset to the Default folder and switched to a folder named after
            // the user only for a logged-in, non-default user who has own settings; in every other
            // case the Default folder's files are read.
            PathManager.SetUserConfigurationPath("Configuration", "Default");
            if (UserManager.Instance.IsLoggedIn)
            {
                if (UserManager.Instance.HasUserSettings)
                {
                    if (!UserManager.Instance.IsDefaultUser)
                    {
                        PathManager.SetUserConfigurationPath("Configuration", UserManager.Instance.CurrentUser.Name);
                    }
                }
            }

            var lResult = LoadUserSettings();
            // Only properties selected by UserAttributes, those without GlobalSettingsAttribute,
            // are copied into the existing cached instance, so global values stay and every holder
            // of mSettings sees the new user values. GetSettings must have set mSettings first,
            // since processNested writes into it.
            processNested(UserAttributes, typeof(Settings), lResult, mSettings);

            // return current settings instance
            return mSettings;
        }

        /// <summary>
        /// Determines whether [is user settings file exist].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [is user settings file exist]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsUserSettingsFileExist() => File.Exists(PathManager.GetPath(EnumConfigurationPath.Settings));

        /// <summary>
        /// Creates the target folder if needed. A missing file returns a new Settings without
        /// ResetToDefault; null comes back when the load failed or the file deserialized to
        /// null.
        /// </summary>
        private static Settings loadSettingsFile(string _FilePath, XmlSerializer _Serializer, string fallbackFile = "", bool _FirstLoad = false)
        {
            // The folder is created even when no file exists, so a later save to the same path can
            // succeed.
            PathManager.EnsureDirectoryExists(Path.GetDirectoryName(_FilePath));

            Settings lResult = new Settings();

            // load settings from settings file if exist
            // and keep a copy of it as fallback
            if (File.Exists(_FilePath))
            {
                try
                {
                    lResult = LoadSettingsFile(_FilePath, _Serializer, _FirstLoad);

                    if (!string.IsNullOrEmpty(fallbackFile) && lResult != null)
                    {
                        copySettingsFile(_FilePath, fallbackFile);
                    }
                }
                catch (Exception _Exception)
                {
                    // error => logging
                    EventLogger.Instance.LogEvent(_Exception, SDLTMLogEntry.EventApplicationId_SettingsManagement, System.Diagnostics.EventLogEntryType.Error, SDLTMLogEntry.EventCategory_SettingsManagement);
                    // Any exception from LoadSettingsFile, including its rethrown deserialization
                    // errors, becomes null here, which callers treat as a failed load.
                    lResult = null;
                }
            }

            return lResult;
        }

        /// <summary>
        /// Saves the settings for current user.
        /// </summary>
        /// <param name="_Settings">The settings.</param>
        public static void SaveUserSettings(Settings _Settings)
        {
            // The same object is written twice with different serializers: the DefaultSettings
            // path receives only the GlobalSettingsAttribute properties and the Settings path only
            // the others, mirroring how GetSettings reads them back.
            saveSettingsToFile(_Settings, PathManager.GetPath(EnumConfigurationPath.DefaultSettings), UserDefaultSerializer);
            saveSettingsToFile(_Settings, PathManager.GetPath(EnumConfigurationPath.Settings), UserSerializer);
        }

        private static void saveSettingsToFile(Settings _Settings, string _FilePath, XmlSerializer _Serializer)
        {
            var lDirectory = Path.GetDirectoryName(_FilePath);
            // A path without a directory part, such as a bare file name, is returned from without
            // saving anything.
            if (string.IsNullOrEmpty(lDirectory))
            {
                return;
            }
            // Serializing into a uniquely named temp file in the target folder first means a
            // serialization failure leaves the existing file untouched, and only a complete file
            // is copied over the target. Errors are logged, not rethrown.
            var lTempFile = Path.Combine(lDirectory, string.Concat(Guid.NewGuid().ToString(), "Temp"));

            try
            {
                using (var _StreamWriter = new StreamWriter(lTempFile))
                {
                    _Serializer.Serialize(_StreamWriter, _Settings);
                }

                File.Copy(lTempFile, _FilePath, true);
                File.Delete(lTempFile);
            }
            catch (Exception _Exception)
            {
                // error => logging
                EventLogger.Instance.LogEvent(_Exception, SDLTMLogEntry.EventApplicationId_SettingsManagement, System.Diagnostics.EventLogEntryType.Error, SDLTMLogEntry.EventCategory_SettingsManagement);
            }
        }

        /// <summary>
        /// Sets for current user the default settings.
        /// </summary>
        /// <param name="_DefaultTemplateSettings">
        /// The default settings. EASY TOO NOTICE => NOT EQUALS TO A STANDARD/INITIALIZED SETTINGS OBJECT
        /// </param>
        /// <returns>The default settings</returns>
        public static Settings DefaultSettings(Settings _DefaultTemplateSettings)
        {
            // important to require instance outside of any members
            // otherwise it can be a dead lock 
            var _Return = GetSettings();

            // apply the default attributes of the template
            processNested(DefaultAttributes, typeof(Settings), _DefaultTemplateSettings, mSettings);

            // This is the cached instance itself, now holding every property that passes
            // IsDefaultProperty taken from the template; all other properties keep their current
            // values.
            return _Return;
        }

        private static void copySettingsFile(string _FilePath, string _TargetPath)
        {
            // Source paths without a directory part are skipped; copy errors, such as a missing
            // target folder, are logged and not thrown.
            if (string.IsNullOrEmpty(Path.GetDirectoryName(_FilePath)))
            {
                return;
            }

            try
            {
                File.Copy(_FilePath, _TargetPath, true);
            }
            catch (Exception _Exception)
            {
                // error => logging
                EventLogger.Instance.LogEvent(_Exception, SDLTMLogEntry.EventApplicationId_SettingsManagement, System.Diagnostics.EventLogEntryType.Error, SDLTMLogEntry.EventCategory_SettingsManagement);
            }
        }

        /// <summary>
        /// Loads feature management.
        /// </summary>
        /// <param name="_FileName">Name of the feature management file.</param>
        /// <returns>The feature management data.</returns>
        public static FeaturesManagementBase LoadFeatureManagementFile(string _FileName)
        {
            // The reader is opened outside the try, so a missing or unreadable file throws to the
            // caller, while a deserialization error is logged and returns null.
            using (var _StreamReader = new StreamReader(_FileName))
            {
                FeaturesManagementBase _Result = null;
                try
                {
                    _Result = (FeaturesManagementBase)featuresManagementSerializer.Deserialize(_StreamReader);
                    return _Result;
                }
                catch (Exception _Exception)
                {
                    // error => logging
                    EventLogger.Instance.LogEvent(_Exception, SDLTMLogEntry.EventApplicationId_SettingsManagement, System.Diagnostics.EventLogEntryType.Error, SDLTMLogEntry.EventCategory_SettingsManagement);
                    return _Result;
                }
            }
        }

        /// <summary>
        /// Saves feature management data to file.
        /// </summary>
        /// <param name="_FeatureManagemnet">feature management data.</param>
        /// <param name="_FileName">Name of the feature file.</param>
        public static void SaveFeatureManagementFile(FeaturesManagementBase _FeatureManagemnet, string _FileName)
        {
            try
            {
                // Serializing into memory first means the file is written only after serialization
                // has succeeded, so a failure leaves any existing file as it was.
                using (var ms = new MemoryStream())
                {
                    featuresManagementSerializer.Serialize(ms, _FeatureManagemnet);
                    File.WriteAllBytes(_FileName, ms.ToArray());
                }
            }
            catch (Exception _Exception)
            {
                // error => logging
                EventLogger.Instance.LogEvent(_Exception, SDLTMLogEntry.EventApplicationId_SettingsManagement, System.Diagnostics.EventLogEntryType.Error, SDLTMLogEntry.EventCategory_SettingsManagement);
            }
        }

        /// <summary>
        /// Load supports files
        /// </summary>
        /// <param name="_FileName">Name of the file.</param>
        /// <returns>Support file.</returns>
        public static SupportsSettingsFile LoadSupportsSettingsFile(string _FileName)
        {
            // As with feature files, opening the file can throw to the caller, while bad content
            // is logged and yields null.
            using (var _StreamReader = new StreamReader(_FileName))
            {
                SupportsSettingsFile _SupportsSettings = null;
                try
                {
                    _SupportsSettings = (SupportsSettingsFile)supportsSettingsFileSerializer.Deserialize(_StreamReader);
                    return _SupportsSettings;
                }
                catch (Exception _Exception)
                {
                    // error => logging
                    EventLogger.Instance.LogEvent(_Exception, SDLTMLogEntry.EventApplicationId_SettingsManagement, System.Diagnostics.EventLogEntryType.Error, SDLTMLogEntry.EventCategory_SettingsManagement);
                    return _SupportsSettings;
                }
            }
        }

        /// <summary>
        /// Save the application support files
        /// </summary>
        /// <param name="_SupportsSettings">Supports settings</param>
        /// <param name="_FileName">Name of the file.</param>
        public static void SaveSupportsSettingsFile(SupportsSettingsFile _SupportsSettings, string _FileName)
        {
            try
            {
                // The whole document is built in memory before the file is written, so a
                // serialization error never leaves a half-written file.
                using (var ms = new MemoryStream())
                {
                    supportsSettingsFileSerializer.Serialize(ms, _SupportsSettings);
                    File.WriteAllBytes(_FileName, ms.ToArray());
                }
            }
            catch (Exception _Exception)
            {
                // error => logging
                EventLogger.Instance.LogEvent(_Exception, SDLTMLogEntry.EventApplicationId_SettingsManagement, System.Diagnostics.EventLogEntryType.Error, SDLTMLogEntry.EventCategory_SettingsManagement);
            }
        }

        /// <summary>
        /// Every XmlIgnore property is excluded. Otherwise DefaultSettingsAttribute includes a
        /// property even if IgnoreDefaultSettingsAttribute is also present, and without it the
        /// property is included unless IgnoreDefaultSettingsAttribute is present; for example, a
        /// property with no attributes passes, while one with only IgnoreDefaultSettings fails.
        /// </summary>
        internal static bool IsDefaultProperty(PropertyInfo pProperty)
        {
            if (pProperty.CustomAttributes.Any(a => a.AttributeType == typeof(DefaultSettingsAttribute))
                && pProperty.CustomAttributes.All(a => a.AttributeType != typeof(XmlIgnoreAttribute)))
            {
                return true;
            }

            return pProperty.CustomAttributes.All(a => a.AttributeType != typeof(IgnoreDefaultSettingsAttribute) && a.AttributeType != typeof(XmlIgnoreAttribute));
        }

        /// <summary>
        /// Passes only properties marked GlobalSettingsAttribute without XmlIgnore. Together with
        /// IsGlobalProperty, every leaf property without XmlIgnore passes exactly one of the two,
        /// so it is stored in exactly one of the two user files.
        /// </summary>
        internal static bool IsUserProperty(PropertyInfo pProperty)
        {
            if (pProperty.CustomAttributes.Any(a => a.AttributeType == typeof(GlobalSettingsAttribute)))
            {
                return pProperty.CustomAttributes.All(a => a.AttributeType != typeof(XmlIgnoreAttribute));
            }

            return false;
        }

        /// <summary>
        /// A property with no attributes passes; otherwise it passes when it carries neither
        /// GlobalSettingsAttribute nor XmlIgnore. For example, a property with only XmlElement
        /// returns true, and one with GlobalSettings returns false.
        /// </summary>
        internal static bool IsGlobalProperty(PropertyInfo pProperty)
        {
            if (pProperty.CustomAttributes.Any())
            {
                return pProperty.CustomAttributes.All(a => a.AttributeType != typeof(GlobalSettingsAttribute) && a.AttributeType != typeof(XmlIgnoreAttribute));
            }

            return true;
        }
    }
}
