using System;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;

namespace Singletons
{
    // Holders behind Part.ISO.Parser.DNCParserFactory and Part.ISO.Writer.DNCWriterFactory. Each
    // machine-type branch hands out the machine parser or writer it stands for. Which branch is
    // which machine is read from the code table offsets (the same table index in both factories;
    // +1/+2 and +3/+4 follow SWISSDT13_5 and DT13E_NCE as the enum codes do; GT26, GT13, GT32 sit
    // in enum order) and the factories' branch order; the table itself is not in the source. A
    // machine parser or writer that is not in the build (see the project file) throws.

    /// <summary>
    /// Machine type written in an ISO part file.
    /// </summary>
    internal static class Walnut
    {
        internal static EnumMachineType Invoke(string _FileName) => Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase.GetMachineType(_FileName);
    }

    /// <summary>
    /// Machine type written in ISO part text.
    /// </summary>
    internal static class SingletonHolder112
    {
        internal static EnumMachineType Invoke(string _FileContent) => Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase.GetMachineTypeFromContent(_FileContent);
    }

    internal static class SentinelHolder0312
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke(EnumMachineType _MachineType) => Obnotec.DNCLib.Part.ISO.Parser.DNCParserFactory.GetParserForMachineType(_MachineType);
    }

    /// <summary>
    /// Part information of a part file.
    /// </summary>
    internal static class Kestrel
    {
        internal static PartInfos Invoke(PartFile _File) => _File.Informations;
    }

    /// <summary>
    /// Machine type of the part information.
    /// </summary>
    internal static class Lantern
    {
        internal static EnumMachineType Invoke(PartInfos _PartInfos) => _PartInfos.MachineType;
    }

    internal static class ValueHolder125
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke(EnumMachineType _MachineType) => Obnotec.DNCLib.Part.ISO.Writer.DNCWriterFactory.GetWriterForMachineType(_MachineType);
    }

    /// <summary>
    /// Writer for a machine type no branch matches.
    /// </summary>
    internal static class Rowan
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.ISOStandardDNCWriter();
    }

    internal static class ValueHolder05
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissNano.SwissNanoDNCParser();
    }

    internal static class Sentinel011
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissNano.SwissNano7DNCParser();
    }

    internal static class SingletonHolder065
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissNano10.SwissNano10DNCParser();
    }

    internal static class Nook
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissST26.SwissST26DNCParser();
    }

    internal static class SentinelHolder1242
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissST26.SwissST26NCEDNCParser();
    }

    internal static class StaticHolder041
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissGT26.SwissGT26_6DNCParser();
    }

    internal static class Elm
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissGT32.SwissGT32_6DNCParser();
    }

    internal static class SelfInstanceHolder123
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissCT20.SwissCT20CE_5DNCParser();
    }

    internal static class StaticHolder125
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissCT20V2.SwissCT20V2CE_5DNCParser();
    }

    internal static class SentinelHolder056
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDT13.SwissDT13CE_5DNCParser();
    }

    internal static class ValueHolder108
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke()
        {
            throw new NotSupportedException("Obnotec.DNCLib.Part.ISO.Parser.SwissDT13_E.SwissDT13CE_EDNCParser is not in the build.");
        }
    }

    internal static class Sentinel018
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDT13HP.SwissDT13HP_DNCParser();
    }

    internal static class Vista
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke()
        {
            throw new NotSupportedException("Obnotec.DNCLib.Part.ISO.Parser.SwissDT13HP_A.SwissDT13HP_A_DNCParser is not in the build.");
        }
    }

    internal static class Nectar
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDT13S.SwissDT13S_DNCParser();
    }

    internal static class SentinelHolder061
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDT13S_A.SwissDT13S_A_DNCParser();
    }

    internal static class SentinelHolder101
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDT26.SwissDT26CE_5DNCParser();
    }

    internal static class Holder08
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDT26_5TW.SwissDT26CE_5TWDNCParser();
    }

    internal static class SelfInstanceHolder102
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDT26_5TWNCE.SwissDT26_5NCETWDNCParser();
    }

    internal static class Holder086
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke()
        {
            throw new NotSupportedException("Obnotec.DNCLib.Part.ISO.Parser.SwissDT26_6TWNCE.SwissDT26_6TWNCEDNCParser is not in the build.");
        }
    }

    internal static class Quartzite
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDT26NCE_S.SwissDT26NCE_SDNCParser();
    }

    internal static class Sentinel058
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDT26SII_A.SwissDT26SII_A_DNCParser();
    }

    internal static class Tor
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDt26S.SwissDT26CE_SDNCParser();
    }

    internal static class Sentinel079
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDT26_6TW.SwissDT26CE_6TWDNCParser();
    }

    internal static class SingletonHolder051
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDT26SII.SwissDT26SII_DNCParser();
    }

    internal static class Sentinel063
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDT32_5.SwissDT32ISOC_5DNCParser();
    }

    internal static class ValueHolder27
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke()
        {
            throw new NotSupportedException("Obnotec.DNCLib.Part.ISO.Parser.SwissDT32_5_ISOA.SwissDT32ISOA_5DNCParser is not in the build.");
        }
    }

    internal static class StaticHolder071
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDT38_5.SwissDT38_5_DNCParser();
    }

    internal static class Holder038
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke()
        {
            throw new NotSupportedException("Obnotec.DNCLib.Part.ISO.Parser.SwissDT38_5_ISOA.SwissDT38_5ISOA_DNCParser is not in the build.");
        }
    }

    internal static class Holder089
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissGT13.SwissGT13_6DNCParser();
    }

    internal static class ValueHolder103
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.EvoDECO10_10.EvoDECO10_10DNCParser();
    }

    internal static class SingletonHolder072
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.EvoDECO16_10.EvoDECO16_10DNCParser();
    }

    internal static class SentinelHolder1022
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.EvoDECO20_10.EvoDECO20_10DNCParser();
    }

    internal static class InstanceHolder45
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.EvoDECO32_10.EvoDECO32_10DNCParser();
    }

    internal static class SentinelHolder0942
    {
        internal static Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase Invoke() => new Obnotec.DNCLib.Part.ISO.Parser.SwissDeco36_9_ISO.SwissDeco36_ISODNCParser();
    }

    internal static class Tansy
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissNano.SwissNanoDNCWriter();
    }

    internal static class Holder057
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissNano.SwissNano7DNCWriter();
    }

    internal static class StaticHolder007
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissNano10.SwissNano10DNCWriter();
    }

    internal static class ValueHolder70
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissST26.SwissST26DNCWriter();
    }

    internal static class Oasis
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissST26.SwissSt26NCEDNCWriter();
    }

    internal static class SingletonHolder121
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissGT26.SwissGT26_6DNCWriter();
    }

    internal static class SelfInstanceHolder073
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissGT32.SwissGT32_6DNCWriter();
    }

    internal static class StaticHolder025
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissCT20.SwissCT20CE_5DNCWriter();
    }

    internal static class ValueHolder68
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissCT20V2.SwissCT20V2CE_5DNCWriter();
    }

    internal static class SelfInstanceHolder090
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT13.SwissDT13CE_5DNCWriter();
    }

    internal static class SentinelHolder0802
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT13_E.SwissDT13CE_EDNCWriter();
    }

    internal static class ValueHolder95
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT13HP.SwissDT13HP_DNCWriter();
    }

    internal static class ValueHolder33
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT13HP_A.SwissDT13HP_A_DNCWriter();
    }

    internal static class Sentinel088
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT13S.SwissDT13S_DNCWriter();
    }

    internal static class Sentinel023
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT13S_A.SwissDT13S_A_DNCWriter();
    }

    internal static class Holder02
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT26.SwissDT26CE_5DNCWriter();
    }

    internal static class Sentinel010
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT26_6TWNCE.SwissDT26_6TWNCEDNCWriter();
    }

    internal static class Holder51
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT26NCE_S.SwissDT26NCE_SDNCWriter();
    }

    internal static class Holder26
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT26_5TW.SwissDT26CE_5TWNCWriter();
    }

    internal static class Holder59
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT26_6TW.SwissDT26CE_6TWDNCWriter();
    }

    internal static class Zircon
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT26SII.SwissDT26SII_DNCWriter();
    }

    internal static class SelfInstanceHolder108
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT26_5TWNCE.SwissDT26_5NCETWDNCWriter();
    }

    internal static class SingletonHolder009
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT26S.SwissDT26CE_SDNCWriter();
    }

    internal static class Holder113
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT26SII_A.SwissDT26SII_A_DNCWriter();
    }

    internal static class SingletonHolder057
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT32_5.SwissDT32_5DNCWriter();
    }

    internal static class Vesper
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT32_5_ISO_A.SwissDT32_5_ISO_A_DNCWriter();
    }

    internal static class SentinelHolder0622
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT38_5.SwissDT38_5_DNCWriter();
    }

    internal static class SingletonHolder108
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDT38_5_ISO_A.SwissDT38_5_ISO_A_DNCWriter();
    }

    internal static class Holder34
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissGT13.SwissGT13_6DNCWriter();
    }

    internal static class SingletonHolder105
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.EvoDECO10_10.EvoDECO10_10DNCWriter();
    }

    internal static class Holder004
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.EvoDECO16_10.EvoDECO16_10DNCWriter();
    }

    internal static class SingletonHolder088
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.EvoDECO20_10.EvoDECO20_10DNCWriter();
    }

    internal static class Holder116
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.EvoDECO32_10.EvoDECO32_10DNCWriter();
    }

    internal static class Agate
    {
        internal static Obnotec.DNCLib.Part.ISO.Writer.DNCWriterBase Invoke() => new Obnotec.DNCLib.Part.ISO.Writer.SwissDeco36_9_ISO.SwissDeco36_9_ISODNCWriter();
    }
}
