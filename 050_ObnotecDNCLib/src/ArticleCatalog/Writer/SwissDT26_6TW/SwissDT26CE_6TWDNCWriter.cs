
/*
 * Internal writer reporting SWISSDT26_6TW; it differs from the 5TW writer only in the machine type
 * it returns.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT26_6TW
{
	class SwissDT26CE_6TWDNCWriter : DNCWriterBase
	{
		public SwissDT26CE_6TWDNCWriter() : base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT26_6TW;
		}
	}
}
