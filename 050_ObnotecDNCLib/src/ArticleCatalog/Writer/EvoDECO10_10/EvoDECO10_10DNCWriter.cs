
/*
 * Writer that reports EVODECO10ISO_10, though its class name omits ISO; everything else comes from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.EvoDECO10_10
{
	public class EvoDECO10_10DNCWriter : DNCWriterBase
	{
		public EvoDECO10_10DNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.EVODECO10ISO_10;
		}
	}
}
