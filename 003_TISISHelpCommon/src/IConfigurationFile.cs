using TISIS.Help.Common.Help;

namespace TISIS.Help.Common
{
    /// <summary>
    /// Describes a configuration file.
    /// </summary>
    public interface IConfigurationFile
    {
        /// <summary>
        /// Gets  the file version.
        /// </summary>
        FileVersion Version { get; }
    }
}
