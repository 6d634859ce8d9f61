// The hexalobe cycle as SwissDT13HP_ISO_A's G962 decoder (SwissDT13HP_ISO_A.DecodeG962Function.cs) fills it: the names of its parameters
// (EP, compared by nameof with the block's keys and stored under their text) and storing one under its name.
// The decoder names the class under Functions.TMCISOLanguageBase; the hexalobe cycle stands in ObnotecCycles (the TMC
// G962 decoder, TMCISOLanguageBase.DecodeG962Function.cs, casts to it): SwissDT13HP_ISO_A.DecodeG962Function.cs names it through a using alias, as the
// other Swiss dialects do, and its decoder table (SwissDT13HP_ISO_A.GetLanguageSpecificFunctionDecoders.cs) by its full name.

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles
{
    public partial class HexaLobeMillingCycle
    {
        /// <summary>Names of the parameters the G962 block gives.</summary>
        public enum EP
        {
            P1,
            P1alternative,
            P2,
            P3,
            P4,
            P5,
            P61,
            P71,
            P72,
            P73,
            P74,
            P75,
        }

        /// <summary>Stores a decoded parameter of the cycle under its name (<see cref="MacroFunctionBase.Parameters"/>).</summary>
        public void SetFunctionParameterValueByKey(string _Key, FunctionParameter _Parameter)
        {
            global::Singletons.ParameterSetter.SetParameter(this, _Key, _Parameter);
        }
    }
}
