/*
 * Chooses a parser for an NC program. GetParserForFile turns the file name into an EnumMachineType
 * through IdentifyMachineTypeFromFileName and hands that value to GetParserForMachineType, which
 * maps it to a newly created parser whose GetMachineType reports the same value. Nothing is
 * cached, so every call builds a new parser instance. A machine type with no case, ISOSTANDARD
 * included, yields null rather than an exception, so callers must check the result.
 */
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissNano7;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissNano;

using Obnotec.DNCLib.ThpArticleModel.Parser.SwissGT32;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT13;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissGT13;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissGT26;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT32_5;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT38_5;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26S;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26SII;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26_5TW;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissDT26_6TW;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissCT20V2;
using Obnotec.DNCLib.ThpArticleModel.Parser.SwissCT20;
using Obnotec.DNCLib.ThpArticleModel.Parser.EvoDECO32_10;
using Obnotec.DNCLib.ThpArticleModel.Parser.EvoDECO20_10;
using Obnotec.DNCLib.ThpArticleModel.Parser.EvoDECO16_10;
using Obnotec.DNCLib.ThpArticleModel.Parser.EvoDECO16PTO_10;
using Obnotec.DNCLib.ThpArticleModel.Parser.EvoDECO10PTO_10;
using Obnotec.DNCLib.ThpArticleModel.Parser.EvoDECO10_10;
using Obnotec.DNCLib.ThpArticleModel.Parser.EvoDECO10PTO_8;
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ThpArticleModel.Parser
{
    public partial class DNCParserFactory
    {
        #region Public methods
        /// <summary>
        /// On the given file name, determine which parser has to be used, and initialize handling.
        /// </summary>
        public static DNCParserBase GetParserForFile(string _FileName)
        {
            EnumMachineType _MachineType = DNCParserFactory.IdentifyMachineTypeFromFileName(_FileName);

            // An identified type that has no case below gives null here as well, so callers see
            // null and no exception.
            return DNCParserFactory.GetParserForMachineType(_MachineType);
        }

        /// <summary>
        /// On the given machine'type, determine which parser has to be used, and initialize handling.
        /// </summary>
        public static DNCParserBase GetParserForMachineType(EnumMachineType _MachineType)
        {
            // Each case returns a new parser whose GetMachineType gives back the very enum value
            // that selected it. Case order has no effect, because the labels are distinct
            // constants.
            switch (_MachineType)
            {
                case EnumMachineType.SWISSDT26_5TW:
                    return new SwissDT26_5TWDNCParser();

                case EnumMachineType.SWISSDT26_6TW:
                    return new SwissDT26_6TWDNCParser();

                case EnumMachineType.EVODECO32ISO_10:
                    return new EvoDECO32_10DNCParser();

                case EnumMachineType.EVODECO20ISO_10:
                    return new EvoDECO20_10DNCParser();

                case EnumMachineType.EVODECO16ISO_10:
                    return new EvoDECO16_10DNCParser();

                case EnumMachineType.EVODECO16PTO_10:
                    return new EvoDECO16PTO_10DNCParser();

                case EnumMachineType.EVODECO10PTO_10:
                    return new EvoDECO10PTO_10DNCParser();

                // The ISO variants map to parsers without ISO in their names; for example
                // EVODECO10ISO_10 creates EvoDECO10_10DNCParser, which reports EVODECO10ISO_10
                // back.
                case EnumMachineType.EVODECO10ISO_10:
                    return new EvoDECO10_10DNCParser();

                case EnumMachineType.EVODECO10PTO_8:
                    return new EvoDECO10PTO_8DNCParser();

                case EnumMachineType.CT20V2CE_5:
                    return new SwissCT20V2CE_5DNCParser();

                case EnumMachineType.CT20CE_5:
                    return new SwissCT20CE_5DNCParser();

                case EnumMachineType.SWISSDT26_5:
                    return new SwissDT26_5DNCParser();

                case EnumMachineType.SWISSDT26_SII:
                    return new SwissDT26_SIIDNCParser();

                case EnumMachineType.SWISSDT26_S:
                    return new SwissDT26_SDNCParser();

                // SWISSDT32 and SWISSDT38 carry no suffix, yet they select the SwissDT32_5 and
                // SwissDT38_5 parsers.
                case EnumMachineType.SWISSDT32:
                    return new SwissDT32_5DNCParser();

                case EnumMachineType.SWISSDT38:
                    return new SwissDT38_5_DNCParser();

                case EnumMachineType.SWISSGT26_6:
                    return new SwissGT26_6DNCParser();

                case EnumMachineType.SWISSGT13_6:
                    return new SwissGT13_6DNCParser();

                case EnumMachineType.SWISSGT32_6:
                    return new SwissGT32_6DNCParser();

                case EnumMachineType.SWISSDT13_5:
                    return new SwissDT13_5DNCParser();

                case EnumMachineType.SWISSNANO:
                    return new SwissNanoDNCParser();

                case EnumMachineType.SWISSNANO7:
                    return new SwissNano7DNCParser();

                // Unmatched values such as ISOSTANDARD end here; a new machine type needs its own
                // case, or the factory returns null for it.
                default:
                    return null;
            }
        }
        #endregion
    }
}
