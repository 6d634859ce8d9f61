// Members the machining cycles (src/Cycles/) call on their macro base under names it does not
// declare; each forwards to the MacroFunctionBase member its name, argument types and the parallel cycles point to.
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Cycles;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>Binds a new cycle instance to the code element it was created from (G902, G946), as the other cycles' CreateInstance does.</summary>
        protected void AssociateToCodeElement(CodeElement _FunctionCodeElement) { CodeElement = _FunctionCodeElement; }

        /// <summary>Binds a new cycle instance to the code element (and so the tokens) it was created from (G923_PP).</summary>
        protected void CloneTokens(CodeElement _FunctionCodeElement) { CodeElement = _FunctionCodeElement; }

        /// <summary>True when the letter was programmed in the block (<see cref="ParameterHasValue"/>).</summary>
        protected bool IsParameterPresent(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>Reads the integer letter into <paramref name="_Value"/> within [min, max] (<see cref="IntArgumentInitialyzer"/>); an absent letter leaves the value as it is unless <paramref name="_Optional"/> is false.</summary>
        protected static void ReadIntParameter(MacroFunctionBase _Function, string _Letter, ref int _Value, EnumUnitType _UnitType, bool _Optional, int? min = null, int? max = null)
        {
            _Function.IntArgumentInitialyzer(ref _Value, _Letter, _Optional, false, null, min ?? -9999999, max ?? 9999999);
        }

        /// <summary>Reads the real letter into <paramref name="_Value"/> within [min, max] (<see cref="DoubleArgumentInitialyzer"/>); only length units are converted from inch.</summary>
        protected static void ReadDoubleParameter(MacroFunctionBase _Function, string _Letter, ref double _Value, EnumUnitType _UnitType, bool _Optional, double? min = null, double? max = null)
        {
            _Function.DoubleArgumentInitialyzer(ref _Value, _Letter, _Optional, false, _UnitType == EnumUnitType.Length, false, null, min ?? -9999999, max ?? 9999999);
        }

        /// <summary>Writes one M-code, or the two or three M-codes of one action in one block (<see cref="MCode"/>, <see cref="DoubleMCode"/>, <see cref="ThreeMCode"/>).</summary>
        protected static void WriteIntParameter(MacroFunctionBase _Function, params int[] _Codes)
        {
            if (_Codes.Length == 1)
                _Function.MCode(_Codes[0]);
            else if (_Codes.Length == 2)
                _Function.DoubleMCode(_Codes[0], _Codes[1]);
            else
                _Function.ThreeMCode(_Codes[0], _Codes[1], _Codes[2]);
        }

        /// <summary>Writes a dwell of the given time (<see cref="Dwell"/>).</summary>
        protected void WriteDoubleParameter(double _Time) { Dwell(_Time); }

        /// <summary>Raises the syntax error named by <paramref name="_Error"/> with its values (<see cref="SetError"/>).</summary>
        protected void AddError(EnumSyntaxError _Error, List<object> _Values) { SetError(_Error.ToString(), _Values); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Syntax errors the cycles raise through AddError; each name is the localization key of its message.</summary>
    public enum EnumSyntaxError
    {
        MacroNoMacroVariables,
        MacroIllegalMacroVariables,
    }

    /// <summary>Help idents the cycles name with RS.X: each is the name of its help entry (the same G-code names other cycles write as string literals).</summary>
    internal static class RS
    {
        internal const string G902 = nameof(G902);
        internal const string G946 = nameof(G946);
    }
}
