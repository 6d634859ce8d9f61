/*
 * One configuration path, stored as two XML attributes: the configuration kind under "Type" and
 * its path string under "Path".
 */
namespace Obnotec.TISIS.Common.PathConfiguration.Serialization
{
    using System.Xml.Serialization;

    public class PathEntry
    {
        /// <summary>
        /// XmlSerializer writes the enum member name here.
        /// </summary>
        [XmlAttribute("Type")]
        public EnumConfigurationPath Configuration { get; set; }

        [XmlAttribute("Path")]
        public string Value { get; set; }
    }
}
