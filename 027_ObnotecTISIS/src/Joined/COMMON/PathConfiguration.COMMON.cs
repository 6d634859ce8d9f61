// PathConfiguration / PathConfigurationManager: the path readers the program names, all forwarding to 060's
// PathManager (PathConfig.xml) and its EnumConfigurationPath keys.
using System.IO;
using Obnotec.TISIS.Common.PathConfiguration;
using ConfigurationPath = Obnotec.TISIS.Common.PathConfiguration.EnumConfigurationPath;

namespace Obnotec.TISIS
{
    internal sealed class PathConfiguration
    {
        private static readonly PathConfiguration s_Instance = new PathConfiguration();

        private PathConfiguration()
        {
        }

        public static PathConfiguration Instance
        {
            get { return s_Instance; }
        }

        public static PathConfiguration Current
        {
            get { return s_Instance; }
        }

        public static PathConfiguration GetInstance()
        {
            return s_Instance;
        }

        public string GetPath(ConfigurationPath _Configuration)
        {
            return PathManager.InstanceOf[_Configuration];
        }

        public string GetConfigurationPath(ConfigurationPath _Configuration)
        {
            return GetPath(_Configuration);
        }

        public string GetDirectoryPath(ConfigurationPath _Configuration)
        {
            return GetPath(_Configuration);
        }

        public string CurrentMachineConfigDataTablePath(ConfigurationPath _Configuration)
        {
            return GetPath(_Configuration);
        }

        /// <summary>The keys under the names the callers spell (060's EnumConfigurationPath).</summary>
        public static class EnumConfigurationPath
        {
            public const ConfigurationPath Archive = ConfigurationPath.Archive;
            public const ConfigurationPath Conf = ConfigurationPath.Conf;
            public const ConfigurationPath FEATURESMANAGEMENT = ConfigurationPath.FEATURESMANAGEMENT;
            public const ConfigurationPath MachineMonitoringPath = ConfigurationPath.MachineMonitoringPath;
            public const ConfigurationPath SupportsPath = ConfigurationPath.SupportsPath;
            public const ConfigurationPath WorkProgram = ConfigurationPath.WorkProgram;
            public const ConfigurationPath _HELPFILEPATH = ConfigurationPath._HELPFILEPATH;
        }
    }
    // PathConfigurationManager: SHELL's (Joined/SHELL/PathAccessors.SHELL.cs).
}
