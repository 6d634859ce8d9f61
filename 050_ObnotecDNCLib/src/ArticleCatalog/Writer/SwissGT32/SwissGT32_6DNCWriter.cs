/*
 * Writer for SWISSGT32_6; the empty constructor and the single override leave everything else to
 * DNCWriterBase.
 */
using Obnotec.DNCLib.ArticleCatalog.Data;

namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissGT32
{
	public class SwissGT32_6DNCWriter : DNCWriterBase
	{

		public SwissGT32_6DNCWriter() : base()
		{

		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSGT32_6;
		}
	}
}
