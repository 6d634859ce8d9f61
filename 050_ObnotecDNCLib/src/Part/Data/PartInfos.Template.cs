// Names the main program's template reading uses for the part information's declared members.
namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartInfos
    {
        /// <summary>The machine type the part was made for (MachineType).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public EnumMachineType TemplateMachineType
        {
            get { return this.MachineType; }
            set { this.MachineType = value; }
        }

        /// <summary>The machine subtype the part was made for (MachineSubtype).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public EnumMachineSubtype TemplateMachineSubtype
        {
            get { return this.MachineSubtype; }
            set { this.MachineSubtype = value; }
        }

        /// <summary>The template name stored with the part (TemplateName).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Name
        {
            get { return this.TemplateName; }
            set { this.TemplateName = value; }
        }

        /// <summary>The part description (PartDescription).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string Description
        {
            get { return this.PartDescription; }
            set { this.PartDescription = value; }
        }
    }
}
