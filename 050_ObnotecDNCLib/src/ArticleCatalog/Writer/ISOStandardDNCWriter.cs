/*
 * Default writer: it reports ISOSTANDARD, and the factory also returns it for any machine type
 * that lacks a case.
 */
using Obnotec.DNCLib.ArticleCatalog.Data;

namespace Obnotec.DNCLib.ArticleCatalog.Writer
{
	public class ISOStandardDNCWriter : DNCWriterBase
	{
		public ISOStandardDNCWriter() : base()
		{
		}

		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.ISOSTANDARD;
		}
	}
}
