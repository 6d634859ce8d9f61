// Names the PTO decoders (PtoLanguageBase.ChipsBreakerBucketsAndProbes/.EmitSpindleCommands/.DecodeG963PTOFunction/.g962.cs, PELDANIX PtoLanguageBase.DecodeG960PTOFunction.cs, the EvoDECO PTO dialects)
// use that exist nowhere else. Keys the decoders compare the program's words with and whose text the source does not give
// are hidden values: reading one throws NotSupportedException, like the other hidden readers. Keys whose text the call
// site or the name spells out keep that text.
// Throwing (hidden values, target not determined): ISOLanguage.{ThreadOverlap, PTOInicialXWorkingPlaneX,
// PTOInicialYWorkingPlaneY, PTOInicialZWorkingPlaneZ, ProfundidadPasada, NumeroPasadas, Acabado, AutoImprove, Offset};
// G939_ImplementacionOscilacionViruta.{C_Sentido_Giro, C_Velocidad, C_Ciclo, C_Avance}; G943_ManagementBucketsSelector.
// {C_Numero_Parada, C_Timeout}; G947_ManagementProbes.{C_Numero_Parada, C_Timeout, C_Err_Paro}. The decoders compare
// with them in a case guard (case var _ when key == ...), as a case label needs a constant.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>Members the PTO decoders call on the cycles and parameters that those types do not declare.</summary>
    internal static class PtoLanguageNames
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + " is not available."); }

        extension(MacroFunctionBase _Cycle)
        {
            /// <summary>The cycle itself, whose parameters a decoder fills by name.</summary>
            internal MacroFunctionBase Cycle { get { return _Cycle; } }

            /// <summary>The decoded function as the cycle whose parameters the decoder fills by name.</summary>
            internal MacroFunctionBase AsCycle() { return global::Singletons.DateRange.AsCycle(_Cycle); }

            /// <summary>Stores a decoded parameter of the cycle under its name (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            internal void SetParameter(string _Name, FunctionParameter _Parameter)
            {
                global::Singletons.ParameterSetter.SetParameter(_Cycle, _Name, _Parameter);
            }
        }

        extension(G962_HexaLobeMillingCycle _Cycle)
        {
            /// <summary>Stores a decoded parameter of the cycle under its index name (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            internal void AssignProperty(string _Index, FunctionParameter _Parameter)
            {
                global::Singletons.ParameterSetter.SetParameter(_Cycle, _Index, _Parameter);
            }

            /// <summary>Names of the parameters the PTO decoder stores (the words it reads them from).</summary>
            internal static HexaLobeParameterIndexes FunctionParameterIndexes { get { return HexaLobeParameterIndexes.Instance; } }

            // Each marks the element the parameter was read from as handled (SyntaxAnalyserCodeElement.Processed), or not.
            internal static void B5200_K_RuleOfAncestors(SyntaxAnalyserCodeElement _Element, bool _Handled) { _Element.Processed = _Handled; }
            internal static void B5205_K_RuleOfAncestors(SyntaxAnalyserCodeElement _Element, bool _Handled) { _Element.Processed = _Handled; }
            internal static void B5100_RuleOfAncestors(SyntaxAnalyserCodeElement _Element, bool _Handled) { _Element.Processed = _Handled; }
            internal static void B5118_RuleOfAncestors(SyntaxAnalyserCodeElement _Element, bool _Handled) { _Element.Processed = _Handled; }
            internal static void B5110_RuleOfAncestors(SyntaxAnalyserCodeElement _Element, bool _Handled) { _Element.Processed = _Handled; }
            internal static void B5107_RuleOfAncestors(SyntaxAnalyserCodeElement _Element, bool _Handled) { _Element.Processed = _Handled; }
            internal static void B5103_RuleOfAncestors(SyntaxAnalyserCodeElement _Element, bool _Handled) { _Element.Processed = _Handled; }
            internal static void B5106_RuleOfAncestors(SyntaxAnalyserCodeElement _Element, bool _Handled) { _Element.Processed = _Handled; }
            internal static void B5109_RuleOfAncestors(SyntaxAnalyserCodeElement _Element, bool _Handled) { _Element.Processed = _Handled; }
            internal static void B5108_RuleOfAncestors(SyntaxAnalyserCodeElement _Element, bool _Handled) { _Element.Processed = _Handled; }
            internal static void B5101_RuleOfAncestors(SyntaxAnalyserCodeElement _Element, bool _Handled) { _Element.Processed = _Handled; }
        }

        extension(G963_HexagonalMillingCycle _Cycle)
        {
            /// <summary>Stores a decoded parameter of the cycle under its tag (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            internal void SetVariable(string _Tag, FunctionParameter _Parameter)
            {
                global::Singletons.ParameterSetter.SetParameter(_Cycle, _Tag, _Parameter);
            }
        }

        extension(G943_ManagementBucketsSelector)
        {
            /// <summary>Key of the stop number word (hidden value).</summary>
            internal static string C_Numero_Parada { get { throw NotDetermined("G943_ManagementBucketsSelector.C_Numero_Parada"); } }
            /// <summary>Key of the timeout word (hidden value).</summary>
            internal static string C_Timeout { get { throw NotDetermined("G943_ManagementBucketsSelector.C_Timeout"); } }
        }

        extension(FunctionParameter<int>)
        {
            /// <summary>Whether the parameter's value is the number (<see cref="FunctionParameter{T}.Value"/>).</summary>
            public static bool operator ==(FunctionParameter<int> _Parameter, int _Value) { return _Parameter.Value == _Value; }
            /// <summary>Whether the parameter's value is not the number (<see cref="FunctionParameter{T}.Value"/>).</summary>
            public static bool operator !=(FunctionParameter<int> _Parameter, int _Value) { return _Parameter.Value != _Value; }
        }
    }

    /// <summary>Keys of the G947 words the PTO decoder reads (a class of their own: G943 has keys of the same names).</summary>
    internal static class G947Names
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException(_Name + " is not available."); }

        extension(G947_ManagementProbes)
        {
            /// <summary>Key of the stop number word (hidden value).</summary>
            internal static string C_Numero_Parada { get { throw NotDetermined("G947_ManagementProbes.C_Numero_Parada"); } }
            /// <summary>Key of the timeout word (hidden value).</summary>
            internal static string C_Timeout { get { throw NotDetermined("G947_ManagementProbes.C_Timeout"); } }
            /// <summary>Key of the stop-on-error word (hidden value).</summary>
            internal static string C_Err_Paro { get { throw NotDetermined("G947_ManagementProbes.C_Err_Paro"); } }
        }
    }

    /// <summary>Names of the G962 parameters the PTO decoder stores: each is the word it reads the parameter from.</summary>
    internal sealed class HexaLobeParameterIndexes
    {
        internal static readonly HexaLobeParameterIndexes Instance = new HexaLobeParameterIndexes();

        internal string B5200_K { get { return "B5200_K"; } }
        internal string B5205_K { get { return "B5205_K"; } }
        internal string B5100 { get { return "B5100"; } }
        internal string B5118 { get { return "B5118"; } }
        internal string B5110 { get { return "B5110"; } }
        internal string B5107 { get { return "B5107"; } }
        internal string B5103 { get { return "B5103"; } }
        internal string B5106 { get { return "B5106"; } }
        internal string B5109 { get { return "B5109"; } }
        internal string B5108 { get { return "B5108"; } }
        internal string B5101 { get { return "B5101"; } }
    }

    /// <summary>Keys of the G960 words the PELDANIX PTO decoder reads (hidden values).</summary>
    internal static class ISOLanguage
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException("ISOLanguage." + _Name + " is not available."); }

        internal static string ThreadOverlap { get { throw NotDetermined("ThreadOverlap"); } }
        internal static string PTOInicialXWorkingPlaneX { get { throw NotDetermined("PTOInicialXWorkingPlaneX"); } }
        internal static string PTOInicialYWorkingPlaneY { get { throw NotDetermined("PTOInicialYWorkingPlaneY"); } }
        internal static string PTOInicialZWorkingPlaneZ { get { throw NotDetermined("PTOInicialZWorkingPlaneZ"); } }
        internal static string ProfundidadPasada { get { throw NotDetermined("ProfundidadPasada"); } }
        internal static string NumeroPasadas { get { throw NotDetermined("NumeroPasadas"); } }
        internal static string Acabado { get { throw NotDetermined("Acabado"); } }
        internal static string AutoImprove { get { throw NotDetermined("AutoImprove"); } }
        internal static string Offset { get { throw NotDetermined("Offset"); } }
    }

    /// <summary>Keys of the G939 (oscillation chips breaker) words the PTO decoder reads (hidden values).</summary>
    internal static class G939_ImplementacionOscilacionViruta
    {
        private static NotSupportedException NotDetermined(string _Name) { return new NotSupportedException("G939_ImplementacionOscilacionViruta." + _Name + " is not available."); }

        internal static string C_Sentido_Giro { get { throw NotDetermined("C_Sentido_Giro"); } }
        internal static string C_Velocidad { get { throw NotDetermined("C_Velocidad"); } }
        internal static string C_Ciclo { get { throw NotDetermined("C_Ciclo"); } }
        internal static string C_Avance { get { throw NotDetermined("C_Avance"); } }
    }

    /// <summary>Tags of the G963 (HEUESE hexagonal milling) words the PTO decoder reads: each tag is the word its name spells.</summary>
    internal static class HeuesePTOTags
    {
        internal const string HPARAM1 = "HPARAM1";
        internal const string HPARAM2 = "HPARAM2";
        internal const string HPARAM3 = "HPARAM3";
        internal const string HPARAM4 = "HPARAM4";
        internal const string HPARAM9 = "HPARAM9";
        internal const string HPARAM10 = "HPARAM10";
        internal const string HPARAM11 = "HPARAM11";
        internal const string HPARAM12 = "HPARAM12";
        internal const string HPARAM13 = "HPARAM13";
        internal const string HPARAM14 = "HPARAM14";
    }

    /// <summary>Spindle the G948 option of the PTO decoder selects (any other value selects both).</summary>
    internal enum Side
    {
        EJE_PRINCIPAL,
        EJE_ENFRENTADO,
    }
}
