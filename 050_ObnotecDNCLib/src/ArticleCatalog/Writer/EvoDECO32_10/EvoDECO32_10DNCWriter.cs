
/*
 * Writer reporting EVODECO32ISO_10; apart from that machine type, all behaviour comes unchanged
 * from DNCWriterBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.EvoDECO32_10
{
	public class EvoDECO32_10DNCWriter : DNCWriterBase
	{
		public EvoDECO32_10DNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.EVODECO32ISO_10;
		}
	}
}
