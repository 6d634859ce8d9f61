// Names the G953 decoder of EvoDECO10ISO_10 (SyntaxAnalyzer/Language/EvoDECO10_10/EvoDECO10ISO_10.DecodeG953Function.cs) uses that exist nowhere
// else: the addresses it reads (named by their letter), the default of a parameter the block did not give (the parameter
// of that address without a value, as the base language's defaults), and the thread milling parameters it fills, matched
// to ThreadMillingMode's declared parameters in declaration order with the same types (as the other DECO dialects' G953
// decoders are).
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    public partial class EvoDECO10ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>The parameter of an address the block did not give: its default is not in the source, so it has no value.</summary>
        private FunctionParameter<T> AddAddressToSegment<T>(string _Address)
        {
            return new FunctionParameter<T>(_Address);
        }
    }

    /// <summary>The addresses of the G953 words, by letter.</summary>
    internal static class AddressBase
    {
        internal const string A_ADDRESS = "A";
        internal const string B_ADDRESS = "B";
        internal const string I_ADDRESS = "I";
        internal const string J_ADDRESS = "J";
        internal const string K_ADDRESS = "K";
        internal const string L_ADDRESS = "L";
        internal const string U_ADDRESS = "U";
    }

    internal static class EvoDECO10ThreadMillingNames
    {
        extension(ThreadMillingMode _Function)
        {
            public FunctionParameter<int> DistanceInI { get { return _Function.ActiveMode; } set { _Function.ActiveMode = value; } }
            public FunctionParameter<int> DistanceInJ { get { return _Function.MaterialSpindle; } set { _Function.MaterialSpindle = value; } }
            public FunctionParameter<double> DistanceInK { get { return _Function.MaterialSpeed; } set { _Function.MaterialSpeed = value; } }
            public FunctionParameter<int> DistanceInL { get { return _Function.ToolRotation; } set { _Function.ToolRotation = value; } }
            public FunctionParameter<double> DistanceInB { get { return _Function.Dephasing; } set { _Function.Dephasing = value; } }
            public FunctionParameter<int> UsNumberOfRepetitions { get { return _Function.ToolNumber; } set { _Function.ToolNumber = value; } }
            public FunctionParameter<int> NumberOfBoltsInLayout { get { return _Function.ToolCorrector; } set { _Function.ToolCorrector = value; } }
            public FunctionParameter<double> StartAngle { get { return _Function.CustomRatio; } set { _Function.CustomRatio = value; } }
        }
    }
}
