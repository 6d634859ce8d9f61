/*
 * Holds licence activation data as an XML-serializable record, with one element per property under
 * an XmlRoot named after the class. The product key, activation name, company, installation ID and
 * confirmation ID are strings, and the lite flag and two version flags are booleans. The public
 * parameterless constructor is what XmlSerializer needs to rebuild an instance when reading.
 */
using System.ServiceModel.Security;
using System.Windows;
using System.Xml.Serialization;

using MindFusion.Licensing;
namespace Obnotec.TISIS.License
{
    [XmlRoot]
    public partial class LicenceFile
    {
        

        /// <summary>
        /// Strings start empty rather than null, so a new instance serializes every element instead
        /// of omitting the unset ones.
        /// </summary>
        private string activationKeyField = "";
        private string activationFirstNameField = "";
        private string activationCompanyField = "";
        private string productKeyField = "";
        private string confirmationIdField = "";

        private bool liteVersionField = false;

        private bool currentVersion = false;
        private bool v3_0_Version = false;

        public LicenceFile() { }

        [XmlElement]
        public string ProductKey
        {
            get { return productKeyField; }
            set { productKeyField = value; }
        }

        [XmlElement]
        public string ActivationName
        {
            get { return activationFirstNameField; }
            set { activationFirstNameField = value; }
        }

        [XmlElement]
        public string ActivationCompany
        {
            get { return activationCompanyField; }
            set { activationCompanyField = value; }
        }

        [XmlElement]
        public string InstallationID
        {
            get { return activationKeyField; }
            set { activationKeyField = value; }
        }


        [XmlElement]
        public string ConfirmationID
        {
            get { return confirmationIdField; }
            set { confirmationIdField = value; }
        }

        /// <summary>
        /// Serialized under the element name LightVersion, so changing ElementName would leave this
        /// flag false when reading existing files.
        /// </summary>
        [XmlElement(ElementName = "LightVersion")]
        public bool LiteVersion
        {
            get { return liteVersionField; }
            set { liteVersionField = value; }
        }


        [XmlElement]
        public bool TISIS_V2_0
        {
            get { return currentVersion; }
            set { currentVersion = value; }
        }


        [XmlElement]
        public bool TISIS_V3_0
        {
            get { return v3_0_Version; }
            set { v3_0_Version = value; }
        }
    }
}
