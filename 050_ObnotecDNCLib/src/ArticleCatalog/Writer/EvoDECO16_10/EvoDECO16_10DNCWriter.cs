
/*
 * Writer reporting EVODECO16ISO_10 even though the class name lacks ISO; all other behaviour comes
 * from DNCWriterBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.EvoDECO16_10
{
	public class EvoDECO16_10DNCWriter : DNCWriterBase
	{
		public EvoDECO16_10DNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.EVODECO16ISO_10;
		}
	}
}
