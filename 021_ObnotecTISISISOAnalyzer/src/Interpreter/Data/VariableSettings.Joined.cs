using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Variable tables the analyzer fills before interpretation and the language set-up adds to;
    /// like the tables of VariableSettings.cs they start empty and non-null.
    /// </summary>
    public partial class VariableSettings
    {
        /// <summary>
        /// Indexed machine variables of the part, by index and then by number.
        /// </summary>
        public IDictionary<int, IDictionary<int, VariableValue>> MachineIndexedVariables { get; set; } = new Dictionary<int, IDictionary<int, VariableValue>>();

        /// <summary>
        /// Common variables of each channel, by channel.
        /// </summary>
        public IDictionary<int, IDictionary<int, VariableValue>> ChannelVariables { get; set; } = new Dictionary<int, IDictionary<int, VariableValue>>();

        /// <summary>
        /// Indexed variables of each channel, by channel, index and number.
        /// </summary>
        public IDictionary<int, IDictionary<int, IDictionary<int, VariableValue>>> ChannelIndexedVariables { get; set; } = new Dictionary<int, IDictionary<int, IDictionary<int, VariableValue>>>();

        /// <summary>
        /// Variables shared by all channels, as seen from each channel.
        /// </summary>
        public IDictionary<int, IDictionary<int, VariableValue>> CommonVariables { get; set; } = new Dictionary<int, IDictionary<int, VariableValue>>();

        /// <summary>
        /// Language of the machine the variables belong to.
        /// </summary>
        public Languages Language { get; set; }
    }
}
