// The CAM project document names the program after the file it is saved to
// (its key file name) when the program has none yet.
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class Program
    {
        /// <summary>Name of the file (without extension) the program is kept under.</summary>
        [XmlIgnore]
        public string KeyFileName { get; set; }

        /// <summary>True when channels of the program's template were appended to it.</summary>
        [XmlIgnore]
        public bool HasTemplateChannels { get; set; }
    }
}
