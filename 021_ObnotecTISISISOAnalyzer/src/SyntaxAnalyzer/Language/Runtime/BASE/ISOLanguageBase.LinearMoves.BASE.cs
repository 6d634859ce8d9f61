using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>Members the move decoders (ISOLanguageBase.MoveValues/.LinearMoveAndPlaneFunctions/.GetFunctionParameter.cs) call that no part of the class declares.</summary>
    public abstract partial class ISOLanguageBase
    {
        /// <summary>The words of the reference and linear moves, as their names spell them (the decoders use their names).</summary>
        private enum SyntaxKeywords
        {
            G0, G00, G28, G28a, G28u, G28x, G28y, G28z, G29, Inv, L, P, l, v, w,
        }

        /// <summary>Message keys of the syntax errors the move decoders record.</summary>
        private enum SyntaxExceptionMessages
        {
            SyntaxErrorInSourceCode,
        }

        /// <summary>Records a syntax error of the block (<see cref="SyntaxErrors"/>).</summary>
        private void SyntaxErrorEventLog(SyntaxException _Exception)
        {
            this.SyntaxErrors.Add(_Exception);
        }

        /// <summary>The syntax errors of the language (<see cref="SyntaxErrors"/>), as the parameter reader records them.</summary>
        private SyntaxErrorList m_SintaxExceptions { get { return new SyntaxErrorList(this); } }

        private sealed class SyntaxErrorList
        {
            private readonly ISOLanguageBase language;

            internal SyntaxErrorList(ISOLanguageBase _Language) { this.language = _Language; }

            internal IList<SyntaxException> Exceptions { get { return this.language.SyntaxErrors; } }
        }

        /// <summary>The test of the Inv word against the "no value" marker.</summary>
        private static class MathEx
        {
            /// <summary>The "no value" marker of a real value.</summary>
            internal const double nan = double.NaN;

            /// <summary>Whether the value is the given number (NaN equals NaN).</summary>
            internal static bool Equals(DecodedValue<double> _Value, double _Number)
            {
                double l_Value = _Value != null && _Value.HasValue ? _Value.Parameter.Value : double.NaN;
                return l_Value.Equals(_Number);
            }
        }

        /// <summary>The chamfer of a linear move the block did not give.</summary>
        private static class DefaultValues
        {
            internal static bool IsSet(FunctionParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }

            internal static FunctionParameter<double> GetDefault(string _Name) { return new FunctionParameter<double>(_Name); }
        }

        /// <summary>The feed and mode words of a linear move; the program context is not needed to read them.</summary>
        private void DecodeLinearMoveFunctionParameter(LinearMoveFunction _Function, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element, ProgramContext _Context)
        {
            this.DecodeLinearMoveFunctionParameter(_Function, _Element);
        }

        /// <summary>The chamfer word of a linear move (<see cref="DecodeChamferValue"/>); only a normal linear move has one.</summary>
        private void DecodeLinearMoveFunctionChamfer(LinearMoveFunction _Function, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element)
        {
            NormalLinearMove l_Move = _Function as NormalLinearMove;
            if (l_Move != null)
            {
                this.DecodeChamferValue(l_Move, _Element);
            }
        }
    }

    /// <summary>Names the base decoders use on functions and elements.</summary>
    internal static class BaseLanguageFunctionNames
    {
        extension(IInterpretableFunction _Function)
        {
            /// <summary>The block the function comes from (<see cref="IFunction.Block"/>).</summary>
            internal Block CodeLine { get { return _Function.Block; } }
        }

        extension(SetMaximalSpindleSpeed _Function)
        {
            /// <summary>The maximal spindle speed (<see cref="SetMaximalSpindleSpeed.MaximalSpeed"/>).</summary>
            internal FunctionParameter<double> SpindleSpeed { get { return _Function.MaximalSpeed; } set { _Function.MaximalSpeed = value; } }
        }

        extension(NormalLinearMove _Function)
        {
            /// <summary>The feed of the move (<see cref="Functions.Moves.MoveFunction.Feed"/>).</summary>
            internal FunctionParameter<double> FeedRate { get { return _Function.Feed; } set { _Function.Feed = value; } }
        }

        extension(SyntaxAnalyserCodeElement _Element)
        {
            /// <summary>The value of the element as written.</summary>
            internal object ProgrammedValue { get { return _Element.CodeElement.Value.Value; } }

            /// <summary>The element a function was read from.</summary>
            internal CodeElement PositionInformation { get { return _Element.CodeElement; } }
        }

        extension(FunctionParameter<double> _Parameter)
        {
            /// <summary>Whether the parameter holds a value other than 0.</summary>
            internal bool ToBoolean() { return _Parameter != null && _Parameter.HasValue && _Parameter.Value != 0; }
        }
    }
}
