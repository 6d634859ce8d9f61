/*
 * Groups succession links under a UUID attribute, so XmlSerializer writes them as repeated
 * ProgramSuccessionLink elements inside one ProgramSuccessionLinks element.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    [XmlType(TypeName = "ProgramSuccessionLinks")]
    public class ProgramSuccessionLinks
    {
        [XmlElement(ElementName = "ProgramSuccessionLink")]
        public ObservableCollection<ProgramSuccessionLink> SuccessionLinks { get; set; }
        [XmlAttribute(AttributeName = "UUID")]
        public String UUID { get; set; }

        /// <summary>
        /// Starts with an empty list, so items can be added without a null check.
        /// </summary>
        public ProgramSuccessionLinks()
        {
            SuccessionLinks = new ObservableCollection<ProgramSuccessionLink>();
        }
    }
}
