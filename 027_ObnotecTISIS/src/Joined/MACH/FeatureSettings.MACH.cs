// The folder of the geometric feature settings the feature watcher observes (Package.Model.Feature):
// the configured geometric features folder, the one its change handler reads the files from.
using Obnotec.TISIS.Common.PathConfiguration;

namespace Obnotec.TISIS.Package.Model
{
    internal static class Feature
    {
        /// <summary>The geometric features folder (PathConfig: GeometricFeatures).</summary>
        internal static string GetFeatureSettingFileDirectory()
        {
            return Obnotec.TISIS.PathConfigurationManager.Instance.GetPath(EnumConfigurationPath.GeometricFeatures);
        }
    }
}
