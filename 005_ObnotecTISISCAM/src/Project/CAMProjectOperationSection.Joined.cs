using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Project
{
    /// <summary>
    /// The members the operation-list upgrade sets on a section: its identifier (the section
    /// name), whether it is enabled and selected, and the operation and SSPO codes that old lists
    /// carried on the operation itself.
    /// </summary>
    public partial class CAMProjectOperationSection
    {
        [XmlIgnore]
        public string ObjectID
        {
            get { return Name; }
            set { Name = value; }
        }

        /// <summary>
        /// Gets and sets a value indicating whether the section is enabled
        /// </summary>
        [XmlAttribute(AttributeName = "Enabled")]
        public bool Enabled
        {
            get { return _Enabled; }
            set
            {
                _Enabled = value;
                OnPropertyChanged("Enabled");
            }
        }

        /// <summary>
        /// Gets and sets a value indicating whether the section is selected
        /// </summary>
        [XmlAttribute(AttributeName = "Selected")]
        public bool Selected
        {
            get { return _Selected; }
            set
            {
                _Selected = value;
                OnPropertyChanged("Selected");
            }
        }

        /// <summary>
        /// Gets and sets the operation code of the section
        /// </summary>
        [XmlAttribute(AttributeName = "Opp_Code")]
        public int Opp_Code
        {
            get { return _Opp_Code; }
            set
            {
                _Opp_Code = value;
                OnPropertyChanged("Opp_Code");
            }
        }

        /// <summary>
        /// Gets and sets the SSPO code of the section
        /// </summary>
        [XmlAttribute(AttributeName = "SStop_Code")]
        public int SStop_Code
        {
            get { return _SStop_Code; }
            set
            {
                _SStop_Code = value;
                OnPropertyChanged("SStop_Code");
            }
        }

        private bool _Enabled;
        private bool _Selected;
        private int _Opp_Code;
        private int _SStop_Code;
    }
}
