using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM.Bridge.Configuration
{
    /// <summary>
    /// Represents the Mastercam Swiss type assembly configuration object.
    /// </summary>
    [XmlRoot(
        ElementName = "MASTERCAM_SWISS_CONFIG",
        Namespace = "")]
    public partial class MastercamSwissConfig
    {
        /// <summary>
        /// The plugin file's version
        /// </summary>
        private string fileVersion;

        /// <summary>
        /// The certification key.
        /// </summary>
        private string certification;

        /// <summary>
        /// The plugin type
        /// </summary>
        private string type;

        /// <summary>
        /// The communication mode
        /// </summary>
        private string language;

        /// <summary>
        /// The unit system that the exchange data is using.
        /// </summary>
        private string unitSystem;

        /// <summary>
        /// The material to use during in the operations.
        /// </summary>
        private string material;

        /// <summary>
        /// The project definition.
        /// </summary>
        private MastercamSwissConfigProject project;

        /// <summary>
        /// The machine environment.
        /// </summary>
        private MastercamSwissConfigMachineEnvironment machineEnvironment;

        /// <summary>
        /// The initial raw material.
        /// </summary>
        private MastercamSwissConfigInitialRaw initialRaw;

        /// <summary>
        /// Articles to manufacture list.
        /// </summary>
        private List<MastercamSwissConfigArticle> articles;

        /// <summary>
        /// The NC Codes generation customization.
        /// </summary>
        private MastercamSwissConfigNCCodeGenerationCustomization ncCodeGenerationCustomization;

        /// <summary>
        /// The operation list.
        /// </summary>
        private List<MastercamSwissConfigOperation> operations;

        /// <summary>
        /// The UI customization.
        /// </summary>
        private MastercamSwissConfigUICustomization uiCustomization;

        /// <summary>
        /// Initializes a new instance of the <see cref="MastercamSwissConfig"/> class.
        /// </summary>
        public MastercamSwissConfig()
        {
            // The strings start as empty rather than null. XmlSerializer omits an attribute whose
            // value is null, so starting them empty means every attribute is written, even when
            // unset.
            this.fileVersion = string.Empty;
            this.certification = string.Empty;
            this.type = string.Empty;
            this.language = string.Empty;
            this.unitSystem = string.Empty;
            this.material = string.Empty;

            // Child objects and lists are created up front so that callers can fill them in
            // without null checks. A setter can still assign null, in which case the element is
            // left out of the output.
            this.project = new MastercamSwissConfigProject();

            this.machineEnvironment = new MastercamSwissConfigMachineEnvironment();

            this.initialRaw = new MastercamSwissConfigInitialRaw();

            // XmlSerializer adds deserialized items to the list returned by the getter. If the
            // file has no ARTICLE_LIST, the list stays empty instead of becoming null.
            this.articles = new List<MastercamSwissConfigArticle>();

            this.operations = new List<MastercamSwissConfigOperation>();

            this.ncCodeGenerationCustomization = new MastercamSwissConfigNCCodeGenerationCustomization();

            this.uiCustomization = new MastercamSwissConfigUICustomization();
        }

        /// <summary>
        /// Gets or sets the plugin file's version.
        /// </summary>
        [XmlAttribute(
            AttributeName = "FILE_VERSION")]
        public string FileVersion
        {
            get
            {
                return this.fileVersion;
            }

            set
            {
                this.fileVersion = value;
            }
        }

        /// <summary>
        /// Gets or sets the certification key.
        /// </summary>
        [XmlAttribute(
            AttributeName = "CERTIFICATION")]
        public string Certification
        {
            get
            {
                return this.certification;
            }

            set
            {
                this.certification = value;
            }
        }

        /// <summary>
        /// Gets or sets the plugin type.
        /// </summary>
        [XmlAttribute(
            AttributeName = "TYPE")]
        public string Type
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
        /// Gets or sets the communication language.
        /// </summary>
        [XmlAttribute(
           AttributeName = "LANGUAGE")]
        public string Language
        {
            get
            {
                return this.language;
            }

            set
            {
                this.language = value;
            }
        }

        /// <summary>
        /// Gets or sets the unit system that the exchange data is using.
        /// </summary>
        [XmlAttribute(
            AttributeName = "UNIT_SYSTEM")]
        public string UnitSystem
        {
            get
            {
                return this.unitSystem;
            }

            set
            {
                this.unitSystem = value;
            }
        }

        /// <summary>
        /// Gets or sets the material to use during in the operations.
        /// </summary>
        [XmlAttribute(
            AttributeName = "MATERIAL")]
        public string Material
        {
            get
            {
                return this.material;
            }

            set
            {
                this.material = value;
            }
        }

        /// <summary>
        /// Gets or sets the project definition.
        /// </summary>
        [XmlElement(
            ElementName = "PROJECT")]
        public MastercamSwissConfigProject Project
        {
            get
            {
                return this.project;
            }

            set
            {
                this.project = value;
            }
        }

        /// <summary>
        /// Gets or sets the machine environment.
        /// </summary>
        [XmlElement(
            ElementName = "ME")]
        public MastercamSwissConfigMachineEnvironment MachineEnvironment
        {
            get
            {
                return this.machineEnvironment;
            }

            set
            {
                this.machineEnvironment = value;
            }
        }

        /// <summary>
        /// Gets or sets the initial raw material.
        /// </summary>
        [XmlElement(
            ElementName = "INITIAL_RAW")]
        public MastercamSwissConfigInitialRaw InitialRaw
        {
            get
            {
                return this.initialRaw;
            }

            set
            {
                this.initialRaw = value;
            }
        }

        /// <summary>
        /// Gets or sets the operations.
        /// </summary>
        [XmlArray(
             ElementName = "OPERATION_LIST")]
        [XmlArrayItem(
            ElementName = "OPERATION")]
        public List<MastercamSwissConfigOperation> Operations
        {
            get
            {
                return this.operations;
            }

            set
            {
                this.operations = value;
            }
        }

        /// <summary>
        /// Gets or sets the articles.
        /// </summary>
        [XmlArray(
            ElementName = "ARTICLE_LIST")]
        [XmlArrayItem(
          ElementName = "ARTICLE")]
        public List<MastercamSwissConfigArticle> Articles
        {
            get
            {
                return this.articles;
            }

            set
            {
                this.articles = value;
            }
        }

        /// <summary>
        /// Gets or sets the NC Codes generation customization.
        /// </summary>
        [XmlElement(
            ElementName = "NCCODE_GENERATION_CUSTOMIZATION")]
        public MastercamSwissConfigNCCodeGenerationCustomization NCCodeGenerationCustomization
        {
            get
            {
                return this.ncCodeGenerationCustomization;
            }

            set
            {
                this.ncCodeGenerationCustomization = value;
            }
        }

        /// <summary>
        /// Gets or sets the UI customization.
        /// </summary>
        [XmlElement(
            ElementName = "UI_CUSTOMIZATION")]
        public MastercamSwissConfigUICustomization UICustomization
        {
            get
            {
                return this.uiCustomization;
            }

            set
            {
                this.uiCustomization = value;
            }
        }
    }
}
