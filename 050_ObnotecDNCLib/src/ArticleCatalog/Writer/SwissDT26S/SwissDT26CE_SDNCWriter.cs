
/*
 * Internal writer reporting SWISSDT26_S; it adds no behaviour of its own beyond that machine type.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT26S
{
	class SwissDT26CE_SDNCWriter : DNCWriterBase
	{

		public SwissDT26CE_SDNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT26_S;
		}
	}
}
