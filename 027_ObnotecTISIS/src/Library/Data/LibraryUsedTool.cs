/*
 * Records the number and type of a tool used by a library operation; Clone is shallow, which still
 * yields an independent copy because both properties are value types.
 */
namespace Obnotec.TISIS.Library.Data
{
	using System;
	using System.Runtime.CompilerServices;
	using System.Xml.Serialization;

	using Obnotec.DNCLib;

	using ICSharpCode.AvalonEdit.Document;


	public class LibraryUsedTool: ICloneable
	{
		[XmlElement]
		public int ToolNumber { get; set; }

		[XmlElement]
		public EnumToolType ToolType { get; set; }

		public object Clone()
		{
			return (MemberwiseClone());
		}
	}
}
