
/*
 * Internal writer reporting SWISSDT26_5TW; all other behaviour is inherited unchanged from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT26_5TW
{
	class SwissDT26CE_5TWDNCWriter : DNCWriterBase
	{
		public SwissDT26CE_5TWDNCWriter() : base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT26_5TW;
		}
	}
}
