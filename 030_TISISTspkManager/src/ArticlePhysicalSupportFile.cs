using System.Xml.Serialization;

namespace TISIS.TspkManager
{
    /// <summary>
    /// A .tspkm file: the physical support of an article on one machine, stored as XML.
    /// </summary>
    public class ArticlePhysicalSupportFile
    {
        /// <summary>
        /// The file the support was loaded from; set by TspkmManager.Load, not stored in the file.
        /// </summary>
        [XmlIgnore]
        public string Path { get; set; }

        public PhysicalSupport PhysicalSupport { get; set; }
    }
}
