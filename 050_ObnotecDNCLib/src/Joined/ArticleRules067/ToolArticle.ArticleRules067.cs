using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// ToolArticle values the machine article rules (Obnotec.TISIS.Database.ArticleRules) read and
    /// the article carries nowhere else; kept in memory only (not in the XML).
    /// </summary>
    public partial class ToolArticle
    {
        /// <summary>How many times the catalog article is used; the rules count an article as placed when above 0.</summary>
        [XmlIgnore]
        public int VecesUsado { get; set; }

        /// <summary>Suffix code of the article, whose second and third characters the rules compare.</summary>
        [XmlIgnore]
        public string Suffix { get; set; }

        /// <summary>Set by the rules when placing the article changes the pocket of its neighbour.</summary>
        [XmlIgnore]
        public bool ChangingPocket { get; set; }

        /// <summary>T number of the article as text; the rules compare it from its second character on.</summary>
        [XmlIgnore]
        public string T { get; set; }
    }
}
