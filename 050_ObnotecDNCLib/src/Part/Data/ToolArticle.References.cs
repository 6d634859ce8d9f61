using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class ToolArticle
    {
        /// <summary>True when the article's reference is used at one or more locations (ReferenceLocations).</summary>
        [XmlIgnore]
        public bool ReferenceIsUsed
        {
            get { return ReferenceLocations != null && ReferenceLocations.Count > 0; }
        }
    }
}
