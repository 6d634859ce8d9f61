// The map of assistant messages (Data/FeatureFile/MapAssistant.xml): each message is found by its name, the
// function code followed by the map name.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public class MapAssistantDictionary
    {
        [XmlElement("MapAssistant")]
        public List<MapAssistantEntry> Items { get; set; } = new List<MapAssistantEntry>();

        /// <summary>The message with the name; null when there is none.</summary>
        public string GetValueMapAssistantByName(string _Name)
        {
            MapAssistantEntry entry = Items.FirstOrDefault(_Item => _Item.Name == _Name);
            return entry != null ? entry.Value : null;
        }
    }

    public class MapAssistantEntry
    {
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
