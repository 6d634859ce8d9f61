using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.ArticleCatalog.Data.TRATMBase;
using Obnotec.DNCLib.ArticleCatalog.Parser.Data;
using Obnotec.DNCLib.ArticleCatalog.Parser.Nano.Writer;

namespace Obnotec.DNCLib.ArticleCatalog.Writer.SwissNano7
{
	/// <summary>
	/// Writer for SwissNano7. Behaviour comes from the base class, keyed by this machine type.
	/// </summary>
	public class SwissNano7DNCWriter : DNCWriterBase
	{
		public SwissNano7DNCWriter() : base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SwissNano7;
		}
	}
}
