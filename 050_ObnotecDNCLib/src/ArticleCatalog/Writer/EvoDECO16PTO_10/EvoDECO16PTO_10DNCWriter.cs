
/*
 * Writer for EVODECO16PTO_10; it changes nothing in DNCWriterBase except the machine type it
 * reports.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.EvoDECO16PTO_10
{
	public class EvoDECO16PTO_10DNCWriter : DNCWriterBase
	{
		public EvoDECO16PTO_10DNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.EVODECO16PTO_10;
		}
	}
}
