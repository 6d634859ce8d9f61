/*
 * Writer reporting SWISSNANO7; like the other Nano writers, it overrides only GetMachineType from
 * DNCWriterBase.
 */
using Obnotec.DNCLib.ArticleCatalog.Data;

namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissNano7
{
	public class SwissNano7DNCWriter : DNCWriterBase
	{
		public SwissNano7DNCWriter() : base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSNANO7;
		}
	}
}
