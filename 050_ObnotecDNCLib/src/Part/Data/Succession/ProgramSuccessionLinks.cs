/*
 * Holds a list of ProgramSuccessionLink entries with a UUID attribute for XML, and the constructor
 * starts the list empty rather than null.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data.Succession
{
    [XmlType("ProgramSuccessionLinks")]
    public partial class ProgramSuccessionLinks
    {
        public ProgramSuccessionLinks()
        {
            SuccessionLinks = new ObservableCollection<ProgramSuccessionLink>();
        }

        /// <summary>
        /// Items are written as repeated ProgramSuccessionLink elements with no wrapper element
        /// around them.
        /// </summary>
        [XmlElement("ProgramSuccessionLink")]
        public ObservableCollection<ProgramSuccessionLink> SuccessionLinks { get; set; }

        [XmlAttribute("UUID")]
        public string UUID { get; set; }
    }
}
