using System.Xml.Serialization;

namespace TISIS.TspkManager
{
    /// <summary>
    /// The name under which the article list converters read the support's identifier (Number).
    /// </summary>
    public partial class PhysicalSupport
    {
        [XmlIgnore]
        public int Number
        {
            get { return Identifier; }
            set { Identifier = value; }
        }
    }
}
