
/*
 * Internal writer reporting SWISSDT26_5; apart from that value it inherits everything from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT26
{
	class SwissDT26CE_5DNCWriter : DNCWriterBase
	{
		public SwissDT26CE_5DNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT26_5;
		}
	}
}
