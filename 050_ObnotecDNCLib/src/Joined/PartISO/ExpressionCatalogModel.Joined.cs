using System.Collections.Generic;
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.ISO.Data;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Members the expression-based machine ISO parsers (DT13S_A, DT26NCE_S, DT26SII_A,
    /// DT26_5TWNCE) use on a catalog: its kind and the raw lines of its channel, kept in memory only.
    /// </summary>
    public partial class ToolCatalog
    {
        [XmlIgnore]
        public SystemConstants.UsedToolCatalogType UsedToolCatalog { get; set; }

        [XmlIgnore]
        public List<string> RawText { get; } = new List<string>();
    }

    /// <summary>
    /// Display switches the expression-based machine ISO parsers set on the program they read, kept
    /// in memory only.
    /// </summary>
    public partial class Program
    {
        [XmlIgnore]
        public bool IsMachiningChannelPermanentVisible { get; set; }

        [XmlIgnore]
        public bool IsTimerOptionVisible { get; set; }
    }

    public partial class PartFile
    {
        /// <summary>
        /// Adds a catalog to the tool catalogs of the part.
        /// </summary>
        public void AddToolCatalog(ToolCatalog _ToolCatalog)
        {
            ToolCatalogs.Add(_ToolCatalog);
        }
    }
}
