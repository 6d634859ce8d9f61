/*
 * Chooses the DNC writer for a tool article catalog. GetWriterForFile chains three lookups:
 * catalog to catalog type, catalog type to machine type, then machine type to writer. Only the
 * last lookup is done here, as a switch over EnumMachineType. Each call builds a new writer, so
 * callers get their own instance and share no writer state. Any machine type without a case falls
 * back to the ISO standard writer, so an unknown type does not fail here.
 */
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.ArticleCatalog.Writer;
using Obnotec.DNCLib.ArticleCatalog.Writer.EvoDECO10_10;
using Obnotec.DNCLib.ArticleCatalog.Writer.EvoDECO10PTO_10;
using Obnotec.DNCLib.ArticleCatalog.Writer.EvoDECO10PTO_8;
using Obnotec.DNCLib.ArticleCatalog.Writer.EvoDECO16_10;
using Obnotec.DNCLib.ArticleCatalog.Writer.EvoDECO16PTO_10;
using Obnotec.DNCLib.ArticleCatalog.Writer.EvoDECO20_10;
using Obnotec.DNCLib.ArticleCatalog.Writer.EvoDECO32_10;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissCT20;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissCT20V2;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT13;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT26;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT26_5TW;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT26_6TW;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT26S;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT32_5;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissDT38_5;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissGT13;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissGT26;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissGT32;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissNano;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissNano10;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissNano7;
using Obnotec.DNCLib.ArticleCatalog.Writer.SwissST26;

namespace Obnotec.DNCLib.ArticleCatalog.Writer
{
	public static partial class DNCWriterFactory
	{
		/// <summary>
		/// Entry point when only the catalog is known. The nested calls run innermost first, so the
		/// catalog type must be resolved before a machine type can be chosen.
		/// </summary>
		public static DNCWriterBase GetWriterForFile( ToolArticleCatalog _Catalog )
		{
			return GetWriterForMachineType( GetMachineTypeForFile( GetCatalogTypeForFile( _Catalog ) ) );
		}

		/// <summary>
		/// Returns a fresh writer typed as DNCWriterBase. Several concrete writers are internal
		/// classes, so outside the assembly this method is the only way to obtain them.
		/// </summary>
		public static DNCWriterBase GetWriterForMachineType( EnumMachineType _MachineType)
		{
			// Enum names and writer class names do not always line up, so read this switch rather
			// than inferring from names. For example, SWISSDT32 gives SwissDT32CE_5DNCWriter and
			// EVODECO10ISO_10 gives EvoDECO10_10DNCWriter.
			switch ( _MachineType )
			{
			case EnumMachineType.ISOSTANDARD:
				return new ISOStandardDNCWriter();
			case EnumMachineType.SWISSST26:
				return new SwissST26DNCWriter();
			case EnumMachineType.SWISSNANO:
				return new SwissNanoDNCWriter();
			case EnumMachineType.SWISSNANO7:
				return new SwissNano7DNCWriter();
			case EnumMachineType.SWISSNANO10:
				return new SwissNano10DNCWriter();
			case EnumMachineType.SWISSGT32_6:
				return new SwissGT32_6DNCWriter();
			case EnumMachineType.SWISSGT26_6:
				return new SwissGT26_6DNCWriter();
			case EnumMachineType.SWISSGT13_6:
				return new SwissGT13_6DNCWriter();
			case EnumMachineType.SWISSDT32:
				return new SwissDT32CE_5DNCWriter();
			case EnumMachineType.SWISSDT38:
				return new SwissDT38_5_DNCWriter();
			case EnumMachineType.SWISSDT26_6TW:
				return new SwissDT26CE_6TWDNCWriter();
			case EnumMachineType.SWISSDT26_5TW:
				return new SwissDT26CE_5TWDNCWriter();
			case EnumMachineType.SWISSDT26_5:
				return new SwissDT26CE_5DNCWriter();
			case EnumMachineType.SWISSDT26_S:
				return new SwissDT26CE_SDNCWriter();
			case EnumMachineType.SWISSDT13_5:
				return new SwissDT13CE_5DNCWriter();
			case EnumMachineType.CT20V2CE_5:
				return new SwissCT20V2CE_5DNCWriter();
			case EnumMachineType.CT20CE_5:
				return new SwissCT20CE_5DNCWriter();
			case EnumMachineType.EVODECO32ISO_10:
				return new EvoDECO32_10DNCWriter();
			case EnumMachineType.EVODECO20ISO_10:
				return new EvoDECO20_10DNCWriter();
			case EnumMachineType.EVODECO16ISO_10:
				return new EvoDECO16_10DNCWriter();
			case EnumMachineType.EVODECO16PTO_10:
				return new EvoDECO16PTO_10DNCWriter();
			case EnumMachineType.EVODECO10PTO_10:
				return new EvoDECO10PTO_10DNCWriter();
			case EnumMachineType.EVODECO10ISO_10:
				return new EvoDECO10_10DNCWriter();
			case EnumMachineType.EVODECO10PTO_8:
				return new EvoDECO10PTO_8DNCWriter();
			// Any enum value without a case here yields the same ISO standard writer that
			// ISOSTANDARD itself returns.
			default:
				return new ISOStandardDNCWriter();
			}
		}
	}
}
