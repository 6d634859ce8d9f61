using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Configuration
{
    /// <summary>
    /// Represents the Mastercam Swiss type assembly configuration initial raw material.
    /// </summary>
    public class MastercamSwissConfigInitialRaw
    {
        /// <summary>
        /// The raw diameter.
        /// </summary>
        private double diameter;

        /// <summary>
        /// The pre-drilling diameter.
        /// </summary>
        private double hole;

        /// <summary>
        /// The raw length.
        /// </summary>
        private double length;

        /// <summary>
        /// Gets or sets the raw diameter.
        /// </summary>
        [XmlAttribute(
            AttributeName = "DIAMETER")]
        public double Diameter
        {
            get
            {
                return this.diameter;
            }

            set
            {
                this.diameter = value;
            }
        }

        /// <summary>
        /// Gets or sets the pre-drilling diameter.
        /// </summary>
        [XmlAttribute(
            AttributeName = "HOLE")]
        public double Hole
        {
            get
            {
                return this.hole;
            }

            set
            {
                this.hole = value;
            }
        }

        /// <summary>
        /// Gets or sets the raw length.
        /// </summary>
        [XmlAttribute(
            AttributeName = "LENGTH")]
        public double Length
        {
            get
            {
                return this.length;
            }

            set
            {
                this.length = value;
            }
        }
    }
}
