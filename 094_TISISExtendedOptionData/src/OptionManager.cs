using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Encryptor;
using TISIS.ExtendedOption.Data;

namespace TISIS.ExtendedOption
{
    /// <summary>
    /// Loads and saves the encrypted extended option files and tells which options they activate;
    /// written from its callers: the ISO creator's start-up and evaluation licence (one file), the
    /// main program's start (every option file of its folder), its licence options window (import)
    /// and the machines whose equipment an option adds.
    /// </summary>
    public class OptionManager
    {
        #region Attributs

        /// <summary>
        /// Extension of the extended option files, as the ISO creator names its own (options.optx).
        /// </summary>
        public const string FILE_EXTENSION = ".optx";

        private static OptionManager s_Instance;
        private static readonly XmlSerializer s_Serializer = new XmlSerializer(typeof(OptionFile));
        private string m_OptionFolder;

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
        /// The loaded option file (for a folder, the options of all its files); an empty one when
        /// none could be loaded.
        /// </summary>
        public OptionFile OptionFile { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the option file, or, given a folder (a path without FILE_EXTENSION), every option
        /// file in it; returns null when it loaded, otherwise the localisation key of the error,
        /// leaving an empty option file (or the options of the files that loaded) in place.
        /// </summary>
        public string Initialize(string _OptionFilePath)
        {
            OptionFile = new OptionFile();

            if (Path.GetExtension(_OptionFilePath) != FILE_EXTENSION)
            {
                return InitializeFolder(_OptionFilePath);
            }

            if (!File.Exists(_OptionFilePath))
            {
                return "ExtendedOptionFileNotFound";
            }

            OptionFile = ReadOptionFile(_OptionFilePath);
            if (OptionFile == null)
            {
                OptionFile = new OptionFile();
                return "ExtendedOptionFileInvalid";
            }

            return null;
        }

        /// <summary>
        /// Reads every option file of the folder, which later imports are copied into; null when
        /// each one loaded (also when the folder does not exist yet).
        /// </summary>
        private string InitializeFolder(string _OptionFolder)
        {
            m_OptionFolder = _OptionFolder;
            if (!Directory.Exists(_OptionFolder))
            {
                return null;
            }

            string error = null;
            foreach (string file in Directory.GetFiles(_OptionFolder, "*" + FILE_EXTENSION))
            {
                OptionFile optionFile = ReadOptionFile(file);
                if (optionFile == null)
                {
                    error = "ExtendedOptionFileInvalid";
                    continue;
                }
                AddOptions(optionFile);
            }
            return error;
        }

        /// <summary>
        /// Checks the chosen option file, copies it into the option folder given to Initialize and
        /// activates its options; null when imported, otherwise the localisation key of the error.
        /// </summary>
        public string ImportOptionFromFilename(string _FileName)
        {
            if (!File.Exists(_FileName))
            {
                return "ExtendedOptionFileNotFound";
            }
            OptionFile optionFile = ReadOptionFile(_FileName);
            if (optionFile == null)
            {
                return "ExtendedOptionFileInvalid";
            }
            try
            {
                Directory.CreateDirectory(m_OptionFolder);
                File.Copy(_FileName, Path.Combine(m_OptionFolder, Path.GetFileName(_FileName)), true);
            }
            catch (Exception)
            {
                return "ExtendedOptionFileNotSaved";
            }
            AddOptions(optionFile);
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

        /// <summary>
        /// The option file read and decrypted; null when it could not be read.
        /// </summary>
        private static OptionFile ReadOptionFile(string _OptionFilePath)
        {
            try
            {
                string text = FileEncryptorFIPS.ReadAllEncryptedText(Constants.CEncryptionKey, Constants.CInitializationVector, _OptionFilePath);
                using (StringReader reader = new StringReader(text.TrimEnd('\0')))
                {
                    OptionFile optionFile = (OptionFile)s_Serializer.Deserialize(reader);
                    return optionFile?.Options != null ? optionFile : null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void AddOptions(OptionFile _OptionFile)
        {
            OptionFile.Options.AddRange(_OptionFile.Options.Where(o => !OptionFile.Options.Contains(o)));
        }

        #endregion
    }
}
