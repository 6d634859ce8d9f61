// What the TSPK file watcher service names around the packages it imports from the observed folder: the
// folder (the application setting ObservingFolder), the import of one package file into a TspkManager result
// (TspkManager.GetToolSupport), the packages the import found (MachineToolSupports), the package files
// changed since the start (TargetPC.ChangedFiles), the user's language choices (UserPreference) and a
// package's name, file and languages (its InfoPackage and language files).
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Localization.Data.Serialization;
using Obnotec.TISIS.Package.Model;
using TISIS.TspkManager;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private readonly MainAppSettings m_AppSettings = new MainAppSettings();

        /// <summary>The application's settings the services read.</summary>
        public MainAppSettings AppSettings
        {
            get { return m_AppSettings; }
        }
    }

    /// <summary>The application's settings the services read.</summary>
    public class MainAppSettings
    {
        private readonly ConfigConfigurationSettings m_ConfigConfiguration = new ConfigConfigurationSettings();

        public ConfigConfigurationSettings ConfigConfiguration
        {
            get { return m_ConfigConfiguration; }
        }
    }

    /// <summary>The configuration settings (appSettings).</summary>
    public class ConfigConfigurationSettings
    {
        /// <summary>The folder the TSPK watcher observes for new packages (appSettings "ObservingFolder"; empty: none).</summary>
        public string ObservingFolder
        {
            get { return ConfigurationManager.AppSettings.Get("ObservingFolder") ?? string.Empty; }
        }
    }
}

namespace Obnotec.TISIS.Services.FileSystemWatcher
{
    /// <summary>The user's choice of language file per language (by the language id, LCID).</summary>
    public sealed class LanguagePreference
    {
        public LanguagePreference(int _LanguageId)
        {
            LanguageId = _LanguageId;
        }

        public int LanguageId { get; private set; }

        /// <summary>The language file used for the language.</summary>
        public LanguageFile LanguageFile { get; set; }
    }

    /// <summary>The user's language choices.</summary>
    internal static class UserPreference
    {
        private static readonly Dictionary<int, LanguagePreference> s_LanguageDic = new Dictionary<int, LanguagePreference>();

        /// <summary>The choices by language id.</summary>
        internal static Dictionary<int, LanguagePreference> LanguageDic
        {
            get { return s_LanguageDic; }
        }

        /// <summary>The choice for the language (created on first use).</summary>
        internal static LanguagePreference GetLanguage(int _LanguageId)
        {
            lock (s_LanguageDic)
            {
                LanguagePreference preference;
                if (!s_LanguageDic.TryGetValue(_LanguageId, out preference))
                {
                    preference = new LanguagePreference(_LanguageId);
                    s_LanguageDic.Add(_LanguageId, preference);
                }
                return preference;
            }
        }
    }

    /// <summary>The package files changed while the application runs (package name -> file).</summary>
    internal static class TargetPC
    {
        private static readonly Dictionary<string, string> s_ChangedFiles = new Dictionary<string, string>();

        internal static Dictionary<string, string> ChangedFiles
        {
            get { return s_ChangedFiles; }
        }
    }

    internal static class HelperFunctions
    {
        private static readonly object s_ImportLock = new object();

        /// <summary>
        /// Imports the package file into the result and enters each language the package brings in the
        /// user's language choices (the watcher then sets the files).
        /// </summary>
        internal static void ImportPkgAndUpdate(string _FileName, TspkManagerResult _Result, EnumTspkType _TspkType, Dictionary<int, LanguagePreference> _Languages)
        {
            global::TISIS.TspkManager.TspkManager.GetToolSupport(_FileName, _Result, _TspkType, s_ImportLock);
            foreach (KeyValuePair<string, ObservableCollection<SupportPackage>> group in _Result.MachineToolSupports)
            {
                foreach (SupportPackage package in group.Value)
                {
                    if (package.LanguageFiles == null) continue;
                    foreach (LanguageFile languageFile in package.LanguageFiles)
                    {
                        lock (_Languages)
                        {
                            if (!_Languages.ContainsKey(languageFile.LCID))
                            {
                                _Languages.Add(languageFile.LCID, new LanguagePreference(languageFile.LCID));
                            }
                        }
                    }
                }
            }
        }
    }

    internal static class TspkWatcherNames
    {
        extension(TspkManagerResult _Result)
        {
            /// <summary>The packages the import found, by group (MachineToolSupports).</summary>
            public ObservableDictionary<string, ObservableCollection<SupportPackage>> NewPackages
            {
                get { return _Result.MachineToolSupports; }
            }
        }

        extension(SupportPackage _Package)
        {
            /// <summary>The package's name (its header's Name).</summary>
            public string Name
            {
                get { return _Package.InfoPackage != null ? _Package.InfoPackage.Name : string.Empty; }
            }

            /// <summary>The package's file (its header's TspkFileName).</summary>
            public string FilePath
            {
                get { return _Package.InfoPackage != null ? _Package.InfoPackage.TspkFileName : string.Empty; }
            }

            /// <summary>The package's file.</summary>
            public FileInfo FileInfo
            {
                get { return new FileInfo(_Package.InfoPackage != null ? _Package.InfoPackage.TspkFileName : string.Empty); }
            }

            /// <summary>The package's language files (LanguageFiles).</summary>
            public IEnumerable<LanguageFile> Languages
            {
                get { return (IEnumerable<LanguageFile>)_Package.LanguageFiles ?? System.Linq.Enumerable.Empty<LanguageFile>(); }
            }
        }

        extension(LanguageFile _File)
        {
            /// <summary>The id of the language the file is for (LCID).</summary>
            public int PackageId
            {
                get { return _File.LCID; }
            }
        }
    }
}
