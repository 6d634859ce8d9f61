using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

// Names the SwissNano turbo macros (src/Functions/TurboMacros/SwissNano/) call that the project
// does not declare, written against another interpreter's vocabulary (TOR tables, raw parameters,
// expression factories). Where a name plainly is a state or member the project holds, it forwards
// to it; otherwise it throws NotSupportedException saying its target is not determined.
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.SwissNano
{
    /// <summary>Tables of values the SwissNano cutting reads from the interpretation data (PreparingCuttingChannel2.cs).</summary>
    internal static class TOR
    {
        internal enum _SYNTHCUTCHANNEL
        {
            G145VALAC,
            G145VALAH,
            G145VALAJ,
            G145VALAK,
            G145VALAV,
            G145VALH,
            G145VALR,
            G145VALV,
            G910DIAME
        }

        internal enum _CHANBAR
        {
            G910MATER,
            G910TIPMA
        }
    }

    /// <summary>Categories of the channel's axes (PreparingCuttingChannel2.cs).</summary>
    internal static class TOK
    {
        internal enum _AXISCATEGORY
        {
            ASPRINC,
            ASXZ
        }
    }

    internal enum SpecificPosition
    {
        ABSOLUTE
    }

    /// <summary>Builds the result of the function (PreparingCuttingChannel2.cs).</summary>
    internal static class PluginTemplateFunction3
    {
        /// <summary>New, empty result.</summary>
        internal static InterpreterResult CreateResult()
        {
            return new InterpreterResult();
        }
    }

    /// <summary>Move of one axis among the blocks of a result (PreparingCuttingChannel2.cs).</summary>
    internal sealed class MoveAxisAction
    {
        internal AxisRegister Axis { get; set; }
    }

    internal sealed class SwissNanoProgrammedAxis
    {
        internal object AbsolutePositions { get; set; }
    }

    internal sealed class SwissNanoExpressionFactory
    {
        internal object CreateSingleConstant(string _Text)
        {
            throw new NotSupportedException("The target of ExpressionFactory.CreateSingleConstant is not determined.");
        }
    }

    /// <summary>Assistant of the interpretation: machine, general identifier and macro parameters (BarFeedAndCuttingChannel2.cs).</summary>
    internal sealed class SwissNanoAssistant
    {
        internal SwissNanoAssistant InterpretationDataMachine
        {
            get { return this; }
        }

        internal object GeneralID
        {
            get { throw new NotSupportedException("The target of InterpretationDataAssistant.GeneralID is not determined."); }
        }

        internal object MacroParameters
        {
            get { throw new NotSupportedException("The target of InterpretationDataAssistant.MacroParameters is not determined."); }
        }

        internal InterpretationDataChannel GetInterpretationDataChannel(object _ID)
        {
            throw new NotSupportedException("The target of InterpretationDataAssistant.InterpretationDataMachine.GetInterpretationDataChannel is not determined.");
        }
    }

    /// <summary>
    /// A named value given to a function (BarFeedAndCuttingChannel2.cs creates it by this name;
    /// declared here, it is found before the abstract Data.Functions.FunctionParameter).
    /// </summary>
    internal sealed class FunctionParameter : FunctionParameter<double>
    {
        internal FunctionParameter(string _Name, double _Value, CodeElement _CodeElement)
            : base(_Name, _Value, _CodeElement)
        {
        }
    }

    /// <summary>Factory of <see cref="OriginShiftingG57"/> under the name the SwissNano macros use.</summary>
    internal static class OriginShiftingG57Factory
    {
        extension(OriginShiftingG57)
        {
            /// <summary>New <see cref="OriginShiftingG57"/>.</summary>
            internal static OriginShiftingG57 Create()
            {
                return new OriginShiftingG57();
            }
        }
    }

    /// <summary>Factory of <see cref="ToolSetFunction"/> under the name the SwissNano macros use.</summary>
    internal static class ToolSetFunctionFactory
    {
        extension(ToolSetFunction)
        {
            /// <summary>New <see cref="ToolSetFunction"/>.</summary>
            internal static ToolSetFunction Create()
            {
                return new ToolSetFunction();
            }
        }
    }

    /// <summary>Factory of <see cref="SetSpindleRotationSpeedClockWise"/> under the name the SwissNano macros use.</summary>
    internal static class SetSpindleRotationSpeedClockWiseFactory
    {
        extension(SetSpindleRotationSpeedClockWise)
        {
            /// <summary>New <see cref="SetSpindleRotationSpeedClockWise"/>.</summary>
            internal static SetSpindleRotationSpeedClockWise Create()
            {
                return new SetSpindleRotationSpeedClockWise();
            }
        }
    }

    /// <summary>Factory of <see cref="NormalLinearMove"/> under the name the SwissNano macros use.</summary>
    internal static class NormalLinearMoveFactory
    {
        extension(NormalLinearMove)
        {
            /// <summary>New <see cref="NormalLinearMove"/>.</summary>
            internal static NormalLinearMove Create()
            {
                return new NormalLinearMove();
            }
        }
    }

    /// <summary>Factory of <see cref="CCWCircularMoveFunction"/> under the name the SwissNano macros use.</summary>
    internal static class CCWCircularMoveFunctionFactory
    {
        extension(CCWCircularMoveFunction)
        {
            /// <summary>New <see cref="CCWCircularMoveFunction"/>.</summary>
            internal static CCWCircularMoveFunction Create()
            {
                return new CCWCircularMoveFunction();
            }
        }
    }

    /// <summary>Factory of <see cref="RapidMoveFunction"/> under the name the SwissNano macros use.</summary>
    internal static class RapidMoveFunctionFactory
    {
        extension(RapidMoveFunction)
        {
            /// <summary>New <see cref="RapidMoveFunction"/>.</summary>
            internal static RapidMoveFunction Create()
            {
                return new RapidMoveFunction();
            }
        }
    }

    internal static class SwissNanoNames
    {
        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>Interpretation data of the channel of that number (<see cref="InterpretationDataGeneral.InterpretionDataChannels"/>).</summary>
            internal InterpretationDataChannel GetChannelInterpretationData(int _Channel)
            {
                return _Data.InterpretionDataChannels[_Channel];
            }

            internal IEnumerable<ActionBlock> GetPrgToMachAxisMappings(int _Channel)
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.GetPrgToMachAxisMappings is not determined.");
            }

            internal object GetRemainingTokensSequence()
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.GetRemainingTokensSequence is not determined.");
            }

            internal double GetParameterValueWithoutIncludingDefinitionRange(string _Name)
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.GetParameterValueWithoutIncludingDefinitionRange is not determined.");
            }

            internal SwissNanoAssistant InterpretationDataAssistant
            {
                get { return new SwissNanoAssistant(); }
            }
        }

        extension(InterpretationDataChannel _Channel)
        {
            internal IDictionary<Axis, AxisRegister> AssociatedAxes
            {
                get { throw new NotSupportedException("The target of InterpretationDataChannel.AssociatedAxes is not determined."); }
            }

            internal bool ReferenceType
            {
                get { throw new NotSupportedException("The target of InterpretationDataChannel.ReferenceType is not determined."); }
                set { throw new NotSupportedException("The target of InterpretationDataChannel.ReferenceType is not determined."); }
            }

            /// <summary>Feed mode of the channel (<see cref="InterpretationDataChannel.FeedMode"/>).</summary>
            internal EnumFeedMode Mode
            {
                get { return _Channel.FeedMode; }
                set { _Channel.FeedMode = value; }
            }

            internal bool AbsolutePositioning
            {
                get { throw new NotSupportedException("The target of InterpretationDataChannel.AbsolutePositioning is not determined."); }
                set { throw new NotSupportedException("The target of InterpretationDataChannel.AbsolutePositioning is not determined."); }
            }
        }

        extension(InterpreterResult _Result)
        {
            /// <summary>Function the result is of (<see cref="InterpreterResult.Function"/>).</summary>
            internal IFunction GenFunction
            {
                get { return _Result.Function; }
                set { _Result.Function = value; }
            }

            /// <summary>Binds the result to the function it is of (<see cref="InterpreterResult.SetFunctionInstance"/>).</summary>
            internal void SetParent(SimpleFunction _Function)
            {
                _Result.SetFunctionInstance(_Function);
            }

            internal IDictionary<AxisRegister, SwissNanoProgrammedAxis> ProgrammedAxes
            {
                get { throw new NotSupportedException("The target of InterpreterResult.ProgrammedAxes is not determined."); }
            }

            internal bool BlockCompleted
            {
                get { throw new NotSupportedException("The target of InterpreterResult.BlockCompleted is not determined."); }
                set { throw new NotSupportedException("The target of InterpreterResult.BlockCompleted is not determined."); }
            }

            internal void AddMacroParameterDependency(object _Parameters)
            {
                throw new NotSupportedException("The target of InterpreterResult.AddMacroParameterDependency is not determined.");
            }

            internal void SetMacroParameters(object _Parameters)
            {
                throw new NotSupportedException("The target of InterpreterResult.SetMacroParameters is not determined.");
            }
        }

        extension(IList<ActionBlock> _Blocks)
        {
            /// <summary>Adds each block the list does not hold yet.</summary>
            internal void UnionWith(IEnumerable<ActionBlock> _Added)
            {
                foreach (ActionBlock block in _Added)
                {
                    if (!_Blocks.Contains(block))
                    {
                        _Blocks.Add(block);
                    }
                }
            }
        }

        extension(AxisRegister _Register)
        {
            internal TOK._AXISCATEGORY AxisCategory
            {
                get { throw new NotSupportedException("The target of AxisRegister.AxisCategory is not determined."); }
            }

            internal double GetTransformedValue(SpecificPosition _Position)
            {
                throw new NotSupportedException("The target of AxisRegister.GetTransformedValue is not determined.");
            }
        }

        extension(SimpleFunction _Function)
        {
            /// <summary>Runs the function in the block of the function that composes it (<see cref="SimpleFunction.AddBlockInfo"/>).</summary>
            internal void BindTo(SimpleFunction _Caller)
            {
                _Function.AddBlockInfo(_Caller);
            }

            /// <summary>Runs the function in the block of the function that composes it (<see cref="SimpleFunction.AddBlockInfo"/>).</summary>
            internal void SetParent(SimpleFunction _Caller)
            {
                _Function.AddBlockInfo(_Caller);
            }

            /// <summary>Fills the function's parameters from its code element (<see cref="SimpleFunction.Initialize(CodeElement)"/>).</summary>
            internal void SetParent(CodeElement _CodeElement)
            {
                _Function.Initialize(_CodeElement);
            }

            /// <summary>Fills the function's parameters from its code element (<see cref="SimpleFunction.Initialize(CodeElement)"/>).</summary>
            internal void DefinePosition(CodeElement _CodeElement)
            {
                _Function.Initialize(_CodeElement);
            }

            /// <summary>Interprets the function (<see cref="SimpleFunction.Interprete"/>).</summary>
            internal IEnumerable<InterpreterResult> Execute(InterpretationDataGeneral _InterpretationData)
            {
                return _Function.Interprete(_InterpretationData);
            }

            internal SwissNanoExpressionFactory ExpressionFactory
            {
                get { throw new NotSupportedException("The target of ExpressionFactory is not determined."); }
            }

            internal void CreateRawParameter(object _Name)
            {
                throw new NotSupportedException("The target of CreateRawParameter is not determined.");
            }

            internal void CreateRawParameter(object _Name, object _Value, object _CodeElement)
            {
                throw new NotSupportedException("The target of CreateRawParameter is not determined.");
            }

            internal IList<string> MissingAxis
            {
                get { throw new NotSupportedException("The target of MissingAxis is not determined."); }
            }
        }

        extension(CodeElement)
        {
            internal static string CIRCLE_RADIUS
            {
                get { throw new NotSupportedException("The target of CodeElement.CIRCLE_RADIUS is not determined."); }
            }

            internal static string CENTRAL_POINTO
            {
                get { throw new NotSupportedException("The target of CodeElement.CENTRAL_POINTO is not determined."); }
            }
        }

        extension(EnumFeedMode)
        {
            /// <summary>Feed per minute (<see cref="EnumFeedMode.LengthByTime"/>).</summary>
            internal static EnumFeedMode Minute
            {
                get { return EnumFeedMode.LengthByTime; }
            }
        }

        extension(ToolSetFunction _Tool)
        {
            internal void SetToolNumber(FunctionParameter _Value)
            {
                throw new NotSupportedException("The target of ToolSetFunction.SetToolNumber is not determined.");
            }

            internal void SetToolOffset(FunctionParameter _Value)
            {
                throw new NotSupportedException("The target of ToolSetFunction.SetToolOffset is not determined.");
            }
        }

        extension(SetSpindleRotationSpeed _Function)
        {
            /// <summary>Sets the number of the spindle (<see cref="SetSpindleRotationSpeed.MSpindleNumber"/>).</summary>
            internal void SetSpindleNumber(int _Spindle)
            {
                _Function.MSpindleNumber = _Spindle;
            }

            /// <summary>Sets the commanded speed (<see cref="SetSpindleRotationSpeed.Speed"/>).</summary>
            internal void SetSpeed(FunctionParameter _Speed)
            {
                _Function.Speed = _Speed;
            }

            internal void SetCode(string _Code)
            {
                throw new NotSupportedException("The target of SetSpindleRotationSpeed.SetCode is not determined.");
            }
        }

        extension(MoveFunctionBase _Move)
        {
            internal void SetXValue(FunctionParameter _Value)
            {
                throw new NotSupportedException("The target of SetXValue is not determined.");
            }

            internal void SetZValue(FunctionParameter _Value)
            {
                throw new NotSupportedException("The target of SetZValue is not determined.");
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros.SwissNano;

    public partial class InterpretationDataGeneral
    {
        internal double this[TOR._SYNTHCUTCHANNEL _Value]
        {
            get { throw new NotSupportedException("The target of InterpretationDataGeneral[TOR._SYNTHCUTCHANNEL] is not determined."); }
        }

        internal double this[TOR._CHANBAR _Value]
        {
            get { throw new NotSupportedException("The target of InterpretationDataGeneral[TOR._CHANBAR] is not determined."); }
        }
    }
}
