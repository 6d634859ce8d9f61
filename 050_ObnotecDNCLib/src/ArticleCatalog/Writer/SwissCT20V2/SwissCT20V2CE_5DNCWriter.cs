
/*
 * Public writer reporting CT20V2CE_5; it overrides only GetMachineType and otherwise behaves as
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissCT20V2
{
	public class SwissCT20V2CE_5DNCWriter : DNCWriterBase
	{
		public SwissCT20V2CE_5DNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.CT20V2CE_5;
		}
	}
}
