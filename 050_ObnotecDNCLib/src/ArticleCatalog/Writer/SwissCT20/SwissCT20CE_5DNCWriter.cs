using Obnotec.DNCLib.ArticleCatalog.Data.TRATMBase;
using Obnotec.DNCLib.ArticleCatalog.Parser.Data;
using Obnotec.DNCLib.ArticleCatalog.Parser.TRATMBase;

namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissCT20
{
	/// <summary>
	/// Internal writer for SwissCT20CE_5. It differs from the V2 writer only in the type it
	/// reports.
	/// </summary>
	class SwissCT20CE_5DNCWriter : DNCWriterBase
	{
		public SwissCT20CE_5DNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SwissCT20CE_5;
		}
	}
}
