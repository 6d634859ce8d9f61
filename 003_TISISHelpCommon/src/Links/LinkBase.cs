using System.Collections.ObjectModel;
using System.Xml.Serialization;
using TISIS.Help.Common.Help;

namespace TISIS.Help.Common.Links
{
	/// <summary>
	/// Describes a document link linked to a document page.
	/// </summary>
	[XmlInclude(typeof(NameDestinationLink))]
	[XmlInclude(typeof(PageLink))]
	[XmlInclude(typeof(CoordinateLink))]
	public abstract class LinkBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		protected LinkBase()
		{
			// Created here so a link always starts with an empty, non-null name list; the XML
			// serializer fills it when reading.
			this.LinkNames = new ObservableCollection<string>();
		}

		/// <summary>
		/// Gets or sets the page number of the linked page
		/// </summary>
		[XmlAttribute("page")]
		public int PageNumber { get; set; }

		/// <summary>
		/// Gets or sets the label of the link
		/// </summary>
		public string Label { get; set; }

		/// <summary>
		/// Gets or sets the list of names that refer to the link.
		/// </summary>
		[XmlArray("LinkNames")]
		[XmlArrayItem("LinkName")]
		public ObservableCollection<string> LinkNames { get; set; }

		/// <summary>
		/// Returns link parameters in a the format of the specified <see cref="EnumHelpFormat"/> enumeration.
		/// </summary>
		/// <param name="_HelpFormat">Format to be used while getting link parameters</param>
		/// <returns>Returns link parameters in a the format of the specified <see cref="EnumHelpFormat"/> enumeration.</returns>
		public abstract string GetParameters(EnumHelpFormat _HelpFormat);
	}
}
