using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.ArticleCatalog.Data.TRATMBase;
using Obnotec.DNCLib.ArticleCatalog.Parser.Data;
using Obnotec.DNCLib.ArticleCatalog.Parser.GT26.Writer;

namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissGT26
{
	/// <summary>
	/// Writer for SwissGT26_6. The file name says 600, but the class and enum use _6.
	/// </summary>
	public class SwissGT26_6DNCWriter : DNCWriterBase
	{

		public SwissGT26_6DNCWriter() : base()
		{

		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SwissGT26_6;
		}
	}
}
