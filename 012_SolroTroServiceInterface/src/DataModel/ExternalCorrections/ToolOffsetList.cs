namespace SolroTro.ServiceInterface.DataModel.ExternalCorrections
{
	using System.Collections.Generic;

	/// <summary>
	/// Defines a ToolOffsetList.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("ToolOffsets")]
	public class ToolOffsetList
	{
		#region public properties

		/// <summary>
		/// Each repeated ToolOffset element under the ToolOffsets root becomes one item in this
		/// list.
		/// </summary>
		private List<ToolOffset> toolOffsetsValue;

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolOffsetList"/> class.
		/// </summary>
		public ToolOffsetList()
		{
			// Initialized so an instance created in code, or a document with no ToolOffset
			// elements, yields an empty list instead of null; assigning null through the setter
			// still stores null.
			this.ToolOffsets = new List<ToolOffset>();
		}

		/// <summary>
		/// Gets or sets the tool offsets.
		/// </summary>
		/// <value>
		/// The tool offsets.
		/// </value>
		[System.Xml.Serialization.XmlElement("ToolOffset")]
		public List<ToolOffset> ToolOffsets
		{
			get
			{
				return this.toolOffsetsValue;
			}

			set
			{
				this.toolOffsetsValue = value;
			}
		}
		#endregion
	}
}
