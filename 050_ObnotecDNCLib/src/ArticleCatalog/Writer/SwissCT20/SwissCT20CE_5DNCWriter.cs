
/*
 * Internal writer reporting CT20CE_5, reachable from outside the assembly only through the factory
 * as DNCWriterBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissCT20
{
	class SwissCT20CE_5DNCWriter : DNCWriterBase
	{
		public SwissCT20CE_5DNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.CT20CE_5;
		}
	}
}
