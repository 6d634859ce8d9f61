// PathConfigurationManager: the path reader the file watcher services name; it answers 060's
// PathManager.InstanceOf[x] (the configured location of each EnumConfigurationPath entry).
using Obnotec.TISIS.Common.PathConfiguration;

namespace Obnotec.TISIS
{
    public sealed class PathConfigurationManager
    {
        private static readonly PathConfigurationManager s_Instance = new PathConfigurationManager();

        private PathConfigurationManager()
        {
        }

        public static PathConfigurationManager Instance
        {
            get { return s_Instance; }
        }

        /// <summary>The configured path of the entry.</summary>
        public string GetPath(EnumConfigurationPath _Configuration)
        {
            return PathManager.InstanceOf[_Configuration];
        }
    }
}
