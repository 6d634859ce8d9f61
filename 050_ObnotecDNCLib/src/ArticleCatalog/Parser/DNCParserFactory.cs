/*
 * Turns a file name, a file's text or an EnumMachineType into a DNC parser instance. The file and
 * text paths first derive a value with DNCParserBase.GetMachineType or ParseRawDigitizedCommand
 * and then convert it with ToParser. The machine-type path is a switch that builds one parser per
 * listed type. GetParserForMachineType can return null, so its callers need a null check.
 */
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
        /// Picks the parser from the _SYSTEM line of the file, as GetParserForContent does from a
        /// text: the extension names no machine.
        /// </summary>
        public static DNCParserBase GetParserForFile(string _FileName)
        {
            // Only the file name argument is passed on; the machine type it yields is then mapped
            // to a parser by ToParser.
            var m_MachineType = DNCParserBase.GetMachineType(_FileName);

            return m_MachineType.ToParser();
        }

        public static DNCParserBase GetParserForContent(string _FileContent)
        {
            // The whole text is parsed into a digitized command, and the parser is chosen from
            // that command rather than from a machine type.
            var m_DigitizedCommand = _FileContent.ParseRawDigitizedCommand();

            return m_DigitizedCommand.ToParser();                     
        }

        public static DNCParserBase GetParserForMachineType(EnumMachineType _MachineType)
        {
            // Each call builds a new parser object; no instance is cached or shared between calls.
            switch(_MachineType)
            {
                case EnumMachineType.SWISSNANO: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissNano.SwissNanoDNCParser();
                case EnumMachineType.SWISSNANO7: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissNano7.SwissNano7DNCParser();
                case EnumMachineType.SWISSST26: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissST26.SwissST26DNCParser();
                case EnumMachineType.SWISSNANO10: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissNano10.SwissNano10DNCParser();
                case EnumMachineType.SWISSST26_NCE: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissST26.SwissST26NCEDNCParser();
                case EnumMachineType.SWISSGT32_6: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissGT32.SwissGT32_6DNCParser();
                case EnumMachineType.SWISSGT26_6: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissGT26.SwissGT26_6DNCParser();
                case EnumMachineType.SWISSGT13_6: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissGT13.SwissGT13_6DNCParser();
                case EnumMachineType.SWISSDT32: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT32_5.SwissDT32ISOC_5DNCParser();
                case EnumMachineType.SWISSDT38: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT38_5.SwissDT38_5_DNCParser();
                case EnumMachineType.SWISSDT26_6TW: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26_6TW.SwissDT26CE_6TWDNCParser();
                case EnumMachineType.SWISSDT26_5TW: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26_5TW.SwissDT26CE_5TWDNCParser();
                case EnumMachineType.SWISSDT26_5: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26.SwissDT26CE_5DNCParser();
                case EnumMachineType.SWISSDT26_S: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26S.SwissDT26CE_SDNCParser();
                case EnumMachineType.SWISSDT26_SII: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT26SII.SwissDT26SII_DNCParser();
                case EnumMachineType.SWISSDT13_S: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT13S.SwissDT13S_DNCParser();
                case EnumMachineType.SWISSDT13_5: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT13.SwissDT13CE_5DNCParser();
                case EnumMachineType.SWISSDT13_HP: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissDT13HP.SwissDT13HP_DNCParser();
                case EnumMachineType.CT20V2CE_5: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissCT20V2.SwissCT20V2CE_5DNCParser();
                case EnumMachineType.CT20CE_5: return new Obnotec.DNCLib.ArticleCatalog.Parser.SwissCT20.SwissCT20CE_5DNCParser();
                // From here on the type names are written relative to the enclosing
                // Obnotec.DNCLib.ArticleCatalog.Parser namespace, so EvoDECO32_10 resolves to
                // Obnotec.DNCLib.ArticleCatalog.Parser.EvoDECO32_10.
                case EnumMachineType.EVODECO32ISO_10: return new EvoDECO32_10.EvoDECO32_10DNCParser();
                case EnumMachineType.EVODECO20ISO_10: return new EvoDECO20_10.EvoDECO20_10DNCParser();
                case EnumMachineType.EVODECO16ISO_10: return new EvoDECO16_10.EvoDECO16_10DNCParser();
                // The two PTO namespaces are spelled EVODECO in capitals while the ISO ones use
                // EvoDECO, and these names must match the namespace declarations exactly.
                case EnumMachineType.EVODECO16PTO_10: return new EVODECO16PTO_10.EvoDECO16PTO_10DNCParser();
                case EnumMachineType.EVODECO10PTO_10: return new EVODECO10PTO_10.EvoDECO10PTO_10DNCParser();
                case EnumMachineType.EVODECO10ISO_10: return new EvoDECO10_10.EvoDECO10_10DNCParser();
                // Values with no case, ISOSTANDARD and EVODECO10PTO_8 among them, land here and
                // the method returns null.
                default: break;
            }

            return null;
        }
    }    
}
