// Names the pilot settings use for the exclusion's declared members.
using System.Xml.Serialization;
using TISIS.MachineBackend.Access.Alarm;
namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class ErrorExclusion
    {
        /// <summary>The excluded message (operator) number (Number).</summary>
        [XmlIgnore]
        public int MessageOP
        {
            get { return this.Number; }
            set { this.Number = value; }
        }

        /// <summary>The alarm kind of the exclusion (Type).</summary>
        [XmlIgnore]
        public EnumAlarmType MachineAlarmType
        {
            get { return this.Type; }
            set { this.Type = value; }
        }

        /// <summary>The text shown for the exclusion (Description).</summary>
        [XmlIgnore]
        public string Label
        {
            get { return this.Description; }
            set { this.Description = value; }
        }
    }
}
