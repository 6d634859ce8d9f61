
/*
 * Internal writer reporting SWISSDT13_5; only the factory exposes it outside the assembly, typed
 * as DNCWriterBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT13
{
	class SwissDT13CE_5DNCWriter : DNCWriterBase
	{
		public SwissDT13CE_5DNCWriter()
			: base()
		{

		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT13_5;
		}
	}
}
