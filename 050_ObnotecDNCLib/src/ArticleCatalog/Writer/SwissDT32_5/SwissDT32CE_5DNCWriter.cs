/*
 * Internal writer reporting SWISSDT32, not a _5 value as its class name suggests; otherwise it is
 * DNCWriterBase unchanged.
 */
using Obnotec.DNCLib.ArticleCatalog.Data;

namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT32_5
{
    class SwissDT32CE_5DNCWriter : DNCWriterBase
	{
		public SwissDT32CE_5DNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT32;
		}
	}
}
