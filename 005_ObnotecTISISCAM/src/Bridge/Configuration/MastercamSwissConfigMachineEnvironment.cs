using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Configuration
{
    /// <summary>
    /// Represents the Mastercam Swiss type assembly configuration machine environment.
    /// </summary>
    public class MastercamSwissConfigMachineEnvironment
    {
        /// <summary>
        /// The machine environment type.
        /// </summary>
        private int type;

        /// <summary>
        /// The part parameters.
        /// </summary>
        private List<MastercamSwissConfigPartParameter> partParameters;

        /// <summary>
        /// The machine features parameters
        /// </summary>
        private List<MastercamSwissConfigMachineFeatureParameter> machineFeatureParameters;

        /// <summary>
        /// Initializes a new instance of the <see cref="MastercamSwissConfigMachineEnvironment"/> class.
        /// </summary>
        public MastercamSwissConfigMachineEnvironment()
        {
            // Both lists start out empty. Each one is written as a wrapper element whose children
            // are named PARAMETER.
            this.partParameters = new List<MastercamSwissConfigPartParameter>();

            this.machineFeatureParameters = new List<MastercamSwissConfigMachineFeatureParameter>();
        }

        /// <summary>
        /// Gets or sets the machine environment type.
        /// </summary>
        [XmlAttribute(
            AttributeName = "TYPE")]
        public int Type
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
            }
        }

        /// <summary>
        /// Gets or sets the part parameters.
        /// </summary>
        [XmlArray(
            ElementName = "PART_PARAMETERS")]
        [XmlArrayItem(
            ElementName = "PARAMETER")]
        public List<MastercamSwissConfigPartParameter> PartParameters
        {
            get
            {
                return this.partParameters;
            }

            set
            {
                this.partParameters = value;
            }
        }

        /// <summary>
        /// Gets or sets the machine features parameters.
        /// </summary>
        [XmlArray(
            ElementName = "MACHINE_FEATURE_PARAMETERS")]
        [XmlArrayItem(
            ElementName = "PARAMETER")]
        public List<MastercamSwissConfigMachineFeatureParameter> MachineFeatureParameters
        {
            get
            {
                return this.machineFeatureParameters;
            }

            set
            {
                this.machineFeatureParameters = value;
            }
        }
    }
}
