
/*
 * Writer reporting EVODECO20ISO_10; the class name drops ISO, and DNCWriterBase supplies all other
 * behaviour.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.EvoDECO20_10
{
	public class EvoDECO20_10DNCWriter : DNCWriterBase
	{
		public EvoDECO20_10DNCWriter()
			: base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.EVODECO20ISO_10;
		}
	}
}
