using System.IO;
using System.Reflection;
using System.Xml.Serialization;

using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Common.Enums;

namespace TISIS.MachineBackend.Access.XMLSerializable
{
    /// <summary>
    /// Another class for easier use of serializing and deserializing the machine information to and from an API file.
    /// </summary>
    internal class StaticsMachineInformationsConfiguration
    {
        /// <summary>
        /// Retrieves the StaticMachineInformation from an API file
        /// </summary>
        public static StaticsMachineInformations GetStaticsMachineInformations(EnumMachineTemplates _MachineType)
        {
            // Each machine type has its own file, named from the enum value. For example, a value
            // named X reads "StaticInformationsX.xml" beside the assembly.
            string s_StaticConfigPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "StaticInformations" + _MachineType.ToString() + ".xml");
            XmlSerializer s_Serializer = new XmlSerializer(typeof(StaticsMachineInformations));

            // Only IOException is handled; any other exception from deserialization reaches the
            // caller.
            try
            {
                using (StreamReader reader = new StreamReader(s_StaticConfigPath))
                {
                    return (StaticsMachineInformations)s_Serializer.Deserialize(reader);
                }
            }
            catch (IOException)
            {
                // When the file cannot be read, null is returned, which means there is no
                // information for that machine type.
                return null;
            }
        }

        /// <summary>
        /// Writes the StaticMachineInformation to an API file
        /// </summary>
        public static void SetStaticsMachineInformations(StaticsMachineInformations _MachineInformations, EnumMachineTemplates _MachineType)
        {
            // Writes the file that GetStaticsMachineInformations reads for the same machine type.
            string s_StaticConfigPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "StaticInformations" + _MachineType.ToString() + ".xml");
            XmlSerializer s_Serializer = new XmlSerializer(typeof(StaticsMachineInformations));

            try
            {
                using (StreamWriter writer = new StreamWriter(s_StaticConfigPath))
                {
                    s_Serializer.Serialize(writer, _MachineInformations);
                }
            }
            catch (IOException)
            {
            }
        }
    }
}
