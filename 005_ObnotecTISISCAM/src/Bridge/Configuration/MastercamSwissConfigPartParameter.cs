using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Configuration
{
    /// <summary>
    /// Represents the Mastercam Swiss type assembly configuration machine environment part parameter.
    /// </summary>
    public class MastercamSwissConfigPartParameter
    {
        /// <summary>
        /// The parameter name in Swiss type project.
        /// </summary>
        private string name;

        /// <summary>
        /// The parameter value.
        /// </summary>
        private string value;

        /// <summary>
        /// Initializes a new instance of the <see cref="MastercamSwissConfigPartParameter"/> class.
        /// </summary>
        public MastercamSwissConfigPartParameter()
        {
            // Both attributes start empty, so they are written even when unset.
            this.name = string.Empty;
            this.value = string.Empty;
        }

        /// <summary>
        /// Gets or sets the parameter name in Swiss type project
        /// </summary>
        [XmlAttribute(
            AttributeName = "NAME")]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Gets or sets the parameter value.
        /// </summary>
        [XmlAttribute(
            AttributeName = "VALUE")]
        public string Value
        {
            get
            {
                return this.value;
            }

            set
            {
                this.value = value;
            }
        }
    }
}
