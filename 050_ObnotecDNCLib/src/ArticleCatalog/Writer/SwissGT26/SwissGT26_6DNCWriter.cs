/*
 * Writer for SWISSGT26_6; the constructor does nothing, and the only override reports this machine
 * type.
 */
using Obnotec.DNCLib.ArticleCatalog.Data;

namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissGT26
{
	public class SwissGT26_6DNCWriter : DNCWriterBase
	{

		public SwissGT26_6DNCWriter() : base()
		{

		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSGT26_6;
		}
	}
}
