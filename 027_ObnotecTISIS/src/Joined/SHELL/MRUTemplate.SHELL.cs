// Names MRUStore.AddTemplate uses for the template entry (the same values as PartTemplate's).
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
namespace Obnotec.TISIS.MRU
{
    public partial class MRUTemplate
    {
        private string _ProgramName;
        private EnumTemplateType _PanelType;
        private int _PanelSide;
        private double _SplitSpindleLength;
        private int _SplitSpindleNumber;

        public string ProgramName
        {
            get { return _ProgramName; }
            set { _ProgramName = value; OnPropertyChanged(); }
        }

        /// <summary>The spindle arrangement (the entry's machine subtype).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public EnumMachineSubtype SpindleType
        {
            get { return this.MachineSubtype; }
            set { this.MachineSubtype = value; }
        }

        public EnumTemplateType PanelType
        {
            get { return _PanelType; }
            set { _PanelType = value; OnPropertyChanged(); }
        }

        public int PanelSide
        {
            get { return _PanelSide; }
            set { _PanelSide = value; OnPropertyChanged(); }
        }

        public double SplitSpindleLength
        {
            get { return _SplitSpindleLength; }
            set { _SplitSpindleLength = value; OnPropertyChanged(); }
        }

        public int SplitSpindleNumber
        {
            get { return _SplitSpindleNumber; }
            set { _SplitSpindleNumber = value; OnPropertyChanged(); }
        }

        /// <summary>The LANBENOR project flag (IsLANBENORProject).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool PanelIsLanbeNorProject
        {
            get { return this.IsLANBENORProject; }
            set { this.IsLANBENORProject = value; }
        }
    }
}
