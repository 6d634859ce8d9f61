namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// The names the main program's succession editor and checker use for the program number, the key
    /// succession links refer to (<see cref="ProgramSuccessionLink.SourceProgram"/> and TargetProgram).
    /// </summary>
    public partial class Program
    {
        public int ProgramId
        {
            get { return Number; }
        }

        public int Id
        {
            get { return Number; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int ID
        {
            get { return Number; }
            set { Number = value; }
        }

        /// <summary>The succession editor's name for <see cref="MainProgram"/>.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsMainProgram
        {
            get { return MainProgram; }
            set { MainProgram = value; }
        }

        /// <summary>The start flag of the succession (the program the start link leads to): <see cref="FirstProgram"/>.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsStart
        {
            get { return FirstProgram; }
            set { FirstProgram = value; }
        }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsStartProgram
        {
            get { return FirstProgram; }
            set { FirstProgram = value; }
        }

        /// <summary>A program that is not the main program is called from it (a sub program).</summary>
        public bool IsSubProgram
        {
            get { return !MainProgram; }
        }

        /// <summary>A copy for comparison after an edit (<see cref="Clone"/>).</summary>
        public object DeepCopy()
        {
            return Clone();
        }

        // Header data of the program node that the node edit dialog shows and copies back.

        [System.Xml.Serialization.XmlIgnore]
        public string ProgNumber { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string Source { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public double OD { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsInInches { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public double TrimToX { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public double TrimToZ { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string Reference { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string PlatformCode { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string SystemCode { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string ModelID { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public bool IsReadOnly { get; set; }

        private bool m_IsStandalone;

        /// <summary>The program stands alone: no succession link leaves or reaches it (the succession graph restyles its node when this changes).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsStandalone
        {
            get { return m_IsStandalone; }
            set
            {
                if (m_IsStandalone != value)
                {
                    m_IsStandalone = value;
                    OnPropertyChanged(nameof(IsStandalone));
                }
            }
        }
    }
}
