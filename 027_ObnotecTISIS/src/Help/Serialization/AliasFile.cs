namespace Obnotec.TISIS.Help.Serialization
{
    using System.Collections.Generic;
    using System.Xml.Serialization;


    /// <summary>
    /// One alias entry, stored as attributes of a Map element.
    /// </summary>
    public class AliasEntry
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Link { get; set; }

        [XmlAttribute]
        public string ResolvedId { get; set; }

        /// <summary>The entry's help topic identifier (ResolvedId).</summary>
        [XmlIgnore]
        public string Ident { get { return ResolvedId; } set { ResolvedId = value; } }
    }


    /// <summary>
    /// Root element of an alias file; each entry is a "Map" child element, and a file with no Map
    /// elements leaves Entries null rather than empty.
    /// </summary>
    [XmlRoot(ElementName = "CatapultAliasFile")]
    public class AliasFile
    {
        [XmlElement(ElementName = "Map")]
        public List<AliasEntry> Entries { get; set; }

        /// <summary>The alias entries (Entries); a file without entries reads as an empty list.</summary>
        [XmlIgnore]
        public List<AliasEntry> Alias { get { return Entries ?? new List<AliasEntry>(); } }
    }
}
