using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data.Succession
{
    /// <summary>Data the link editor keeps on a link while it is edited (not saved); Reset and Clear empty it.</summary>
    public class SuccessionLinkExtensionData : Dictionary<string, object>
    {
        public void Reset()
        {
            Clear();
        }
    }

    public partial class ProgramSuccessionLink
    {
        private SuccessionLinkExtensionData m_ExtensionData;

        /// <summary>Editor data kept on the link (created on first use).</summary>
        [XmlIgnore]
        public SuccessionLinkExtensionData ExtensionData => m_ExtensionData ?? (m_ExtensionData = new SuccessionLinkExtensionData());
    }
}
