using System;

// Named constants and resource strings of this program that are not in the source (the packed
// constants, the .resx resources and the settings behind them). Each stand-in keeps the callers'
// names and throws when read: no values, no keys.

namespace Obnotec.TISISDiff.License
{
    /// <summary>
    /// The licence constants: the licence file name, the encryption key and initialisation
    /// vector of the licence file, the keys and spacer of the installation and activation IDs and
    /// the WMI query and attribute that read the CPU id. Reading any throws, so no licence file
    /// can be read or written and no ID can be built here: the licence check stays in force.
    /// </summary>
    internal static class Constants
    {
        private static string Missing(string _Name)
        {
            throw new NotSupportedException("Constants." + _Name + ": the licence constants are held in packed data that is not in the source.");
        }

        public static string CLicenseFileName => Missing(nameof(CLicenseFileName));
        public static string CEncryptionKey => Missing(nameof(CEncryptionKey));
        public static string CInitializationVector => Missing(nameof(CInitializationVector));
        public static string CActivationUIDKey => Missing(nameof(CActivationUIDKey));
        public static string CInstallationUIDKey => Missing(nameof(CInstallationUIDKey));
        public static string CInstallationMACUIDKey => Missing(nameof(CInstallationMACUIDKey));
        public static string CInstallationUIDSpacer => Missing(nameof(CInstallationUIDSpacer));
        public static string CCPUQuery => Missing(nameof(CCPUQuery));
        public static string CCPUIDAttribute => Missing(nameof(CCPUIDAttribute));
    }
}

namespace Obnotec.TISISDiff.Constantes
{
    /// <summary>The separator put between a message and the path it is about.</summary>
    internal static class TISIDiff_Contantes
    {
        public static string _Separator => throw new NotSupportedException("TISIDiff_Contantes._Separator: the program's constants are not in the source.");
    }
}

namespace Obnotec.TISISCompare
{
    /// <summary>Message strings of the program (its earlier name, as the resource names show).</summary>
    internal static class Messages
    {
        /// <summary>The name given to a CAM operation section that has none.</summary>
        public static string PIECE_NAME_DEFAULT => throw new NotSupportedException("Messages.PIECE_NAME_DEFAULT: the program's strings are not in the source.");
    }
}

namespace Obnotec.TISISDiff.Config
{
    /// <summary>The configuration file (machine, support and language folders) beside the program.</summary>
    internal static class ConfigurationManager
    {
        public static string ConfigurationFileName => throw new NotSupportedException("ConfigurationManager.ConfigurationFileName: the program's constants are not in the source.");
    }
}

namespace Obnotec.TISISDiff.Templates
{
    /// <summary>Folders of TISIS the template manager reads.</summary>
    internal static class FilePathProvider
    {
        public static string GetTISISUserTemplateFolderPath()
        {
            throw new NotSupportedException("FilePathProvider.GetTISISUserTemplateFolderPath: the user template folder is set in settings that are not in the source.");
        }
    }
}

namespace Obnotec.TISISDiff.Properties
{
    /// <summary>The program's resource strings (the .resx file is not in the source).</summary>
    internal static class Resources
    {
        private static string Missing(string _Name)
        {
            throw new NotSupportedException("Resources." + _Name + ": the program's resource strings are not in the source.");
        }

        /// <summary>Open-file filter of TISIS part programs.</summary>
        public static string TISIS_PART_PROGRAM => Missing(nameof(TISIS_PART_PROGRAM));

        /// <summary>Open-file filter of CAM part programs.</summary>
        public static string PART_PROGRAM_CAM_FORMAT => Missing(nameof(PART_PROGRAM_CAM_FORMAT));
    }
}
