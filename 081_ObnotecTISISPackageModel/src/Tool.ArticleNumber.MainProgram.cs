// The article catalog document (027 SearchToolsPosition) finds a support package
// tool by the article number of a catalog tool: the package tool's identification code.
using System.Xml.Serialization;

namespace Obnotec.TISIS.Package.Model
{
    public partial class Tool
    {
        /// <summary>The article number of the tool (the code of its <see cref="Identification"/>).</summary>
        [XmlIgnore]
        public string ArticleNumber
        {
            get { return Identification?.Code; }
        }
    }
}
