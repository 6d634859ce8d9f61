using System.Collections.Generic;
using System.Xml.Serialization;

namespace TISIS.Help.Common.Links
{
	/// <summary>
	/// Help document link configuration object.
	/// This object describes all links existing in the help documentation,
	/// so that a link can be asked to the library using a formatted request ("DocumentIdentifier#LinkName").
	/// </summary>
	[XmlInclude(typeof(PageLink))]
	[XmlInclude(typeof(NameDestinationLink))]
	[System.Serializable]
	public class HelpLinkConfiguration : IConfigurationFile
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public HelpLinkConfiguration()
		{
			// New configurations start at file version 1.0 and with an empty, non-null link list.
			this.Version = new FileVersion(1, 0);
			// Each entry is written under the element named after its concrete type (PageLink,
			// NameDestinationLink or CoordinateLink), so a new link type needs its own
			// XmlArrayItem on MapList to be serialized.
			this.MapList = new List<LinkBase>();
		}

		/// <summary>
		/// Gets or sets the version of the HelpLinkConfiguration object.
		/// </summary>
		public FileVersion Version { get; set; }

		/// <summary>
		/// Gets or sets the LCID (Locale Identifier) of the HelpLinkConfiguration.
		/// This information will be used to distinguish multiple versions of the same
		/// configuration, and thus load the configuration fitting the current locale.
		/// </summary>
		[XmlAttribute]
		public int LCID { get; set; }

		/// <summary>
		/// Gets or sets the identifier of the document associated with this HelpLinkConfiguration.
		/// </summary>
		[XmlElement("DocumentIdentifier")]
		public string Identifier { get; set; }

		/// <summary>
		/// Gets or sets the list of links of the document associated with this HelpLinkConfiguration.
		/// </summary>
		[XmlArray("Mappings")]
		[XmlArrayItem("PageLink", Type = typeof(PageLink))]
		[XmlArrayItem("NameDestinationLink", Type = typeof(NameDestinationLink))]
		[XmlArrayItem("CoordinateLink", Type = typeof(CoordinateLink))]
		public List<LinkBase> MapList { get; set; }
	}
}
