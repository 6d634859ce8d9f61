
/*
 * Writer reporting SWISSNANO10; all behaviour besides that machine type comes from DNCWriterBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissNano10
{
	public class SwissNano10DNCWriter : DNCWriterBase
	{
		public SwissNano10DNCWriter() : base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSNANO10;
		}
	}
}
