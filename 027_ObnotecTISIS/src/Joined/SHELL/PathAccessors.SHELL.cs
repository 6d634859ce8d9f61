// The forms under which the main program's settings, dialogs and view model read PathManager's entries
// (ConfigurationManager.GetInstance().GetConfigurationFile(x), TrcPathFull.GetTemplateConfigPath(x),
// EnvironmentConfiguration.RESOURCE.GetConfigurationPath(x), PathConfigurationManager): each one
// answers PathManager.InstanceOf[x].
using System.IO;
using Obnotec.TISIS.Common.PathConfiguration;

namespace Obnotec.TISIS
{
    public static class TrcPathFull
    {
        public static string GetTemplateConfigPath(EnumConfigurationPath _Configuration)
        {
            return PathManager.InstanceOf[_Configuration];
        }
    }

    public class EnvironmentConfiguration
    {
        /// <summary>The configured (resource) locations.</summary>
        public static readonly EnvironmentConfiguration RESOURCE = new EnvironmentConfiguration();

        public string GetConfigurationPath(EnumConfigurationPath _Configuration)
        {
            return PathManager.InstanceOf[_Configuration];
        }
    }
}

// Beside the general settings (its only caller), so that code under Obnotec.TISIS still finds
// System.Configuration.ConfigurationManager through its imports.
namespace Obnotec.TISIS.Settings.Configuration
{
    public class ConfigurationManager
    {
        private static readonly ConfigurationManager s_Instance = new ConfigurationManager();

        public static ConfigurationManager GetInstance()
        {
            return s_Instance;
        }

        public string GetConfigurationFile(EnumConfigurationPath _Configuration)
        {
            return PathManager.InstanceOf[_Configuration];
        }
    }
}
