using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Configuration
{
    /// <summary>
    /// Represents the Mastercam Swiss type assembly configuration operation.
    /// </summary>
    public class MastercamSwissConfigOperation
    {
        /// <summary>
        /// The index of the operation in MastercamSwiss
        /// </summary>
        private int id;

        /// <summary>
        /// The state.
        /// </summary>
        private string state;

        /// <summary>
        /// Initializes a new instance of the <see cref="MastercamSwissConfigOperation"/> class.
        /// </summary>
        public MastercamSwissConfigOperation()
        {
            // Id keeps its default of 0 unless the caller sets it.
            this.state = string.Empty;
        }

        /// <summary>
        /// Gets or sets the index of the operation in MastercamSwiss.
        /// </summary>
        [XmlAttribute(
            AttributeName = "ID")]
        public int Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets or sets the state of the operation.
        /// </summary>
        [XmlAttribute(
            AttributeName = "STATE")]
        public string State
        {
            get
            {
                return this.state;
            }

            set
            {
                this.state = value;
            }
        }
    }
}
