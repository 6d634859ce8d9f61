using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.ArticleCatalog.Parser.SwissNano;
using Obnotec.DNCLib.ArticleCatalog.Parser.SwissNano10;
using Obnotec.DNCLib.ArticleCatalog.Parser.SwissNano7;
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ArticleCatalog.Parser
{
    /// <summary>
    /// This class sends back the DNC Parser for a file name, a file content or a machine type.
    /// </summary>
    public static class DNCParserFactory
    {
        /// <summary>
        /// Picks the parser from the file extension alone; the file is not opened.
        /// Path.GetExtension returns the extension with its leading dot, an empty string when there
        /// is none, and null for a null name.
        /// </summary>
        public static DNCParserBase GetParserForFile(string _FileName)
        {
            var m_FileExtension = System.IO.Path.GetExtension(_FileName);

            // The extension-to-parser mapping lives in the ToParser extension method, so a new
            // extension must be added there rather than here.
            return m_FileExtension.ToParser();
        }

        /// <summary>
        /// Picks the parser by reading the program text itself, which helps when the file name
        /// carries no usable extension.
        /// </summary>
        public static DNCParserBase GetParserForContent(string _FileContent)
        {
            // The raw content is first turned into a digitized command, and that command alone
            // decides which parser is used.
            var m_DigitizedCommand = _FileContent.ParseRawDigitizedCommand();

            return m_DigitizedCommand.ToParser();                     
        }

        /// <summary>
        /// Returns a fresh parser instance on every call, so callers never share parser state.
        /// </summary>
        public static DNCParserBase GetParserForMachineType(EnumMachineType _MachineType)
        {
            // Every machine type that should be parsed needs a case here. A type that is missing
            // falls through to null, as EvoDECO10PTO_8 and ISOStandard do in this switch.
            switch(_MachineType)
            {
                case EnumMachineType.SwissNano: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissNano.SwissNanoDNCParser();
                case EnumMachineType.SwissNano7: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissNano7.SwissNano7DNCParser();
                case EnumMachineType.SwissST26: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissST26.SwissST26DNCParser();
                case EnumMachineType.SwissNano10: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissNano10.SwissNano10DNCParser();
                case EnumMachineType.Swiss_ST26NCE: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissST26.SwissST26NCEDNCParser();
                case EnumMachineType.Swiss_GT32_6: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissGT32.SwissGT32_6DNCParser();
                case EnumMachineType.Swiss_GT26_6: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissGT26.SwissGT26_6DNCParser();
                case EnumMachineType.Swiss_GT13_6: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissGT13.SwissGT13_6DNCParser();
                case EnumMachineType.Swiss_DT32ISOC_5: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT32_5.SwissDT32ISOC_5DNCParser();
                case EnumMachineType.Swiss_DT38_5: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT38_5.SwissDT38_5_DNCParser();
                case EnumMachineType.Swiss_DT26CE_6TW: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26_6TW.SwissDT26CE_6TWDNCParser();
                case EnumMachineType.Swiss_DT26CE_5TW: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26_5TW.SwissDT26CE_5TWDNCParser();
                case EnumMachineType.Swiss_DT26CE_5: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26.SwissDT26CE_5DNCParser();
                case EnumMachineType.Swiss_DT26CE_S: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26S.SwissDT26CE_SDNCParser();
                case EnumMachineType.Swiss_DT26SII: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26SII.SwissDT26SII_DNCParser();
                case EnumMachineType.Swiss_DT13S: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT13S.SwissDT13S_DNCParser();
                case EnumMachineType.Swiss_DT13CE_5: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT13.SwissDT13CE_5DNCParser();
                case EnumMachineType.Swiss_DT13HP: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT13HP.SwissDT13HP_DNCParser();
                case EnumMachineType.Swiss_CT20V2CE_5: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissCT20V2.SwissCT20V2CE_5DNCParser();
                case EnumMachineType.Swiss_CT20CE_5: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissCT20.SwissCT20CE_5DNCParser();
                case EnumMachineType.EvoDECO32_10: return new EvoDECO32_10.EvoDECO32_10DNCParser();
                case EnumMachineType.EvoDECO20_10: return new EvoDECO20_10.EvoDECO20_10DNCParser();
                case EnumMachineType.EvoDECO16_10: return new EvoDECO16_10.EvoDECO16_10DNCParser();
                case EnumMachineType.EvoDECO16PTO_10: return new EVODECO16PTO_10.EvoDECO16PTO_10DNCParser();
                case EnumMachineType.EvoDECO10PTO_10: return new EVODECO10PTO_10.EvoDECO10PTO_10DNCParser();
                case EnumMachineType.EvoDECO10_10: return new EvoDECO10_10.EvoDECO10_10DNCParser();
                default: break;
            }

            // Callers must handle null, because any machine type without a case ends here.
            return null;
        }
    }    
}
