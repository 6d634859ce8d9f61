// The short names the documents read tool numbers by: an article's number
// (Num / ArtNum; ArticleNumber is left to the extensions of 067 and 027, which read it differently), a catalog's number (Num: its path), a tool's number (Num) and
// the number of the article a tool belongs to (ArticleNumber).
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class ToolArticle
    {
        [XmlIgnore]
        public int Num => Number;

        [XmlIgnore]
        public int ArtNum => Number;
    }

    public partial class ToolCatalog
    {
        [XmlIgnore]
        public int Num => Path;
    }

    public partial class Tool
    {
        [XmlIgnore]
        public int Num => Number;

        [XmlIgnore]
        public int ArticleNumber => ToolArticle == null ? 0 : ToolArticle.Number;
    }
}
