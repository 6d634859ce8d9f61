/*
 * Returns a new parser for a machine type. The file-name and content overloads first ask
 * DNCParserBase to detect the type, then go through the same switch. Each listed type maps to its
 * own parser class, and the two ST26 variants share SwissST26DNCParserBase. Any type without a
 * case, ISOSTANDARD included, yields null, so callers must check the result.
 */
namespace Obnotec.DNCLib.Part.Parser
{
    public static class DNCParserFactory
    {
        public static DNCParserBase GetParserForFile(string _FileName)
        {
            return GetParserForMachineType(DNCParserBase.GetMachineType(_FileName));
        }

        public static DNCParserBase GetParserForContent(string _FileContent)
        {
            return GetParserForMachineType(DNCParserBase.GetMachineTypeFromContent(_FileContent));
        }

        public static DNCParserBase GetParserForMachineType(EnumMachineType _MachineType)
        {
            switch (_MachineType)
            {
                case EnumMachineType.SWISSNANO:
                    return new SwissNano.SwissNanoDNCParser();
                case EnumMachineType.SWISSST26:
                    return new SwissST26.SwissST26DNCParser();
                case EnumMachineType.SWISSST26_NCE:
                    return new SwissST26.SwissST26NCEDNCParser();
                case EnumMachineType.SWISSGT26_6:
                    return new SwissGT26.SwissGT26_6DNCParser();
                case EnumMachineType.SWISSGT32_6:
                    return new SwissGT32.SwissGT32_6DNCParser();
                case EnumMachineType.CT20CE_5:
                    return new SwissCT20.SwissCT20CE_5DNCParser();
                case EnumMachineType.CT20V2CE_5:
                    return new SwissCT20V2.SwissCT20V2CE_5DNCParser();
                case EnumMachineType.SWISSDT13_5:
                    return new SwissDT13.SwissDT13CE_5DNCParser();
                case EnumMachineType.SWISSDT26_5:
                    return new SwissDT26.SwissDT26CE_5DNCParser();
                case EnumMachineType.SWISSGT13_6:
                    return new SwissGT13.SwissGT13_6DNCParser();
                case EnumMachineType.EVODECO10ISO_10:
                    return new EvoDECO10_10.EvoDECO10_10DNCParser();
                case EnumMachineType.EVODECO16ISO_10:
                    return new EvoDECO16_10.EvoDECO16_10DNCParser();
                case EnumMachineType.EVODECO20ISO_10:
                    return new EvoDECO20_10.EvoDECO20_10DNCParser();
                case EnumMachineType.EVODECO32ISO_10:
                    return new EvoDECO32_10.EvoDECO32_10DNCParser();
                // Unlisted machine types, including a failed detection, come back as null rather
                // than throwing.
                default:
                    return null;
            }
        }
    }
}
