using System;
using System.IO;
using System.Xml.Serialization;
using Encryptor;
using TISIS.ExtendedOption.Data;

namespace TISIS.ExtendedOption
{
    /// <summary>
    /// Loads and saves the encrypted extended option file and tells which options it activates;
    /// written from its callers (the ISO creator's start-up and evaluation licence).
    /// </summary>
    public class OptionManager
    {
        #region Attributs

        private static OptionManager s_Instance;
        private static readonly XmlSerializer s_Serializer = new XmlSerializer(typeof(OptionFile));

        #endregion

        #region Constructors

        private OptionManager()
        {
            OptionFile = new OptionFile();
        }

        #endregion

        #region Properties

        public static OptionManager InstanceOf => s_Instance ?? (s_Instance = new OptionManager());

        /// <summary>
        /// The loaded option file; an empty one when none could be loaded.
        /// </summary>
        public OptionFile OptionFile { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the option file; returns null when it loaded, otherwise the localisation key of
        /// the error, leaving an empty option file in place.
        /// </summary>
        public string Initialize(string _OptionFilePath)
        {
            OptionFile = new OptionFile();

            if (!File.Exists(_OptionFilePath))
            {
                return "ExtendedOptionFileNotFound";
            }

            try
            {
                string text = FileEncryptorFIPS.ReadAllEncryptedText(Constants.CEncryptionKey, Constants.CInitializationVector, _OptionFilePath);
                using (StringReader reader = new StringReader(text.TrimEnd('\0')))
                {
                    OptionFile = (OptionFile)s_Serializer.Deserialize(reader);
                }
            }
            catch (Exception)
            {
                OptionFile = new OptionFile();
                return "ExtendedOptionFileInvalid";
            }

            return null;
        }

        public bool IsOptionActivated(EnumExtendedOption _Option)
        {
            return OptionFile != null && OptionFile.Options != null && OptionFile.Options.Contains(_Option);
        }

        /// <summary>
        /// Writes the option file encrypted; false when it could not be written.
        /// </summary>
        public static bool SaveOption(OptionFile _OptionFile, string _OptionFilePath)
        {
            try
            {
                using (StringWriter writer = new StringWriter())
                {
                    s_Serializer.Serialize(writer, _OptionFile);
                    FileEncryptorFIPS.WriteAllEncryptedText(Constants.CEncryptionKey, Constants.CInitializationVector, _OptionFilePath, writer.ToString());
                }
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
