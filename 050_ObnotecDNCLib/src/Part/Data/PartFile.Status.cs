// Names the main program's MRU and template reading use for the part file's declared members.
namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartFile
    {
        /// <summary>The part information (Informations).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public PartInfos Properties
        {
            get { return this.Informations; }
            set { this.Informations = value; }
        }

        /// <summary>The programs of the part (Programs).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.ObjectModel.ObservableCollection<Program> Program
        {
            get { return this.Programs; }
        }

        /// <summary>Where the part file stands (set by the MRU reading when it builds a part from a program file).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public EnumPartFileStatus PartFileStatus { get; private set; }

        public void SetPartFileStatus(EnumPartFileStatus _Status)
        {
            this.PartFileStatus = _Status;
        }
    }

    /// <summary>The state of a part file: NotCreated = built in memory, no part file written yet.</summary>
    public enum EnumPartFileStatus
    {
        NotCreated = 0
    }
}
