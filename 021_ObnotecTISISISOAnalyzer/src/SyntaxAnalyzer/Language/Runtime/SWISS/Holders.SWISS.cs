// Forwarding holders the Swiss dialects (SwissDT*, SwissGT*, SwissNano*, SwissST26*) call. Each forwards to the member or
// creates the function class that its name, argument and result types point to; where the dialects' tables and decoders do
// not show the target, the holder throws NotSupportedException ("target not determined").
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Singletons
{
    #region Function table entries

    /// <summary>
    /// The coolant cycle (G908) of the Asian two-channel machines: registered under the code whose parameters
    /// DecodeG908Function reads as a <see cref="G908_PP_BASE_ASIA_CoolantManagement"/>.
    /// </summary>
    internal static partial class InstanceHolder0316
    {
        internal static IInterpretableFunction CreateCoolantFunction() { return new G908_PP_BASE_ASIA_CoolantManagement(); }
    }

    /// <summary>The basic extractor cycle (G923), decoded as a <see cref="G923_PP_BASE_BasicExtractor_Management"/>.</summary>
    internal static partial class Holder118
    {
        internal static IInterpretableFunction CreateBasicExtractorFunction() { return new G923_PP_BASE_BasicExtractor_Management(); }
    }

    /// <summary>
    /// The back-spindle cleaning cycle (G945): the DT dialects decode it as G945_PP_DT_CleaningBackSpindleManagement, the
    /// SwissNano ones as G945_PP_SwissNano_CleaningBackSpindleManagement, so the one class it creates is not determined.
    /// </summary>
    internal static partial class CleaningBackSpindleFunctionFactory
    {
        internal static IInterpretableFunction CreateCleaningFunction() { throw new NotSupportedException("CleaningBackSpindleFunctionFactory.CreateCleaningFunction: target not determined"); }
    }

    /// <summary>
    /// The counter-spindle working gang (G904): the DT, SwissNano and EvoDECO16 dialects that register it decode three
    /// different classes (CounterSpindleWorkingGangDTMachine, ...SwissnanoMachine, ...EvoDeco16Machine), so the one class it
    /// creates is not determined.
    /// </summary>
    internal static partial class CounterSpindleFunctionFactory
    {
        internal static IInterpretableFunction CreateCounterSpindleFunction() { throw new NotSupportedException("CounterSpindleFunctionFactory.CreateCounterSpindleFunction: target not determined"); }
    }

    /// <summary>
    /// The B-axis working plane function (G926): the only one of the decoded types of SwissDT13HP_ISO_C and SwissDT26_5TWISO
    /// that no other entry of their main table creates.
    /// </summary>
    internal static partial class MainHandler12
    {
        internal static IInterpretableFunction CreateFunction() { return new Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.BAxisWorkingPlaneFunction(); }
        internal static IInterpretableFunction Create() { return new Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.BAxisWorkingPlaneFunction(); }
    }

    /// <summary>The coolant cycle (G908) of SwissGt13V3_6ISO, registered under the code its DecodeG908Function01 reads.</summary>
    internal static partial class CheckBox
    {
        internal static IInterpretableFunction Create() { return new G908_PP_BASE_ASIA_CoolantManagement(); }
    }

    /// <summary>The function registered for stopping the back-spindle cleaning: no decoder and no readable table name it.</summary>
    internal static partial class Holder89
    {
        internal static IInterpretableFunction CreateCleaningStopFunction() { throw new NotSupportedException("Holder89.CreateCleaningStopFunction: target not determined"); }
    }

    /// <summary>The function SwissGt13V3_6ISO registers under the code of the cleaning stop: not named anywhere.</summary>
    internal static partial class GenericFunctionFactory
    {
        internal static IInterpretableFunction Create() { throw new NotSupportedException("GenericFunctionFactory.Create: target not determined"); }
    }

    /// <summary>M function registered when the machine option of the dialect is on: not named anywhere.</summary>
    internal static partial class SingletonHolder28
    {
        internal static IInterpretableFunction CreateEnabledFunction() { throw new NotSupportedException("SingletonHolder28.CreateEnabledFunction: target not determined"); }
    }

    /// <summary>M function registered when the machine option of the dialect is off: not named anywhere.</summary>
    internal static partial class TokenHolder57
    {
        internal static IInterpretableFunction CreateAlternateMAuxFunction() { throw new NotSupportedException("TokenHolder57.CreateAlternateMAuxFunction: target not determined"); }
    }

    /// <summary>Spindle M function of the DT dialects: not named anywhere.</summary>
    internal static partial class SingletonHolder0275
    {
        internal static IInterpretableFunction CreateSpindleFunction() { throw new NotSupportedException("SingletonHolder0275.CreateSpindleFunction: target not determined"); }
    }

    /// <summary>Auxiliary M function of the DT dialects: not named anywhere.</summary>
    internal static partial class Holder27
    {
        internal static IInterpretableFunction CreateAuxFunctionB() { throw new NotSupportedException("Holder27.CreateAuxFunctionB: target not determined"); }
    }

    /// <summary>Auxiliary M function of the DT dialects: not named anywhere.</summary>
    internal static partial class StaticHolder0152
    {
        internal static IInterpretableFunction CreateAuxFunctionC() { throw new NotSupportedException("StaticHolder0152.CreateAuxFunctionC: target not determined"); }
    }

    /// <summary>A copy of a function table, so that each channel gets its own table.</summary>
    internal static partial class SingletonHolder0883
    {
        internal static Dictionary<string, IInterpretableFunction> CopyFunctionMap(Dictionary<string, IInterpretableFunction> _Functions) { return new Dictionary<string, IInterpretableFunction>(_Functions); }
    }

    /// <summary>Registers the decoder of a function type.</summary>
    internal static partial class InstanceHolder1186
    {
        internal static void RegisterDecoder(Dictionary<Type, Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ISOLanguageBase.FunctionDecoder> _Decoders, Type _Type, Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ISOLanguageBase.FunctionDecoder _Decoder) { _Decoders.Add(_Type, _Decoder); }
    }

    // SwissNano7ISO: M and G functions registered under hidden codes whose classes no decoder or readable table names.
    internal static partial class SingletonHolder0612 { internal static IInterpretableFunction CreateCoolantFunction() { throw new NotSupportedException("SingletonHolder0612.CreateCoolantFunction: target not determined"); } }
    internal static partial class SelfHolder0332 { internal static IInterpretableFunction CreateAirFunction() { throw new NotSupportedException("SelfHolder0332.CreateAirFunction: target not determined"); } }
    internal static partial class InstanceHolder0222 { internal static IInterpretableFunction CreateExtendedOptionFunction() { throw new NotSupportedException("InstanceHolder0222.CreateExtendedOptionFunction: target not determined"); } }
    internal static partial class SelfInstanceHolder003 { internal static IInterpretableFunction CreateStandardOptionFunction() { throw new NotSupportedException("SelfInstanceHolder003.CreateStandardOptionFunction: target not determined"); } }
    internal static partial class InstanceHolder0656 { internal static IInterpretableFunction CreateAxisFunction() { throw new NotSupportedException("InstanceHolder0656.CreateAxisFunction: target not determined"); } }
    internal static partial class InstanceHolder735 { internal static IInterpretableFunction CreateClampFunction() { throw new NotSupportedException("InstanceHolder735.CreateClampFunction: target not determined"); } }
    internal static partial class SingletonHolder0545 { internal static IInterpretableFunction CreateChannelSyncFunction() { throw new NotSupportedException("SingletonHolder0545.CreateChannelSyncFunction: target not determined"); } }
    internal static partial class SingletonHolder1016 { internal static IInterpretableFunction CreateSpindleLoadFunction() { throw new NotSupportedException("SingletonHolder1016.CreateSpindleLoadFunction: target not determined"); } }
    internal static partial class SingletonHolder1053 { internal static IInterpretableFunction CreateSpindleSetFunction() { throw new NotSupportedException("SingletonHolder1053.CreateSpindleSetFunction: target not determined"); } }

    #endregion

    #region Machine options

    /// <summary>The extended options of the installation: where they are read from is not shown.</summary>
    internal static partial class SingletonHolder0575
    {
        internal static IEnumerable<global::TISIS.ExtendedOption.Data.EnumExtendedOption> GetExtendedOptions() { throw new NotSupportedException("SingletonHolder0575.GetExtendedOptions: target not determined"); }
    }

    /// <summary>True when the extended options hold the option.</summary>
    internal static partial class EnumOptionChecker
    {
        internal static bool HasExtendedOption(IEnumerable<global::TISIS.ExtendedOption.Data.EnumExtendedOption> _Options, global::TISIS.ExtendedOption.Data.EnumExtendedOption _Option) { return System.Linq.Enumerable.Contains(_Options, _Option); }
    }

    /// <summary>
    /// The machine option that selects between the two M function sets of the DT dialects: which switch of the feature set
    /// it reads is not shown (the readable dialects test a different, undeclared option each).
    /// </summary>
    internal static partial class SelfInstanceHolder050
    {
        internal static bool HasFeature(FeaturesManagementBase _Features) { throw new NotSupportedException("SelfInstanceHolder050.HasFeature: target not determined"); }
    }

    #endregion
}
