// The support management window installs .tspk packages: it reads each package's supports
// (ToolSupport), its file and version (Tspk), its label key (LabelId) and its translations
// (Translation, matched on the default language), and copies the files into the machine
// environment's Supports folder (TRIMachine.Paths.EnvironmentFolderPath).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data;
using Obnotec.TISIS.Localization.Data.Serialization;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS.Controls.SupportManagement
{
    /// <summary>The folders of a machine's environment.</summary>
    public sealed class MachineEnvironmentPaths
    {
        /// <summary>The environment folder: the folder that holds the user's Supports folder.</summary>
        public string EnvironmentFolderPath
        {
            get
            {
                string l_Supports = PathManager.Instance.GetPath(EnumConfigurationPath.UserSupports);
                return string.IsNullOrEmpty(l_Supports) ? string.Empty : Path.GetDirectoryName(l_Supports.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
            }
        }
    }

    /// <summary>The language settings of the configuration files.</summary>
    public sealed class FileConfiguration
    {
        private static readonly FileConfiguration s_Default = new FileConfiguration();

        public static FileConfiguration Default
        {
            get { return s_Default; }
        }

        /// <summary>The culture name of the current language (the language texts default to).</summary>
        public string LanguageCodeDefault
        {
            get
            {
                Obnotec.TISIS.Localization.Data.Language l_Language = LocalizationManager.CurrentLanguage;
                return l_Language != null && l_Language.Culture != null ? l_Language.Culture.Name : CultureInfo.CurrentUICulture.Name;
            }
        }
    }

    internal static class SupportManagementPackageNames
    {
        private static readonly MachineEnvironmentPaths s_Paths = new MachineEnvironmentPaths();

        extension(TRIMachine _Machine)
        {
            /// <summary>The folders of the machine's environment.</summary>
            public MachineEnvironmentPaths Paths => s_Paths;
        }

        extension(SupportPackage _Package)
        {
            /// <summary>The supports of the package (<see cref="SupportPackage.ToolSupports"/>).</summary>
            public IEnumerable<ToolSupport> ToolSupport => (IEnumerable<ToolSupport>)_Package.ToolSupports ?? Enumerable.Empty<ToolSupport>();

            /// <summary>The package's header: its file and version.</summary>
            public InfoPackage Tspk => _Package.InfoPackage ?? new InfoPackage();

            /// <summary>The label key of the package: its header's name (as a support's label key is its name).</summary>
            public string LabelId => _Package.InfoPackage != null ? _Package.InfoPackage.Name : string.Empty;

            /// <summary>The package's translations (<see cref="SupportPackage.LanguageFiles"/>).</summary>
            public IEnumerable<LanguageFile> Translation => (IEnumerable<LanguageFile>)_Package.LanguageFiles ?? Enumerable.Empty<LanguageFile>();
        }

        extension(InfoPackage _Info)
        {
            /// <summary>The package's version (<see cref="InfoPackage.VersionNumber"/>).</summary>
            public string Version => _Info.VersionNumber.ToString(CultureInfo.InvariantCulture);

            /// <summary>The package's file (<see cref="InfoPackage.TspkFileName"/>).</summary>
            public string FilePath => _Info.TspkFileName;
        }

        extension(ToolSupport _Support)
        {
            /// <summary>The label key of the support (its name).</summary>
            public string Label => _Support.Name;
        }

        extension(LanguageFile _File)
        {
            /// <summary>The culture name of the file's language (from its LCID; empty for an unknown LCID).</summary>
            public string Language
            {
                get
                {
                    try
                    {
                        return CultureInfo.GetCultureInfo(_File.LCID).Name;
                    }
                    catch (CultureNotFoundException)
                    {
                        return string.Empty;
                    }
                }
            }

            /// <summary>The file's texts (<see cref="LanguageFile.Strings"/>).</summary>
            public IEnumerable<LocalizedString> LocalizedString => (IEnumerable<LocalizedString>)_File.Strings ?? Enumerable.Empty<LocalizedString>();
        }

        extension(LocalizedString _String)
        {
            /// <summary>The key of the text (<see cref="LocalizedString.Name"/>).</summary>
            public string Id => _String.Name;
        }
    }
}
