using System.Xml.Serialization;

namespace Obnotec.TISIS.Library.Data
{
    /// <summary>
    /// The name under which the library item converters look a tag up by its kind (Category).
    /// </summary>
    public partial class LibraryTag
    {
        [XmlIgnore]
        public string Category
        {
            get { return Name; }
            set { Name = value; }
        }
    }
}
