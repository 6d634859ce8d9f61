using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.MacroB.Conditional;
using Obnotec.TISIS.ISOAnalyzer.Functions.MacroB.Jumps;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference;
using Obnotec.TISIS.ISOAnalyzer.Functions.Variables;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Names the base languages (ISOLanguageBase, ISOFanucTypeA/C, TMCISOLanguageBase, PtoLanguageBase and the TMC channel
    /// languages) give to members of the token model and of the function classes that those types declare under another
    /// name; each joins the name to the declared member or to the plain operation it stands for.
    /// </summary>
    internal static class BaseLanguageNames
    {
        extension(Token _Token)
        {
            /// <summary>Text of the token (<see cref="Token.Value"/>).</summary>
            internal string Text { get { return _Token.Value; } }

            /// <summary>Whether the text of the token starts with the given text.</summary>
            internal bool StartsWith(string _Start) { return _Token.Value != null && _Token.Value.StartsWith(_Start, StringComparison.Ordinal); }
        }

        extension(CodeElement _Element)
        {
            /// <summary>The element as it is written in the program (address and value), used in the messages.</summary>
            internal string Task { get { return _Element.ToString(); } }
        }

        extension(List<string> _List)
        {
            /// <summary>Whether the list holds the text of the token.</summary>
            internal bool Contains(Token _Token) { return _List.Contains(_Token.Value); }
        }

        extension<TValue>(IDictionary<string, TValue> _Table)
        {
            /// <summary>Whether the table holds an entry under the text of the token.</summary>
            internal bool ContainsKey(Token _Token) { return _Table.ContainsKey(_Token.Value); }
        }

        extension(IInterpretableFunction _Function)
        {
            /// <summary>The block the function comes from (<see cref="IFunction.Block"/>).</summary>
            internal Block Parent { get { return _Function.Block; } set { _Function.Block = value; } }

            /// <summary>A new function of the same kind for the code element (<see cref="IInterpretableFunction.CreateInstance"/>).</summary>
            internal IInterpretableFunction ShallowCopy(CodeElement _CodeElement) { return _Function.CreateInstance(_CodeElement); }
        }

        extension(FunctionAttribute _Attribute)
        {
            /// <summary>The function's name as the ISO assistant shows it (<see cref="FunctionAttribute.Name"/>).</summary>
            internal string FunctionSyntax { get { return _Attribute.Name; } }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary>Whether the block gave the parameter a value (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool Set { get { return _Parameter.HasValue; } }
        }

        extension(ExpressionInterpreter.Exceptions.SyntaxError _Error)
        {
        }

        extension(JumpFunction _Function)
        {
            /// <summary>Kind of jump (<see cref="JumpFunction.TypeJumpFunction"/>).</summary>
            internal EnumTypeJumpFunction JumpType { get { return _Function.TypeJumpFunction; } set { _Function.TypeJumpFunction = value; } }

            /// <summary>Label the jump goes to (<see cref="JumpFunction.LabelNumber"/>).</summary>
            internal string Destination { get { return _Function.LabelNumber; } set { _Function.LabelNumber = value; } }
        }

        extension(EnumTypeJumpFunction)
        {
            /// <summary>No kind found (<see cref="EnumTypeJumpFunction.Unknown"/>).</summary>
            internal static EnumTypeJumpFunction None { get { return EnumTypeJumpFunction.Unknown; } }

            /// <summary>End of a loop, which jumps back to its start (<see cref="EnumTypeJumpFunction.Nx"/>).</summary>
            internal static EnumTypeJumpFunction Loop { get { return EnumTypeJumpFunction.Nx; } }

            /// <summary>A call jump: the jump functions declare no kind for it.</summary>
            internal static EnumTypeJumpFunction Call { get { throw new NotSupportedException("EnumTypeJumpFunction.Call: target not determined"); } }

            /// <summary>A return jump: the jump functions declare no kind for it.</summary>
            internal static EnumTypeJumpFunction Return { get { throw new NotSupportedException("EnumTypeJumpFunction.Return: target not determined"); } }
        }

    }

    /// <summary>Kinds of condition under the names the base language uses (<see cref="EnumConditionType"/>).</summary>
    internal static class BaseLanguageConditionNames
    {
        extension(EnumConditionType)
        {
            /// <summary>No kind found (<see cref="EnumConditionType.Unknown"/>).</summary>
            internal static EnumConditionType None { get { return EnumConditionType.Unknown; } }

            /// <summary>IF ... THEN on one block (<see cref="EnumConditionType.ConditionThenOnly"/>).</summary>
            internal static EnumConditionType Simple { get { return EnumConditionType.ConditionThenOnly; } }

            /// <summary>IF ... THEN ... ENDIF over several blocks (<see cref="EnumConditionType.ConditionThenEndIf"/>).</summary>
            internal static EnumConditionType Compound { get { return EnumConditionType.ConditionThenEndIf; } }

            /// <summary>IF ... GOTO (<see cref="EnumConditionType.ConditionGoto"/>).</summary>
            internal static EnumConditionType Jump { get { return EnumConditionType.ConditionGoto; } }

            /// <summary>IF ... THEN with an assignment (<see cref="EnumConditionType.ConditionThenOnly"/>).</summary>
            internal static EnumConditionType Assignment { get { return EnumConditionType.ConditionThenOnly; } }
        }

        extension(MoveAxesToReferenceFunction _Function)
        {
            /// <summary>The move of the same block the reference move is made with (<see cref="MoveAxesToReferenceFunction.ModalFunction"/>).</summary>
            internal void EstablishLastInterpolableFunction(IInterpretableFunction _Move) { _Function.ModalFunction = _Move; }
        }

        extension(MoveAxesToSecondReferenceFunction _Function)
        {
            /// <summary>The move of the same block the reference move is made with (<see cref="MoveAxesToSecondReferenceFunction.ModalFunction"/>).</summary>
            internal void EstablishLastInterpolableFunction(IInterpretableFunction _Move) { _Function.ModalFunction = _Move; }
        }

        extension(VariableSetting _Function)
        {
            /// <summary>The variable set (<see cref="VariableSetting.ParameterName"/>).</summary>
            internal VariableParameter<int> Variable { get { return _Function.ParameterName; } set { _Function.ParameterName = value; } }

            /// <summary>The value given to the variable (<see cref="VariableSetting.ParamaterValue"/>).</summary>
            internal FunctionParameter<double> Value { get { return _Function.ParamaterValue; } set { _Function.ParamaterValue = value; } }
        }

        extension(ModalFunction _Function)
        {
            /// <summary>The coordinates of the block (<see cref="ModalFunction.ParameterValues"/>).</summary>
            internal IDictionary<string, FunctionParameter<double>> Parameters { get { return _Function.ParameterValues; } }
        }
    }
}
