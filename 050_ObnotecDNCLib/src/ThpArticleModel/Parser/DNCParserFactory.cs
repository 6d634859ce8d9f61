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
            // The machine type is taken from the file name only; the file contents are not read
            // here.
            EnumMachineType _MachineType = DNCParserFactory.IdentifyMachineTypeFromFileName(_FileName);

            // A name that maps to no listed type yields null here, so callers must check the
            // result before use.
            return DNCParserFactory.GetParserForMachineType(_MachineType);
        }

        /// <summary>
        /// On the given machine'type, determine which parser has to be used, and initialize handling.
        /// </summary>
        public static DNCParserBase GetParserForMachineType(EnumMachineType _MachineType)
        {
            // Each case returns a new parser, so callers never share parser state between files.
            switch (_MachineType)
            {
                case EnumMachineType.SwissDT26_5TW:
                    return new SwissDT26_5TWDNCParser();

                case EnumMachineType.SwissDT26_6TW:
                    return new SwissDT26_6TWDNCParser();

                case EnumMachineType.EvoDECO32_10:
                    return new EvoDECO32_10DNCParser();

                case EnumMachineType.EvoDECO20_10:
                    return new EvoDECO20_10DNCParser();

                case EnumMachineType.EvoDECO16_10:
                    return new EvoDECO16_10DNCParser();

                case EnumMachineType.EvoDECO16PTO_10:
                    return new EvoDECO16PTO_10DNCParser();

                case EnumMachineType.EvoDECO10PTO_10:
                    return new EvoDECO10PTO_10DNCParser();

                case EnumMachineType.EvoDECO10_10:
                    return new EvoDECO10_10DNCParser();

                case EnumMachineType.EvoDECO10PTO_8:
                    return new EvoDECO10PTO_8DNCParser();

                // The CT20V2 case maps to a parser whose class name differs from the enum name;
                // keep this pairing when renaming either side.
                case EnumMachineType.SwissCT20V2_6DE:
                    return new SwissCT20V2CE_5DNCParser();

                case EnumMachineType.SwissCT20_6DE:
                    return new SwissCT20CE_5DNCParser();

                case EnumMachineType.SwissDT26_5:
                    return new SwissDT26_5DNCParser();

                // The enum value ends in E while the parser class does not; both sides must change
                // together.
                case EnumMachineType.SwissDT26_SIIE:
                    return new SwissDT26_SIIDNCParser();

                case EnumMachineType.SwissDT26_SE:
                    return new SwissDT26_SDNCParser();

                case EnumMachineType.SwissDT32_5:
                    return new SwissDT32_5DNCParser();

                case EnumMachineType.SwissDT38_5:
                    return new SwissDT38_5_DNCParser();

                case EnumMachineType.SwissGT26_6:
                    return new SwissGT26_6DNCParser();

                case EnumMachineType.SwissGT13_6:
                    return new SwissGT13_6DNCParser();

                case EnumMachineType.SwissGT32_6:
                    return new SwissGT32_6DNCParser();

                case EnumMachineType.SwissDT13_5:
                    return new SwissDT13_5DNCParser();

                case EnumMachineType.SwissNano:
                    return new SwissNanoDNCParser();

                case EnumMachineType.SwissNano7:
                    return new SwissNano7DNCParser();

                // Any type without a case, including GenericDNC, returns null rather than a
                // default parser.
                default:
                    return null;
            }
        }
        #endregion
    }
}
