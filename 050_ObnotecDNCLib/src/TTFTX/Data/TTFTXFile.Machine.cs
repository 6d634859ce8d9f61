// The main program's new-part window picks a template from the machine a
// TTFTX file was written for (its family id and name).
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TTFTX.Data
{
    public partial class TTFTXFile
    {
        /// <summary>The machine the file was written for (absent in files without one).</summary>
        [XmlElement("Machine")]
        public TTFTXMachine Machine { get; set; }
    }

    /// <summary>The machine of a TTFTX file.</summary>
    public class TTFTXMachine
    {
        /// <summary>Id of the machine family (<see cref="MachineFamilyId"/>).</summary>
        [XmlAttribute("FamilyId")]
        public int FamilyId { get; set; }

        /// <summary>Name of the machine (the name of its templates).</summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }
    }
}

namespace Obnotec.DNCLib
{
    /// <summary>Control families of the machines a TTFTX file can come from.</summary>
    public enum MachineFamilyId
    {
        Cam65 = 0,
        Cnc8 = 1,
        Cnc8I = 2,
        Cnc8Eb = 3
    }
}

namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartTemplate
    {
        /// <summary>The control family of the machine the template is used for.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public MachineFamilyId MachineFamilyId { get; set; }

        /// <summary>Name of the machine the template is for (<see cref="PartTemplate.MachineType"/>'s name).</summary>
        public string MachineName => MachineType.ToString();
    }
}
