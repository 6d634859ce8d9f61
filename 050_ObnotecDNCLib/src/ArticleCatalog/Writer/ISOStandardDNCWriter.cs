using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.ArticleCatalog.Data.TRATMBase;
using Obnotec.DNCLib.ArticleCatalog.Parser.Data;

namespace Obnotec.DNCLib.ArticleCatalog.Writer
{
	/// <summary>
	/// Writer used for Default and for every machine type the factory does not recognise. All
	/// output behaviour comes from DNCWriterBase.
	/// </summary>
	public class ISOStandardDNCWriter : DNCWriterBase
	{
		public ISOStandardDNCWriter() : base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.Default;
		}
	}
}
