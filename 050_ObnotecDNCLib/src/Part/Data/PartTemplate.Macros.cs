// The macros of a part template and of a part's information, which the PTO
// document compares when it creates a part from a template (PTODocument.CreateFromTemplate:
// _Template.Macros != lPtoFile.PartInfos.Macros). No file layout names them: they are not written
// to the part file.
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartTemplate
    {
        /// <summary>The macros the template's parts are made with.</summary>
        [XmlIgnore]
        public string Macros { get; set; }
    }

    public partial class PartInfos
    {
        /// <summary>The macros the part is made with.</summary>
        [XmlIgnore]
        public string Macros { get; set; }
    }
}
