using System.IO;
using System.Reflection;
using System.Xml.Serialization;

using TISIS.MachineBackend.Access.Data;

namespace TISIS.MachineBackend.Access.XMLSerializable
{
    /// <summary>
    /// Another class for easier use of serializing and deserializing the Focas configuration infos to and from an API file.
    /// </summary>
    internal class FocasConnectionConfiguration
    {
        /// <summary>
        /// Retrieves the Focas Configuration from an API file
        /// </summary>
        public static FocasConnectionInformations GetFocasConnectionConfiguration()
        {
            // The file sits directly beside the executing assembly, and the path is rebuilt on
            // every call.
            string s_FocasPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "FocasConnectionConfiguration.xml");
            XmlSerializer s_Serializer = new XmlSerializer(typeof(FocasConnectionInformations));

            // Only IOException is caught here; any other exception from opening or deserializing
            // reaches the caller.
            try
            {
                using (StreamReader reader = new StreamReader(s_FocasPath))
                {
                    return (FocasConnectionInformations)s_Serializer.Deserialize(reader);
                }
            }
            catch (IOException)
            {
                // When the file cannot be read, null is returned, which means there are no
                // connection settings.
                return null;
            }
        }

        /// <summary>
        /// Writes the Focas Configuration to an API file
        /// </summary>
        public static void SetFocasConnectionConfiguration(FocasConnectionInformations _FocasConnection)
        {
            string s_FocasPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "FocasConnectionConfiguration.xml");
            XmlSerializer s_Serializer = new XmlSerializer(typeof(FocasConnectionInformations));

            // I/O failures are swallowed, so the caller gets no sign that the write failed.
            try
            {
                using (StreamWriter writer = new StreamWriter(s_FocasPath))
                {
                    s_Serializer.Serialize(writer, _FocasConnection);
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
