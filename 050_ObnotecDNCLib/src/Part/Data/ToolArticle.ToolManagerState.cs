// Article state the main program's document tool manager reads and writes.
namespace Obnotec.DNCLib.Part.Data
{
    public partial class ToolArticle
    {
        /// <summary>Technology of the article; on a magazine machine tools clash only within one technology.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int TechnologyID { get; set; }

        /// <summary>Set when every position of the article's tool system is taken.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool HasFullPositions { get; set; }

        /// <summary>Identifier of the tool catalog the article belongs to.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int ToolCatalogID { get; set; }
    }
}
