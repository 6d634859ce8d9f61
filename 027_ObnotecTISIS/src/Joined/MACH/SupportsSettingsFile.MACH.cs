// The supports settings watcher reads the file it watches through these: the folder of the configured supports
// settings file (060's PathManager entry SupportsSettingsFile), and the file read back with XmlSerializer as the
// main view model reads it at start.
using System.IO;
using Obnotec.TISIS.Common.PathConfiguration;

namespace Obnotec.TISIS.Controls.SupportManagement
{
    public partial class SupportsSettingsFile
    {
        /// <summary>The folder of the configured supports settings file.</summary>
        public static string GetSupportsSettingsFileDirectory()
        {
            return Path.GetDirectoryName(PathManager.InstanceOf[EnumConfigurationPath.SupportsSettingsFile]);
        }

        /// <summary>The supports settings read from the file.</summary>
        public static SupportsSettingsFile LoadFromFile(string _FilePath)
        {
            return XmlHelper.Deserialize<SupportsSettingsFile>(_FilePath);
        }
    }
}
