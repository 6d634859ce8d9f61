using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Part information the Part.ISO parsers read from the key;value lines of a machine ISO file
    /// and the Part.ISO writers write back; kept in memory only.
    /// </summary>
    public partial class PartInfos
    {
        [XmlIgnore]
        public List<string> Comments { get; set; } = new List<string>();

        [XmlIgnore]
        public List<string> SubMachineManualCode { get; set; } = new List<string>();

        [XmlIgnore]
        public List<string> MachineManualCode { get; set; } = new List<string>();

        [XmlIgnore]
        public List<string> MaterialManualCode { get; set; } = new List<string>();

        [XmlIgnore]
        public List<string> ModificationCode { get; set; } = new List<string>();

        [XmlIgnore]
        public List<string> PartLength { get; set; } = new List<string>();

        [XmlIgnore]
        public List<string> PartName { get; set; } = new List<string>();

        [XmlIgnore]
        public List<string> EditDate { get; set; } = new List<string>();

        [XmlIgnore]
        public DateTime F10_EditDate { get; set; }

        [XmlIgnore]
        public DateTime LastRunDate { get; set; }

        [XmlIgnore]
        public int NumerOfRunningParts { get; set; }

        [XmlIgnore]
        public bool LittleToolDiameter { get; set; }

        [XmlIgnore]
        public Dictionary<string, string> ExtendedAttribs { get; set; } = new Dictionary<string, string>();

        [XmlIgnore]
        public string PartRef { get; set; }

        [XmlIgnore]
        public string DesignerName { get; set; }

        [XmlIgnore]
        public string AmmendNum { get; set; }

        [XmlIgnore]
        public string ProcessStageRef { get; set; }

        [XmlIgnore]
        public string PartDescription { get; set; }

        [XmlIgnore]
        public string MaterialMatter { get; set; }

        [XmlIgnore]
        public string MaterialStandard { get; set; }

        [XmlIgnore]
        public string MaterialDimensions { get; set; }

        [XmlIgnore]
        public string MaterialOthers { get; set; }

        [XmlIgnore]
        public string NCProgramType { get; set; }

        [XmlIgnore]
        public int ResourceNumber { get; set; }
    }
}
