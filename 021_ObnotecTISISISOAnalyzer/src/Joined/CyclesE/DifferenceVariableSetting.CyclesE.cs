using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// The variables one channel sets when a program is started at a block, as the start-at-block settings
    /// cycle (Cycles/G866_SettingVariablesStartAtBlock.cs) reads them from the settings file. The element names
    /// are those of the file TISIS.Common writes (Obnotec.TISIS.Common.DifferenceVariable.DifferenceVariableSetting,
    /// a list of which is the file): Channel, ProgramVariables, GlobalVariables, ChannelVariables, UserVariables.
    /// </summary>
    public class DifferenceVariableSetting
    {
        /// <summary>Channel the variables are for; 1 when the file does not give it.</summary>
        [XmlElement("Channel")]
        public int ChannelHeadYpe { get; set; } = 1;

        /// <summary>Program variables.</summary>
        [XmlArray("ProgramVariables")]
        [XmlArrayItem("StartAtBlockVariable")]
        public List<StartAtBlockVariable> StartAtBlockVariables { get; set; } = new List<StartAtBlockVariable>();

        /// <summary>Global variables.</summary>
        [XmlArray("GlobalVariables")]
        [XmlArrayItem("StartAtBlockVariable")]
        public List<StartAtBlockVariable> StartAtBlockGlobalVariables { get; set; } = new List<StartAtBlockVariable>();

        /// <summary>Variables of the channel.</summary>
        [XmlArray("ChannelVariables")]
        [XmlArrayItem("StartAtBlockVariable")]
        public List<StartAtBlockVariable> StartAtBlockChannelVariables { get; set; } = new List<StartAtBlockVariable>();

        /// <summary>User variables of the channel, kept in EEPROM.</summary>
        [XmlArray("UserVariables")]
        [XmlArrayItem("StartAtBlockVariable")]
        public List<StartAtBlockVariable> StartAtBlockEEPROMVariables { get; set; } = new List<StartAtBlockVariable>();
    }

    /// <summary>A variable of the start-at-block settings: its number and value.</summary>
    public class StartAtBlockVariable
    {
        /// <summary>Number of the variable.</summary>
        [XmlElement("Number")]
        public int Variable { get; set; }

        [XmlElement("Value")]
        public double Value { get; set; }
    }
}
