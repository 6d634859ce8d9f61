using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.ArticleCatalog.Data.TRATMBase;
using Obnotec.DNCLib.ArticleCatalog.Parser.Data;
using Obnotec.DNCLib.ArticleCatalog.Parser.GT32.Writer;

namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissGT32
{
	/// <summary>
	/// Writer for SwissGT32_6. The file name says 600, but the class and enum use _6.
	/// </summary>
	public class SwissGT32_6DNCWriter : DNCWriterBase
	{

		public SwissGT32_6DNCWriter() : base()
		{

		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SwissGT32_6;
		}
	}
}
