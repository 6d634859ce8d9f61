using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Files the analyzer reads its settings from, by <see cref="EnumConfigurationPath"/>.</summary>
    public enum EnumConfigurationPath
    {
        /// <summary>Variables set when a program is started at a block (a list of <see cref="DifferenceVariableSetting"/>).</summary>
        DifferenceVariablesSetting
    }

    /// <summary>
    /// Paths of the analyzer's settings files, as the application gives them; a path not given reads null.
    /// </summary>
    public sealed class ConfigurationPaths
    {
        private static readonly ConfigurationPaths s_Instance = new ConfigurationPaths();

        private readonly Dictionary<EnumConfigurationPath, string> m_Paths = new Dictionary<EnumConfigurationPath, string>();

        private ConfigurationPaths()
        {
        }

        public static ConfigurationPaths Instance
        {
            get { return s_Instance; }
        }

        public string this[EnumConfigurationPath _Path]
        {
            get
            {
                string path;
                return this.m_Paths.TryGetValue(_Path, out path) ? path : null;
            }
            set { this.m_Paths[_Path] = value; }
        }
    }
}
