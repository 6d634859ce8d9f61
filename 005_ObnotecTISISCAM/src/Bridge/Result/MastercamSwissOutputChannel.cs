using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Result
{
    /// <summary>
    /// One CHANNEL element; NUMBER is an attribute and its operations are nested under
    /// OPERATION_LIST.
    /// </summary>
    public partial class MastercamSwissOutputChannel
    {
        #region Constructor
        /// <summary>
        /// Standard constructor
        /// </summary>
        public MastercamSwissOutputChannel()
        {
            // Starts empty so a channel without OPERATION_LIST still has a list to iterate.
            Operations = new List<MastercamSwissOutputOperation>();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets and sets the channel number
        /// </summary>
        [XmlAttribute(AttributeName = "NUMBER")]
        public int Number
        {
            // Number defaults to 0 when the NUMBER attribute is absent.
            get { return _Number; }
            set { _Number = value; }
        }

        /// <summary>
        /// Gets and sets the list of operations associated with the channel
        /// </summary>
        [XmlArray(ElementName = "OPERATION_LIST"), XmlArrayItem(ElementName = "OPERATION")]
        public List<MastercamSwissOutputOperation> Operations
        {
            get { return _Operations; }
            set { _Operations = value; }
        }
        #endregion

        #region Private members
        private List<MastercamSwissOutputOperation> _Operations;
        private int _Number;
        #endregion
    }
}
