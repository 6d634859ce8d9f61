using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Result
{
    public partial class MastercamSwissOutputOperation
    {
        #region Constructor
        /// <summary>
        /// Default constructor
        /// </summary>
        public MastercamSwissOutputOperation()
        {
            // Id and Duration start at -1 so an operation missing ID or DURATION can be told apart
            // from a real zero.
            Id = -1;
            // Strings start empty rather than null, except End, which stays null when the END
            // element is absent.
            Label = "";
            Duration = -1;
            Init = "";
            Approach = "";
            Machining = "";
            LeadIn = "";
            LeadOut = "";
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets and sets the job id
        /// </summary>
        [XmlAttribute(AttributeName = "ID")]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Gets and sets the name of the operation
        /// </summary>
        [XmlAttribute(AttributeName = "LABEL")]
        public string Label
        {
            get { return _Label; }
            set { _Label = value; }
        }

        /// <summary>
        /// Gets and sets the duration of the operation
        /// </summary>
        [XmlAttribute(AttributeName = "DURATION")]
        public int Duration
        {
            // Duration is a whole number, so the XML value must be an integer or reading fails.
            get { return _Duration; }
            set { _Duration = value; }
        }

        /// <summary>
        /// Gets and sets the file name for the init section
        /// </summary>
        [XmlElement(ElementName = "INIT")]
        public string Init
        {
            // Each section element holds a file name, not the section text itself.
            get { return _Init; }
            set { _Init = value; }
        }

        /// <summary>
        /// Gets and sets the file name for the approach section
        /// </summary>
        [XmlElement(ElementName = "APPROACH")]
        public string Approach
        {
            get { return _Approach; }
            set { _Approach = value; }
        }

        /// <summary>
        /// Gets and sets the file name for the machining section
        /// </summary>
        [XmlElement(ElementName = "MACHINING")]
        public string Machining
        {
            get { return _Machining; }
            set { _Machining = value; }
        }

        /// <summary>
        /// Gets and sets the file name for the lead in section
        /// </summary>
        [XmlElement(ElementName = "LEADIN")]
        public string LeadIn
        {
            get { return _LeadIn; }
            set { _LeadIn = value; }
        }

        /// <summary>
        /// Gets and sets the file name for the lead out section
        /// </summary>
        [XmlElement(ElementName = "LEADOUT")]
        public string LeadOut
        {
            get { return _LeadOut; }
            set { _LeadOut = value; }
        }

        /// <summary>
        /// Gets and sets the file name for the end section
        /// </summary>
        [XmlElement(ElementName = "END")]
        public string End
        {
            get { return _End; }
            set { _End = value; }
        }
        #endregion

        #region Private members
        private int _Id;
        private string _Label;
        private int _Duration;
        private string _Init;
        private string _Approach;
        private string _Machining;
        private string _LeadIn;
        private string _LeadOut;
        private string _End;
        #endregion
    }
}
