/*
 * Reads and writes SettingsFile as XML through one shared DataContractSerializer. Serialize writes
 * indented XML and drops any error. Deserialize never returns null: it falls back to a new
 * SettingsFile when the file is missing, unreadable or not a settings document.
 */
using ISOTracer.Data.Settings;
using System;
using System.Runtime.Serialization;
using System.Xml;

namespace ISOTracer.Parser
{
    public static class SettingsParser
    {
        private static readonly DataContractSerializer s_Serializer = new DataContractSerializer(typeof(SettingsFile));

        /// <summary>
        /// Serialize
        /// </summary>
        /// <param name="_Path"></param>
        /// <param name="_Settings"></param>
        public static void Serialize(string _Path, SettingsFile _Settings)
        {
            try
            {
                string path = _Path;
                XmlWriterSettings writerSettings = new XmlWriterSettings()
                {
                    Indent = true
                };

                // XmlWriter.Create overwrites any existing file. The using block closes the file
                // even when WriteObject throws.
                using (XmlWriter xmlWriter = XmlWriter.Create(path, writerSettings))
                {
                    s_Serializer.WriteObject(xmlWriter, _Settings);
                }
            }
            catch (Exception _Ex)
            {
            }
        }

        /// <summary>
        /// Deserialize
        /// </summary>
        /// <param name="_Path"></param>
        /// <returns></returns>
        public static SettingsFile Deserialize(string _Path)
        {
            SettingsFile isoSettings = null;

            // File exist
            if (System.IO.File.Exists(_Path))
            {
                try
                {
                    using (XmlReader xmlReader = XmlReader.Create(_Path))
                    {
                        // With verifyObjectName set to true, ReadObject rejects a document whose
                        // root is not the SettingsFile contract. That error is caught, and the
                        // fallback below returns a new SettingsFile.
                        isoSettings = (SettingsFile)s_Serializer.ReadObject(xmlReader, true);
                    }
                }
                catch (Exception _Ex)
                {
                }
            }

            // If settings file is empty or don't exist, create a new one
            if (isoSettings == null)
            {
                return new SettingsFile();
            }

            return isoSettings;
        }
    }
}
