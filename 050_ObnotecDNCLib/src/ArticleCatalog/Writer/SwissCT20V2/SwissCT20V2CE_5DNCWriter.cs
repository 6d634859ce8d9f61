using Obnotec.DNCLib.ArticleCatalog.Data.TRATMBase;
using Obnotec.DNCLib.ArticleCatalog.Parser.CT26.Writer;
using Obnotec.DNCLib.ArticleCatalog.Parser.Data;

namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissCT20V2
{
	/// <summary>
	/// Public writer for SwissCT20V2CE_5. It is kept distinct from the SwissCT20CE_5 writer by its
	/// machine type.
	/// </summary>
	public class SwissCT20V2CE_5DNCWriter : DNCWriterBase
	{
		public SwissCT20V2CE_5DNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SwissCT20V2CE_5;
		}
	}
}
