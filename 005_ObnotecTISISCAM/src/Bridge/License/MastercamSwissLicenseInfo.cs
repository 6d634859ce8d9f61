/*
 * Loads a license description from an XML file and answers whether it covers a given machine. Read
 * deserializes the whole file into MastercamSwissLicensesInfo, and the constructor defaults of
 * that class stand in for any attribute the XML leaves out. IsLicenseValidForMachine then checks
 * the loaded values against the machine's Mastercam identifiers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.CAM.Bridge.License
{
    public class MastercamSwissLicenseInfoReader
    {
        public MastercamSwissLicenseInfoReader() { }

        public static MastercamSwissLicensesInfo Read(string _FilePath)
        {
            MastercamSwissLicensesInfo licensesInfo = null;

            try
            {
                XmlSerializer xml = new XmlSerializer(typeof(MastercamSwissLicensesInfo));

                using (FileStream stream = new FileStream(_FilePath, FileMode.Open, FileAccess.Read))
                {
                    // Any failure to open or parse the file is caught below and turns into a null
                    // result, so callers must test for null rather than catch an exception.
                    licensesInfo = (MastercamSwissLicensesInfo)xml.Deserialize(stream);
                }
            }
            catch (Exception) { return null; }

            return licensesInfo;
        }
    }

    [XmlRoot(Namespace = "", ElementName = "MASTERCAM_SWISS_LICENSES_INFO")]
    public class MastercamSwissLicensesInfo
    {
        List<int> machineLicenses;
        List<int> productLicenses;
        List<int> businessFamilyLicenses;
        string mastercamVersion;
        int licenseType;

        /// <summary>
        /// If the LICENSE_TYPE attribute is absent, the type stays -2. That is not -1, so the lists
        /// decide, and an empty list matches nothing.
        /// </summary>
        public MastercamSwissLicensesInfo() {
            licenseType = -2;
            machineLicenses = new List<int>();
            productLicenses = new List<int>();
            businessFamilyLicenses = new List<int>();
        }

        /// <summary>
        /// Checks run in order and the first hit returns true: LicenseType -1, then a -1 entry in
        /// the machine list, then the machine's MastercamId, then its business-family value.
        /// _Machine is read only once both -1 cases fail. ProductLicenses and MastercamVersion play
        /// no part. Example: type 0, machines [12], families [] and MastercamId 12 give true.
        /// </summary>
        public bool IsLicenseValidForMachine(IMachine _Machine)
        {
            bool _ret = false;
            if (LicenseType == -1)
            {
                _ret = true;
            }
            else if (MachineLicenses.Contains(-1))
            {
                _ret = true;
            }
            else if (machineLicenses.Contains(_Machine.MastercamId))
            {
                _ret = true;
            }
            else if (businessFamilyLicenses.Contains(_Machine.MastercamBusinessFamilyLicense))
            {
                _ret = true;
            }
            return _ret;
        }

        [XmlAttribute(AttributeName = "LICENSE_TYPE")]
        public int LicenseType
        {
            get { return licenseType; }
            set { licenseType = value; }
        }

        [XmlArrayItem(ElementName = "MACHINE_LICENSE")]
        [XmlArray(ElementName = "MACHINE_LICENSE_LIST")]
        public List<int> MachineLicenses
        {
            get { return machineLicenses; }
            set { machineLicenses = value; }
        }

        [XmlArray(ElementName = "PRODUCT_LICENSE_LIST")]
        [XmlArrayItem(ElementName = "PRODUCT_LICENSE")]
        public List<int> ProductLicenses
        {
            get { return productLicenses; }
            set { productLicenses = value; }
        }

        [XmlArray(ElementName = "BUSINESS_FAMILY_LICENSE_LIST")]
        [XmlArrayItem(ElementName = "BUSINESS_FAMILY_LICENSE")]
        public List<int> BusinessFamilyLicenses
        {
            get { return businessFamilyLicenses; }
            set { businessFamilyLicenses = value; }
        }

        [XmlAttribute(AttributeName = "MASTERCAM_SWISS_VERSION")]
        public string MastercamVersion
        {
            get { return mastercamVersion; }
            set { mastercamVersion = value; }
        }
    }
}
