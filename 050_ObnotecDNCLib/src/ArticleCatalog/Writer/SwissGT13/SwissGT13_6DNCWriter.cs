
/*
 * Writer reporting SWISSGT13_6; it overrides only GetMachineType and inherits the rest from
 * DNCWriterBase.
 */
namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissGT13
{
	public class SwissGT13_6DNCWriter : DNCWriterBase
	{
		public SwissGT13_6DNCWriter() : base()
		{

		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSGT13_6;
		}
	}
}
