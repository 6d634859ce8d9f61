using Obnotec.TISIS.Common.PathConfiguration;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>The application's path list (TISIS.Common's <see cref="PathManager"/>) under the name the G866 cycle reads it.</summary>
    internal static class ConfigurationPaths
    {
        internal static PathManager Instance
        {
            get { return PathManager.InstanceOf; }
        }
    }
}
