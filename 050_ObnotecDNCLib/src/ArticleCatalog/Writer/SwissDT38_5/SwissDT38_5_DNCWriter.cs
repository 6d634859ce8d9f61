/*
 * Internal writer reporting SWISSDT38 despite the _5 in its class name; everything else is
 * inherited from DNCWriterBase.
 */
using Obnotec.DNCLib.ArticleCatalog.Data;

namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT38_5
{
    class SwissDT38_5_DNCWriter : DNCWriterBase
	{
		public SwissDT38_5_DNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSDT38;
		}
	}
}
