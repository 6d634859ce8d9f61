// The main program's extended-option manager (App start and the licence options window), written from
// its callers: the encrypted option files (FILE_EXTENSION) in the program folder are read at start, a
// chosen file is checked and copied there on import. Both answer null when all went well, otherwise the
// localisation key of the error. The encryption key and vector of the files are hidden values: their
// reader throws, so no option file can be read or written here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Encryptor;
using TISIS.ExtendedOption.Data;

namespace TISIS.ExtendedOption
{
    public class OptionManager
    {
        /// <summary>Extension of the extended option files: not in the source.</summary>
        public static string FILE_EXTENSION => throw new NotSupportedException("OptionManager.FILE_EXTENSION: the option files' extension is not in the source.");

        private static OptionManager s_Instance;
        private static readonly XmlSerializer s_Serializer = new XmlSerializer(typeof(OptionFile));
        private string m_OptionFolder;

        private OptionManager()
        {
            Options = new List<EnumExtendedOption>();
        }

        public static OptionManager InstanceOf => s_Instance ?? (s_Instance = new OptionManager());

        /// <summary>The options the loaded files activate.</summary>
        public List<EnumExtendedOption> Options { get; private set; }

        /// <summary>Reads every option file in the given folder; null when each one loaded.</summary>
        public string Initialize(string _OptionFolder)
        {
            m_OptionFolder = _OptionFolder;
            Options = new List<EnumExtendedOption>();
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
                Options.AddRange(optionFile.Options.Where(o => !Options.Contains(o)));
            }
            return error;
        }

        /// <summary>Checks the chosen option file, copies it into the option folder and activates its
        /// options; null when imported.</summary>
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
            Options.AddRange(optionFile.Options.Where(o => !Options.Contains(o)));
            return null;
        }

        public bool IsOptionActivated(EnumExtendedOption _Option)
        {
            return Options.Contains(_Option);
        }

        private static OptionFile ReadOptionFile(string _FileName)
        {
            try
            {
                string text = FileEncryptorFIPS.ReadAllEncryptedText(OptionFileKeys.EncryptionKey, OptionFileKeys.InitializationVector, _FileName);
                using (StringReader reader = new StringReader(text.TrimEnd('\0')))
                {
                    OptionFile optionFile = (OptionFile)s_Serializer.Deserialize(reader);
                    return optionFile?.Options != null ? optionFile : null;
                }
            }
            catch (InvalidOperationException)
            {
                return null;
            }
            catch (IOException)
            {
                return null;
            }
            catch (System.Security.Cryptography.CryptographicException)
            {
                return null;
            }
        }
    }

    /// <summary>Content of an extended option file: the options it activates and the date they were granted.</summary>
    [XmlRoot]
    public class OptionFile
    {
        public OptionFile()
        {
            Date = "";
            Options = new List<EnumExtendedOption>();
        }

        [XmlElement]
        public string Date { get; set; }

        [XmlArray]
        public List<EnumExtendedOption> Options { get; set; }
    }

    /// <summary>Stand-in for the hidden key and initialisation vector of the option files.</summary>
    internal static class OptionFileKeys
    {
        public static string EncryptionKey => throw new NotSupportedException("The option file key is held in packed data that is not in the source.");

        public static string InitializationVector => throw new NotSupportedException("The option file initialisation vector is held in packed data that is not in the source.");
    }
}
