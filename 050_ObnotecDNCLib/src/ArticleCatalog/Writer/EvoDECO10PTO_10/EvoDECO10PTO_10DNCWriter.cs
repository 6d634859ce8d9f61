
/*
 * Writer for EVODECO10PTO_10 that inherits all behaviour from DNCWriterBase and only reports this
 * machine type.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.EvoDECO10PTO_10
{
	public class EvoDECO10PTO_10DNCWriter : DNCWriterBase
	{
		public EvoDECO10PTO_10DNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.EVODECO10PTO_10;
		}
	}
}
