// How a program's content is loaded with respect to its header primitives, as the main program reads it when it
// builds a document view (ContentLoadHdrPrimtsOption == EnumProgramContentLoadHdrPrimtsOption.Ignored).
using System.Xml.Serialization;

namespace Obnotec.DNCLib
{
    /// <summary>The loading option of a program's header primitives (only the named option is in the sources).</summary>
    public enum EnumProgramContentLoadHdrPrimtsOption
    {
        Ignored = 1
    }
}

namespace Obnotec.DNCLib.Part.Data
{
    public partial class Program
    {
        /// <summary>How the program's header primitives are treated when its content is loaded (none named until set).</summary>
        [XmlIgnore]
        public EnumProgramContentLoadHdrPrimtsOption ContentLoadHdrPrimtsOption { get; set; }
    }
}
