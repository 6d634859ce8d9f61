// Members and names the TMC base-language decoders of TMCISOLanguageBase.DecodeG935Function.cs (G935 wave turning),
// TMCISOLanguageBase.DecodeG961Function.cs (G961 inclined pins milling) and TMCISOLanguageBase.EndOfBarTest.cs (end-of-bar test settings)
// call that no part of the class declares. No member here throws: every target is named by the call sites.
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase
    {
        #region TMCISOLanguageBase.DecodeG935Function.cs (G935)

        /// <summary>Name of the word an element gives (its address text, for example "AP0" or "DELTA").</summary>
        private string GetFunctionName(SyntaxAnalyserCodeElement _Element)
        {
            return _Element.CodeElement.Key.Value;
        }

        /// <summary>Reads the parameter of the given name from the first of the word's elements.</summary>
        private FunctionParameter<T> GetFunctionParameter<T>(IEnumerable<SyntaxAnalyserCodeElement> _Elements, string _ParameterName)
        {
            return GetFunctionParameter<T>(_ParameterName, _Elements.First().CodeElement);
        }

        /// <summary>Gives the function the decoded parameter: sets the function's parameter property of that name.</summary>
        private void SetFunctionParameterValue(IInterpretableFunction _Function, string _ParameterName, FunctionParameter _Value)
        {
            _Function.GetType().GetProperty(_ParameterName).SetValue(_Function, _Value);
        }

        /// <summary>Names of the parameters of the G935 wave-turning function the decoder fills (its parameter properties).</summary>
        private static class FunctionParametersCatalog
        {
            internal const string De = nameof(G935_PP_WaveTurning.De);
            internal const string A0 = nameof(G935_PP_WaveTurning.A0);
            internal const string A1 = nameof(G935_PP_WaveTurning.A1);
            internal const string N0 = nameof(G935_PP_WaveTurning.N0);
            internal const string N1 = nameof(G935_PP_WaveTurning.N1);
            internal const string Nm = nameof(G935_PP_WaveTurning.Nm);
            internal const string M0 = nameof(G935_PP_WaveTurning.M0);
            internal const string M1 = nameof(G935_PP_WaveTurning.M1);
            internal const string F0 = nameof(G935_PP_WaveTurning.F0);
            internal const string F1 = nameof(G935_PP_WaveTurning.F1);
            internal const string B0 = nameof(G935_PP_WaveTurning.B0);
            internal const string B1 = nameof(G935_PP_WaveTurning.B1);
            internal const string R0 = nameof(G935_PP_WaveTurning.R0);
            internal const string R1 = nameof(G935_PP_WaveTurning.R1);
        }

        #endregion

        #region TMCISOLanguageBase.DecodeG961Function.cs (G961)

        /// <summary>Keywords of the G961 inclined pins milling call, as their names spell them.</summary>
        private static class FanucKeyword
        {
            internal const string PP_CN_CYCLE_DATUM_ORIGIN_SEL = "PP_CN_CYCLE_DATUM_ORIGIN_SEL";
            internal const string PP_CN_CYCLE_X_DATUM_POS = "PP_CN_CYCLE_X_DATUM_POS";
            internal const string PP_MC_CYCLE_SAFETY_DIST = "PP_MC_CYCLE_SAFETY_DIST";
            internal const string PP_CN_CYCLE_Z_SURFACE = "PP_CN_CYCLE_Z_SURFACE";
            internal const string PP_CN_CYCLE_POINT_NO = "PP_CN_CYCLE_POINT_NO";
            internal const string PP_CN_CYCLE_CIR_DIA = "PP_CN_CYCLE_CIR_DIA";
            internal const string PP_CN_CYCLE_Z_ABS = "PP_CN_CYCLE_Z_ABS";
            internal const string PP_CN_CYCLE_INC_ANTIHORARIAS = "PP_CN_CYCLE_INC_ANTIHORARIAS";
            internal const string PP_CN_CYCLE_POCKET_DIA = "PP_CN_CYCLE_POCKET_DIA";
            internal const string PP_CN_CYCLE_POCKET_DEPTH = "PP_CN_CYCLE_POCKET_DEPTH";
            internal const string PP_CN_CYCLE_XY_ENDTORNI = "PP_CN_CYCLE_XY_ENDTORNI";
        }

        #endregion

        #region TMCISOLanguageBase.EndOfBarTest.cs (end-of-bar test settings)

        /// <summary>
        /// The code element of the word, which the setting is read from (as <c>ParameterValueWrapper.Wrap</c> and the
        /// value names of SyntaxAnalyserCodeElement.Language.cs give it).
        /// </summary>
        private CodeElement BooleanValue(SyntaxAnalyserCodeElement _Element)
        {
            return _Element.CodeElement;
        }

        /// <summary>Marks the word of a setting as handled or not, as the other decoders set the element's processed flag.</summary>
        private static class Validators
        {
            internal static void GCodeValidation(SyntaxAnalyserCodeElement _Element, bool _Processed)
            {
                _Element.Processed = _Processed;
            }
        }

        /// <summary>Default of the on/off settings a block leaves out.</summary>
        private static class BooleanValues
        {
            internal const bool FALSE = false;
        }

        /// <summary>Default of the real settings a block leaves out.</summary>
        private static class DoubleValues
        {
            internal const double ZERO = 0.0;
        }

        /// <summary>Default of the integer settings a block leaves out.</summary>
        private static class IntegerValues
        {
            internal const int ZERO = 0;
        }

        #endregion
    }

    /// <summary>
    /// The decoders mark a decoded parameter as given (<c>Function.A0.IsDefined = true</c>): <see cref="FunctionParameter.HasValue"/>
    /// under the name they use, readable and settable.
    /// </summary>
    internal static class TMCLanguageParameterNames
    {
        extension(FunctionParameter _Parameter)
        {
            /// <summary>True when the parameter was given in the block (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool IsDefined
            {
                get { return _Parameter.HasValue; }
                set { _Parameter.HasValue = value; }
            }
        }
    }
}
