/*
 * Writer for SWISSNANO, the Nano entry without a number; it overrides nothing but the reported
 * machine type.
 */
using Obnotec.DNCLib.ArticleCatalog.Data;

namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissNano
{
	public class SwissNanoDNCWriter : DNCWriterBase
	{
		public SwissNanoDNCWriter() : base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSNANO;
		}
	}
}
