/*
 * Stores machine identity and configuration as XML at a path that PathManager supplies.
 * MachineInformationFile is the serialized record; XmlSerializer runs its parameterless
 * constructor first and then overwrites properties with the values it finds in the file, so any
 * element missing from the file keeps its constructor default. LoadMachineInformation and
 * SaveMachineInformation resolve the same configured path. Both catch every exception, so a caller
 * learns of a failed load only through a null result and never learns of a failed save.
 */
using System.IO;
using System.Xml.Serialization;
using Obnotec.DNCLib;
using Obnotec.TISIS.Common.PathConfiguration;
using TISIS.MachineBackend.Common.Enums;

namespace Obnotec.TISIS.MachineInformation
{
    public class MachineInformationFile
    {
        /// <summary>
        /// New instances carry this value; a loaded file replaces it with its own Version attribute
        /// when one is present.
        /// </summary>
        public const string ACTUAL_VERSION = "1.0";

        private string _Version;
        private EnumMachineType _MachineType;
        private EnumMachineTemplates _MachineTemplate;
        private EnumMachineSubtype _MachineSubtype;
        private uint _MachineId;
        private bool _IsISO;
        private bool _IsPTO;
        /// <summary>
        /// The constructor never sets this field, so it stays 0 unless the XML provides a value.
        /// </summary>
        private int _DisplayType;

        public MachineInformationFile()
        {
            this.Version = ACTUAL_VERSION;
            this.MachineType = EnumMachineType.UNKNOWN;
            this.MachineTemplate = EnumMachineTemplates.Unknown;
            this.MachineSubtype = EnumMachineSubtype.None;
            this.MachineId = 0;
            this.IsISO = false;
            this.IsPTO = false;
        }

        /// <summary>
        /// Version is written as an attribute on the root element; every other property becomes a
        /// child element.
        /// </summary>
        [XmlAttribute]
        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        [XmlElement]
        public EnumMachineType MachineType
        {
            get { return _MachineType; }
            set { _MachineType = value; }
        }

        [XmlElement]
        public EnumMachineTemplates MachineTemplate
        {
            get { return _MachineTemplate; }
            set { _MachineTemplate = value; }
        }

        [XmlElement]
        public EnumMachineSubtype MachineSubtype
        {
            get { return _MachineSubtype; }
            set { _MachineSubtype = value; }
        }

        [XmlElement]
        public uint MachineId
        {
            get { return _MachineId; }
            set { _MachineId = value; }
        }

        [XmlElement]
        public bool IsISO
        {
            get { return _IsISO; }
            set { _IsISO = value; }
        }

        [XmlElement]
        public bool IsPTO
        {
            get { return _IsPTO; }
            set { _IsPTO = value; }
        }

        [XmlElement]
        public int DisplayType
        {
            get { return _DisplayType; }
            set { _DisplayType = value; }
        }
    }

    public static class MachineInformationManager
    {
        #region Public methods
        static public MachineInformationFile LoadMachineInformation()
        {
            string filePath = PathManager.InstanceOf[EnumConfigurationPath.MachineInformation];

            // Stays null when the file is missing or unreadable, when the XML is malformed, or
            // when the path lookup fails, because the catch below swallows the exception.
            MachineInformationFile returnValue = null;
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MachineInformationFile));
                using (StreamReader stream = new StreamReader(filePath))
                {
                    // Deserialize reads the whole stream; the as cast yields null when the root is
                    // not this type.
                    returnValue = serializer.Deserialize(stream) as MachineInformationFile;
                }
            }
            catch (System.Exception)
            {
            }
            return returnValue;

        }

        static public void SaveMachineInformation(MachineInformationFile _MachineInformationFile)
        {
            string filePath = PathManager.InstanceOf[EnumConfigurationPath.MachineInformation];
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(MachineInformationFile));
                // A StreamWriter opened on a path truncates any existing file, so a serialization
                // error can leave the file empty or partly written.
                using (StreamWriter stream = new StreamWriter(filePath))
                {
                    serializer.Serialize(stream, _MachineInformationFile);
                }
            }
            catch (System.Exception)
            {

            }
        }
        #endregion
    }
}
