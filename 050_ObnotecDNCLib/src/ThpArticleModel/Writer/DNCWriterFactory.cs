/*
 * Picks the DNCWriterBase subclass matching a machine type and returns a new instance of it. The
 * machine type is either passed in directly or read from a ToolHolderPackage. GetWriterForFile
 * only extracts the package's machine type and forwards it to GetWriterForMachineType, so both
 * entry points share one mapping. Each call constructs a fresh writer; nothing is cached or shared
 * between calls. Any machine type without its own case, including ISOSTANDARD, falls through to
 * ISOStandardDNCWriter.
 */
using Obnotec.DNCLib.ThpArticleModel.Data;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissNano;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissNano7;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissGT32;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT13;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissGT26;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissGT13;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT32_5;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT38_5;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT26_6TW;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT26_5;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT26;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT26S;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissDT26SII;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissCT20;
using Obnotec.DNCLib.ThpArticleModel.Writer.SwissCT20V2;
using Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO32_10;
using Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO20_10;
using Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO16_10;
using Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO16PTO_10;
using Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO10PTO_10;
using Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO10_10;
using Obnotec.DNCLib.ThpArticleModel.Writer.EvoDECO10PTO_8;

namespace Obnotec.DNCLib.ThpArticleModel.Writer
{
    /// <summary>
    /// Holds no state. A machine type added to the enum without a case here does not fail; it
    /// silently gets the ISO standard writer.
    /// </summary>
    public static class DNCWriterFactory
    {
        /// <summary>
        /// The package must not be null, because GetMachineType is called on it directly and would
        /// throw NullReferenceException. The writer is constructed without any reference to the
        /// package.
        /// </summary>
        public static DNCWriterBase GetWriterForFile(ToolHolderPackage _ToolHolderPackage)
        {
            return GetWriterForMachineType(_ToolHolderPackage.GetMachineType());
        }

        /// <summary>
        /// For every listed case, the returned writer's own GetMachineType override reports the
        /// same enum value it was chosen for. The default writer reports ISOSTANDARD whatever value
        /// was passed.
        /// </summary>
        public static DNCWriterBase GetWriterForMachineType(EnumMachineType _MachineType)
        {
            switch (_MachineType)
            {
                case EnumMachineType.SWISSNANO:
                    return new SwissNanoDNCWriter();
                case EnumMachineType.SWISSNANO7:
                    return new SwissNano7DNCWriter();
                case EnumMachineType.SWISSGT32_6:
                    return new SwissGT32_6DNCWriter();
                case EnumMachineType.SWISSDT13_5:
                    return new SwissDT13_5DNCWriter();
                case EnumMachineType.SWISSGT26_6:
                    return new SwissGT26_6DNCWriter();
                case EnumMachineType.SWISSGT13_6:
                    return new SwissGT13_6DNCWriter();
                case EnumMachineType.SWISSDT32:
                    // SWISSDT32 maps to the writer in the SwissDT32_5 namespace, which still
                    // reports SWISSDT32.
                    return new SwissDT32_5DNCWriter();
                case EnumMachineType.SWISSDT38:
                    return new SwissDT38_5_DNCWriter();
                case EnumMachineType.SWISSDT26_6TW:
                    return new SwissDT26_6TWDNCWriter();
                case EnumMachineType.SWISSDT26_5TW:
                    return new SwissDT26_5TWDNCWriter();
                case EnumMachineType.SWISSDT26_5:
                    return new SwissDT26_5DNCWriter();
                case EnumMachineType.SWISSDT26_S:
                    return new SwissDT26_SDNCWriter();
                case EnumMachineType.SWISSDT26_SII:
                    return new SwissDT26_SIIDNCWriter();
                case EnumMachineType.CT20CE_5:
                    // This writer class is internal, so code outside the assembly cannot construct
                    // it and receives it here typed only as DNCWriterBase.
                    return new SwissCT20CE_5DNCWriter();
                case EnumMachineType.CT20V2CE_5:
                    return new SwissCT20V2CE_5DNCWriter();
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
                    // The class name drops the ISO part, but the writer reports EVODECO10ISO_10.
                    return new EvoDECO10_10DNCWriter();
                case EnumMachineType.EVODECO10PTO_8:
                    return new EvoDECO10PTO_8DNCWriter();
                default:
                    // Fallback: ISOSTANDARD, or any other value without a case, yields an
                    // ISOStandardDNCWriter rather than an exception.
                    return new ISOStandardDNCWriter();
            }

        }
    }
}
