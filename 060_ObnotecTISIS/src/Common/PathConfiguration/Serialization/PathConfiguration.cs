/*
 * XML shape of a path list: a "Paths" root whose items, each serialized as a "ConfigurationPath"
 * element, map to PathEntry objects.
 */
namespace Obnotec.TISIS.Common.PathConfiguration.Serialization
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [XmlRoot("Paths")]
    public class PathConfiguration
    {
        public PathConfiguration()
        {
            // Starts empty so new instances never expose a null list.
            Entries = new List<PathEntry>();
        }

        [XmlArrayItem("ConfigurationPath")]
        public List<PathEntry> Entries { get; set; }
    }
}
