// Settings and names the SwissDT38.5 decoders store on or read from function classes that do not declare them
// (SwissDT38_5ISO_A.StopAndExtraction.cs, .DecodeG977Function.cs, .LanguageSpecificGFunctions.cs, .PolygoningAndPickOff.cs, SwissDT38.5-ISO-A.cs). Plain data where the decoder only stores and
// reads a setting; Pecking.DwellTime is the cycle's DrillingEndDwell (the P word, "the dwell time"). Throwing (target
// not determined / hidden): Language.AddressX .. AddressZ, Language.DefaultPeckStrokeValues,
// Language.DefaultPeckParameterValues, SetVariableValue(name, value, selectPost), ChamferFunction,
// RadiusDefinitionFunction (named nowhere else; as the other Swiss table entries, UndeterminedFunctions.DT.SWISS.cs).
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class StopAnticipated
    {
        public FunctionParameter<int> LineNumber2 { get; set; }

        public FunctionParameter<int> Stop { get; set; }

        public FunctionParameter<int> StopMCode { get; set; }
    }

    public partial class ExtractionPartInitialization
    {
        /// <summary>The line number setting of the extraction (the decoder's word 4852), not the function's block line.</summary>
        public new FunctionParameter<double> LineNumber { get; set; }

        public FunctionParameter<double> StartX { get; set; }

        public FunctionParameter<int> W { get; set; }

        public FunctionParameter<int> MaxRough { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    public partial class Pecking
    {
        /// <summary>The dwell time (P) of the cycle: its dwell at the end of the drilling.</summary>
        public FunctionParameter<double> DwellTime { get { return this.DrillingEndDwell; } set { this.DrillingEndDwell = value; } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    public class ChamferFunction : UndeterminedFunction { }

    public class RadiusDefinitionFunction : UndeterminedFunction { }

    internal static class DecodedParameterValues
    {
        extension<T>(DecodedParameter<T> _Parameter)
        {
            /// <summary>Whether the decoded parameter holds a value.</summary>
            public bool HasValue { get { return _Parameter.Parameter != null && _Parameter.Parameter.HasValue; } }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    internal static class CycleVariableValuesSelect
    {
        extension(MacroFunctionBase _Cycle)
        {
            /// <summary>Stores a named value on the cycle and selects its post: what selecting the post does is not determined.</summary>
            internal void SetVariableValue(string _Name, FunctionParameter _Value, bool selectPost) { throw new NotSupportedException("SetVariableValue(name, value, selectPost): target not determined"); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    public partial class SwissDT38_5ISO_A
    {
        /// <summary>The address words and peck defaults of the dialect (SwissDT38_5ISO_A.DecodeG977Function.cs): hidden values.</summary>
        private static class Language
        {
            private static NotSupportedException Hidden(string _Name) { return new NotSupportedException("Language." + _Name + ": hidden value, not available."); }

            internal static string AddressC { get { throw Hidden("AddressC"); } }
            internal static string AddressD { get { throw Hidden("AddressD"); } }
            internal static string AddressF { get { throw Hidden("AddressF"); } }
            internal static string AddressH { get { throw Hidden("AddressH"); } }
            internal static string AddressI { get { throw Hidden("AddressI"); } }
            internal static string AddressJ { get { throw Hidden("AddressJ"); } }
            internal static string AddressK { get { throw Hidden("AddressK"); } }
            internal static string AddressP { get { throw Hidden("AddressP"); } }
            internal static string AddressQ { get { throw Hidden("AddressQ"); } }
            internal static string AddressR { get { throw Hidden("AddressR"); } }
            internal static string AddressV { get { throw Hidden("AddressV"); } }
            internal static string AddressW { get { throw Hidden("AddressW"); } }
            internal static string AddressX { get { throw Hidden("AddressX"); } }
            internal static string AddressY { get { throw Hidden("AddressY"); } }
            internal static string AddressZ { get { throw Hidden("AddressZ"); } }

            internal static IDictionary<string, FunctionParameter<double>> DefaultPeckStrokeValues { get { throw Hidden("DefaultPeckStrokeValues"); } }

            internal static IDictionary<string, FunctionParameter<int>> DefaultPeckParameterValues { get { throw Hidden("DefaultPeckParameterValues"); } }
        }
    }
}
