using System.Collections.Generic;
using System.Xml.Schema;
using System.Xml.Serialization;
using TISIS.Help.Common.Help;

namespace TISIS.Help.Common.Library
{
	/// <summary>
	/// Describes all help documents installed on the computer.
	/// </summary>
	[System.Serializable]
	public class HelpLibrary : IConfigurationFile
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public HelpLibrary()
		{
			// A new library starts at file version 1.0 with no installed documents.
			this.Version = new FileVersion(1, 0);
			this.InstalledDocumentation = new List<HelpReference>();
		}

		/// <summary>
		/// Gets or sets the version of the library object.
		/// </summary>
		public FileVersion Version { get; set; }

		/// <summary>
		/// Gets or sets the list of installed help documentations.
		/// </summary>
		[XmlElement(Form = XmlSchemaForm.Unqualified)]
		public List<HelpReference> InstalledDocumentation { get; set; }
	}
}
