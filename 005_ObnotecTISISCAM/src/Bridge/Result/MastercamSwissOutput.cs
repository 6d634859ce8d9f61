using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Result
{
    /// <summary>
    /// Class that defines the root container for the result of the BIW operation
    /// </summary>
    [XmlRoot(Namespace = "", ElementName = "MASTERCAM_SWISS_OUTPUT_TAG")]
    public partial class MastercamSwissOutput
    {
        #region Constructor
        /// <summary>
        /// Standard constructor
        /// </summary>
        public MastercamSwissOutput()
        {
            // Both lists start empty so a document without CHANNEL_LIST or TOOL_LIST still reads
            // as empty lists rather than null.
            Channels = new List<MastercamSwissOutputChannel>();

            Tools = new List<MastercamSwissOutputTool>();
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets and sets the file version
        /// </summary>
        [XmlAttribute(AttributeName = "FILE_VERSION")]
        public string FileVersion
        {
            // Plain properties without change events: this type only carries the XML that the CAM
            // system writes back.
            get { return _FileVersion; }
            set { _FileVersion = value; }
        }

        /// <summary>
        /// Gets and sets the type of the file
        /// </summary>
        [XmlAttribute(AttributeName = "TYPE")]
        public string Type
        {
            // FileVersion and TYPE are read as raw strings; no check is made on their values here.
            get { return _Type; }
            set { _Type = value; }
        }

        /// <summary>
        /// Gets and sets the list of channels
        /// </summary>
        [XmlArray(ElementName = "CHANNEL_LIST"), XmlArrayItem(ElementName = "CHANNEL")]
        public List<MastercamSwissOutputChannel> Channels
        {
            get { return _Channels; }
            set { _Channels = value; }
        }

        /// <summary>
        /// Gets and sets the list of tools
        /// </summary>
        [XmlArray(ElementName = "TOOL_LIST"), XmlArrayItem(ElementName = "TOOL")]
        public List<MastercamSwissOutputTool> Tools
        {
            get { return _Tools; }
            set { _Tools = value; }
        }
        #endregion

        #region Private members
        private string _FileVersion;
        private string _Type;

        private List<MastercamSwissOutputChannel> _Channels;

        private List<MastercamSwissOutputTool> _Tools;
        #endregion
    }
}
