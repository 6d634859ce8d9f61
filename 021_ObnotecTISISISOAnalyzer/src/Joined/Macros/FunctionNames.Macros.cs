using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    /// <summary>
    /// Names under which the macros of Functions/Macros fill the functions they build and test their own
    /// parameters; each is joined to the declared member.
    /// </summary>
    internal static class MacroFunctionNames
    {
        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.NormalLinearMove _Move)
        {
            /// <summary>Feed rate of the move (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.NormalLinearMove.Feed"/>).</summary>
            internal FunctionParameter<double> FeedRate
            {
                get { return _Move.Feed; }
                set { _Move.Feed = value; }
            }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary>True when the parameter was not given in the block.</summary>
            internal bool IsParameterOmitted(SimpleFunction _Function)
            {
                return !_Parameter.HasValue;
            }

            /// <summary>True when the parameter was given in the block (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool IsAssigned()
            {
                return _Parameter.HasValue;
            }
        }

        extension(SetSpindleRotationSpeed _Function)
        {
            /// <summary>Number of the spindle the speed is for (<see cref="SetSpindleRotationSpeed.MSpindleNumber"/>).</summary>
            internal int SpindleNumber
            {
                get { return _Function.MSpindleNumber; }
                set { _Function.MSpindleNumber = value; }
            }
        }

        extension(ToolSetFunctionBase _Function)
        {
            /// <summary>Corrector of the tool (<see cref="ToolSetFunctionBase.GeometryNumber"/>).</summary>
            internal FunctionParameter<int> CorrectorNumber
            {
                get { return _Function.GeometryNumber; }
                set { _Function.GeometryNumber = value; }
            }
        }

        extension(ThreeMCodeFunctionBase _Function)
        {
            /// <summary>The M code the function sends (<see cref="ThreeMCodeFunctionBase.FirstCode"/>).</summary>
            internal int MCode
            {
                get { return _Function.FirstCode; }
                set { _Function.FirstCode = value; }
            }
        }
    }

    public partial class DoubleApproachPositionCycle
    {
        /// <summary>Snapshot of the interpretation state (<see cref="Interpreter.Data.InterpretationDataGeneral.GenerateSnapshotState"/>).</summary>
        private static Interpreter.Data.InterpretationDataGeneral Info_Interpreter(Interpreter.Data.InterpretationDataGeneral _InterpretationData)
        {
            return _InterpretationData.GenerateSnapshotState();
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>
    /// Values of the rotation direction the macros read from the last two digits of an M code (M3, M4).
    /// </summary>
    public enum EnumSpindleRotationSpeed
    {
        ClockWise = 3,
        CounterClockWise = 4
    }

    public partial class SetSpindleRotationSpeedClockwiseMachineAsia
    {
        /// <summary>Corrector the double-approach macro gives this spindle command.</summary>
        public FunctionParameter<int> GeometryNumber { get; set; }
    }

    public partial class SetSpindleRotationSpeedCounterClockWiseMachineAsia
    {
        /// <summary>Corrector the double-approach macro gives this spindle command.</summary>
        public FunctionParameter<int> GeometryNumber { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    using System;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

    /// <summary>
    /// Names the position cutting macro (Functions/Macros/PositionCutting.cs) calls on the
    /// interpretation data, its result and the tool call; each forwards to the declared member its
    /// name points to, or throws NotSupportedException where the target is not determined.
    /// </summary>
    internal static class PositionCuttingNames
    {
        extension(InterpreterResult _Result)
        {
            /// <summary>Binds the result to the function it is of (<see cref="InterpreterResult.SetFunctionInstance"/>).</summary>
            internal void IsRelatedToFunction(SimpleFunction _Function)
            {
                _Result.SetFunctionInstance(_Function);
            }

            internal void SetInitialStatus(object _Status)
            {
                throw new NotSupportedException("The target of InterpreterResult.SetInitialStatus is not determined.");
            }

            internal void SetFinalStatus(object _Status)
            {
                throw new NotSupportedException("The target of InterpreterResult.SetFinalStatus is not determined.");
            }
        }

        extension(InterpretationDataGeneral _Data)
        {
            internal object GetStatus()
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.GetStatus is not determined.");
            }

            internal double GetMachineParameter(int _Number, double _Default, bool _Option1, bool _Option2)
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.GetMachineParameter is not determined.");
            }

            internal object CurrentWorkpiece()
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.CurrentWorkpiece is not determined.");
            }

            internal object HasWorkpiece(object _Workpiece, EnumAxisDirection _Direction)
            {
                throw new NotSupportedException("The target of InterpretationDataGeneral.HasWorkpiece is not determined.");
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC.ToolSetFunction _Tool)
        {
            internal FunctionParameter<int> Dwell
            {
                get { throw new NotSupportedException("The target of ToolSetFunction.Dwell is not determined."); }
                set { throw new NotSupportedException("The target of ToolSetFunction.Dwell is not determined."); }
            }

            internal FunctionParameter<int> FeedMode
            {
                get { throw new NotSupportedException("The target of ToolSetFunction.FeedMode is not determined."); }
                set { throw new NotSupportedException("The target of ToolSetFunction.FeedMode is not determined."); }
            }
        }
    }
}
