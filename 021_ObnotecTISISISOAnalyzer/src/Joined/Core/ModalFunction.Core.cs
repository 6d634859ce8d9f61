using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

// Members the modal function (Functions/ModalFunction.cs) calls on the functions it repeats: the letter parameters of the
// cycles, the parameters of the moves, and the state it reads on the channel and the data model.
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    public abstract partial class DiameterDrillingCycle
    {
        /// <summary>Parameter A of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<int> A { get; set; }

        /// <summary>Sets parameter <see cref="A"/>.</summary>
        public void SetA(FunctionParameter<int> _Parameter) { this.A = _Parameter; }

        /// <summary>Parameter B of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<int> B { get; set; }

        /// <summary>Sets parameter <see cref="B"/>.</summary>
        public void SetB(FunctionParameter<int> _Parameter) { this.B = _Parameter; }

        /// <summary>Parameter C of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> C { get; set; }

        /// <summary>Sets parameter <see cref="C"/>.</summary>
        public void SetC(FunctionParameter<double> _Parameter) { this.C = _Parameter; }

        /// <summary>Parameter D of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<int> D { get; set; }

        /// <summary>Sets parameter <see cref="D"/>.</summary>
        public void SetD(FunctionParameter<int> _Parameter) { this.D = _Parameter; }

        /// <summary>Parameter E of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> E { get; set; }

        /// <summary>Sets parameter <see cref="E"/>.</summary>
        public void SetE(FunctionParameter<double> _Parameter) { this.E = _Parameter; }

        /// <summary>Parameter K of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> K { get; set; }

        /// <summary>Sets parameter <see cref="K"/>.</summary>
        public void SetK(FunctionParameter<double> _Parameter) { this.K = _Parameter; }

        /// <summary>Parameter L of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> L { get; set; }

        /// <summary>Sets parameter <see cref="L"/>.</summary>
        public void SetL(FunctionParameter<double> _Parameter) { this.L = _Parameter; }

        /// <summary>Parameter M of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> M { get; set; }

        /// <summary>Sets parameter <see cref="M"/>.</summary>
        public void SetM(FunctionParameter<double> _Parameter) { this.M = _Parameter; }

        /// <summary>Parameter X of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> X { get; set; }

        /// <summary>Sets parameter <see cref="X"/>.</summary>
        public void SetX(FunctionParameter<double> _Parameter) { this.X = _Parameter; }

        /// <summary>Parameter Y of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> Y { get; set; }

        /// <summary>Sets parameter <see cref="Y"/>.</summary>
        public void SetY(FunctionParameter<double> _Parameter) { this.Y = _Parameter; }

        /// <summary>Parameter Z of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> Z { get; set; }

        /// <summary>Sets parameter <see cref="Z"/>.</summary>
        public void SetZ(FunctionParameter<double> _Parameter) { this.Z = _Parameter; }
    }

    public abstract partial class FrontDrillingCycle
    {
        /// <summary>Parameter A of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<int> A { get; set; }

        /// <summary>Sets parameter <see cref="A"/>.</summary>
        public void SetA(FunctionParameter<int> _Parameter) { this.A = _Parameter; }

        /// <summary>Parameter B of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<int> B { get; set; }

        /// <summary>Sets parameter <see cref="B"/>.</summary>
        public void SetB(FunctionParameter<int> _Parameter) { this.B = _Parameter; }

        /// <summary>Parameter C of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> C { get; set; }

        /// <summary>Sets parameter <see cref="C"/>.</summary>
        public void SetC(FunctionParameter<double> _Parameter) { this.C = _Parameter; }

        /// <summary>Parameter D of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<int> D { get; set; }

        /// <summary>Sets parameter <see cref="D"/>.</summary>
        public void SetD(FunctionParameter<int> _Parameter) { this.D = _Parameter; }

        /// <summary>Parameter E of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> E { get; set; }

        /// <summary>Sets parameter <see cref="E"/>.</summary>
        public void SetE(FunctionParameter<double> _Parameter) { this.E = _Parameter; }

        /// <summary>Parameter K of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> K { get; set; }

        /// <summary>Sets parameter <see cref="K"/>.</summary>
        public void SetK(FunctionParameter<double> _Parameter) { this.K = _Parameter; }

        /// <summary>Parameter L of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> L { get; set; }

        /// <summary>Sets parameter <see cref="L"/>.</summary>
        public void SetL(FunctionParameter<double> _Parameter) { this.L = _Parameter; }

        /// <summary>Parameter M of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> M { get; set; }

        /// <summary>Sets parameter <see cref="M"/>.</summary>
        public void SetM(FunctionParameter<double> _Parameter) { this.M = _Parameter; }

        /// <summary>Parameter X of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> X { get; set; }

        /// <summary>Sets parameter <see cref="X"/>.</summary>
        public void SetX(FunctionParameter<double> _Parameter) { this.X = _Parameter; }

        /// <summary>Parameter Y of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> Y { get; set; }

        /// <summary>Sets parameter <see cref="Y"/>.</summary>
        public void SetY(FunctionParameter<double> _Parameter) { this.Y = _Parameter; }

        /// <summary>Parameter Z of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> Z { get; set; }

        /// <summary>Sets parameter <see cref="Z"/>.</summary>
        public void SetZ(FunctionParameter<double> _Parameter) { this.Z = _Parameter; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    public partial class FrontTappingCycle
    {
        /// <summary>Parameter A of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<int> A { get; set; }

        /// <summary>Sets parameter <see cref="A"/>.</summary>
        public void SetA(FunctionParameter<int> _Parameter) { this.A = _Parameter; }

        /// <summary>Parameter B of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<int> B { get; set; }

        /// <summary>Sets parameter <see cref="B"/>.</summary>
        public void SetB(FunctionParameter<int> _Parameter) { this.B = _Parameter; }

        /// <summary>Parameter C of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> C { get; set; }

        /// <summary>Sets parameter <see cref="C"/>.</summary>
        public void SetC(FunctionParameter<double> _Parameter) { this.C = _Parameter; }

        /// <summary>Parameter D of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<int> D { get; set; }

        /// <summary>Sets parameter <see cref="D"/>.</summary>
        public void SetD(FunctionParameter<int> _Parameter) { this.D = _Parameter; }

        /// <summary>Parameter E of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> E { get; set; }

        /// <summary>Sets parameter <see cref="E"/>.</summary>
        public void SetE(FunctionParameter<double> _Parameter) { this.E = _Parameter; }

        /// <summary>Parameter K of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> K { get; set; }

        /// <summary>Sets parameter <see cref="K"/>.</summary>
        public void SetK(FunctionParameter<double> _Parameter) { this.K = _Parameter; }

        /// <summary>Parameter L of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> L { get; set; }

        /// <summary>Sets parameter <see cref="L"/>.</summary>
        public void SetL(FunctionParameter<double> _Parameter) { this.L = _Parameter; }

        /// <summary>Parameter M of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> M { get; set; }

        /// <summary>Sets parameter <see cref="M"/>.</summary>
        public void SetM(FunctionParameter<double> _Parameter) { this.M = _Parameter; }

        /// <summary>Parameter X of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> X { get; set; }

        /// <summary>Sets parameter <see cref="X"/>.</summary>
        public void SetX(FunctionParameter<double> _Parameter) { this.X = _Parameter; }

        /// <summary>Parameter Y of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> Y { get; set; }

        /// <summary>Sets parameter <see cref="Y"/>.</summary>
        public void SetY(FunctionParameter<double> _Parameter) { this.Y = _Parameter; }

        /// <summary>Parameter Z of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> Z { get; set; }

        /// <summary>Sets parameter <see cref="Z"/>.</summary>
        public void SetZ(FunctionParameter<double> _Parameter) { this.Z = _Parameter; }
    }

    public partial class SideTappingCycle
    {
        /// <summary>Parameter A of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<int> A { get; set; }

        /// <summary>Sets parameter <see cref="A"/>.</summary>
        public void SetA(FunctionParameter<int> _Parameter) { this.A = _Parameter; }

        /// <summary>Parameter B of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<int> B { get; set; }

        /// <summary>Sets parameter <see cref="B"/>.</summary>
        public void SetB(FunctionParameter<int> _Parameter) { this.B = _Parameter; }

        /// <summary>Parameter C of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> C { get; set; }

        /// <summary>Sets parameter <see cref="C"/>.</summary>
        public void SetC(FunctionParameter<double> _Parameter) { this.C = _Parameter; }

        /// <summary>Parameter D of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<int> D { get; set; }

        /// <summary>Sets parameter <see cref="D"/>.</summary>
        public void SetD(FunctionParameter<int> _Parameter) { this.D = _Parameter; }

        /// <summary>Parameter E of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> E { get; set; }

        /// <summary>Sets parameter <see cref="E"/>.</summary>
        public void SetE(FunctionParameter<double> _Parameter) { this.E = _Parameter; }

        /// <summary>Parameter K of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> K { get; set; }

        /// <summary>Sets parameter <see cref="K"/>.</summary>
        public void SetK(FunctionParameter<double> _Parameter) { this.K = _Parameter; }

        /// <summary>Parameter L of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> L { get; set; }

        /// <summary>Sets parameter <see cref="L"/>.</summary>
        public void SetL(FunctionParameter<double> _Parameter) { this.L = _Parameter; }

        /// <summary>Parameter M of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> M { get; set; }

        /// <summary>Sets parameter <see cref="M"/>.</summary>
        public void SetM(FunctionParameter<double> _Parameter) { this.M = _Parameter; }

        /// <summary>Parameter X of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> X { get; set; }

        /// <summary>Sets parameter <see cref="X"/>.</summary>
        public void SetX(FunctionParameter<double> _Parameter) { this.X = _Parameter; }

        /// <summary>Parameter Y of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> Y { get; set; }

        /// <summary>Sets parameter <see cref="Y"/>.</summary>
        public void SetY(FunctionParameter<double> _Parameter) { this.Y = _Parameter; }

        /// <summary>Parameter Z of the cycle as the modal function (ModalFunction.cs) carries it over.</summary>
        public FunctionParameter<double> Z { get; set; }

        /// <summary>Sets parameter <see cref="Z"/>.</summary>
        public void SetZ(FunctionParameter<double> _Parameter) { this.Z = _Parameter; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
    public abstract partial class CircularMoveFunction
    {
        /// <summary>Sets the centre offset along the first axis (<see cref="XCenterCircleCoordinate"/>).</summary>
        public void SetI(FunctionParameter<double> _Parameter) { this.XCenterCircleCoordinate = _Parameter; }

        /// <summary>Sets the centre offset along the second axis (<see cref="YCenterCircleCoordinate"/>).</summary>
        public void SetJ(FunctionParameter<double> _Parameter) { this.YCenterCircleCoordinate = _Parameter; }

        /// <summary>Sets the centre offset along the third axis (<see cref="ZCenterCircleCoordinate"/>).</summary>
        public void SetK(FunctionParameter<double> _Parameter) { this.ZCenterCircleCoordinate = _Parameter; }

        /// <summary>Sets the radius (<see cref="Radius"/>).</summary>
        public void SetRadius(FunctionParameter<double> _Parameter) { this.Radius = _Parameter; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    public partial class NormalLinearMove
    {
        /// <summary>Sets the rounding radius (<see cref="CircularChamferValue"/>).</summary>
        public void SetRadius(FunctionParameter<double> _Parameter) { this.CircularChamferValue = _Parameter; }

        /// <summary>Sets the angle (<see cref="LinearMoveFunction.Angle"/>).</summary>
        public void SetAngle(FunctionParameter<double> _Parameter) { this.Angle = _Parameter; }
    }

    public abstract partial class LinearMoveFunction
    {
        /// <summary>Speed programmed with the move.</summary>
        public FunctionParameter<double> Speed { get; set; }

        /// <summary>Sets the speed programmed with the move (<see cref="Speed"/>).</summary>
        public void SetSpeed(FunctionParameter<double> _Parameter) { this.Speed = _Parameter; }

        /// <summary>Makes the move the modal function of a chamfer compensated by an angle: not in the source.</summary>
        public void SetModalFunction(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, double _CompensationAngle)
        {
            throw new NotSupportedException("LinearMoveFunction.SetModalFunction is not in the source.");
        }

        /// <summary>Resumes a move interrupted by a chamfer: the chamfer between this move and the next one
        /// (<see cref="ProcessChamfer"/>, LinearMoveFunction.ChamferAndSpindleAxis.cs).</summary>
        public IEnumerable<InterpreterResult> ResumeMove(InterpretationDataGeneral _InterpretationData, InterpretationDataGeneral _ResumedData)
        {
            return this.ProcessChamfer(_InterpretationData, _ResumedData);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC
{
    public partial class ToolSetFunction
    {
        /// <summary>Sets the tool number (<see cref="ToolNumber"/>).</summary>
        public void SetTool(FunctionParameter<int> _Parameter) { this.ToolNumber = _Parameter; }

        /// <summary>Sets the geometry (sub-tool) number (<see cref="GeometryNumber"/>).</summary>
        public void SetSubTool(FunctionParameter<int> _Parameter) { this.GeometryNumber = _Parameter; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Master point the channel moves to inside a chamfer; what it does is not in the source.</summary>
    public class MasterPointOrigin
    {
        /// <summary>Moves the resumed linear move to the master point: not in the source.</summary>
        public void LinearMoveToMasterPoint(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear.LinearMoveFunction _Function)
        {
            throw new NotSupportedException("MasterPointOrigin.LinearMoveToMasterPoint is not in the source.");
        }

        /// <summary>Rolls the position back without setting it: not in the source.</summary>
        public void RollbackPositionWithoutSetting()
        {
            throw new NotSupportedException("MasterPointOrigin.RollbackPositionWithoutSetting is not in the source.");
        }
    }

    public partial class InterpretationDataChannel
    {
        /// <summary>Usable axes of the channel whose direction is switched (<see cref="AxisSwitches"/>).</summary>
        public IEnumerable<KeyValuePair<EnumAxisDirection, Tuple<int, Axis>>> CommutedAxes
        {
            get { return this.UsableAxes.Where(_Entry => this.AxisSwitches.Contains(_Entry.Key)); }
        }

        /// <summary>Angle a chamfer is compensated by.</summary>
        public double CompensationAngle { get; set; }

        /// <summary>The channel is moving inside a chamfer or a rounding.</summary>
        public bool MoveInChamferRadius { get; set; }

        /// <summary>First token of the block the channel interprets.</summary>
        public Token FirstToken { get; set; }

        /// <summary>Master point of the channel.</summary>
        public MasterPointOrigin MasterPointOriginInsideChannel { get; set; } = new MasterPointOrigin();
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    public partial class InterpreterException
    {
        /// <summary>Channel the error is on.</summary>
        public int ErrorChannel { get; set; }

        /// <summary>Records the channel the error is on (<see cref="ErrorChannel"/>).</summary>
        public void SetErrorPosition(int _Channel) { this.ErrorChannel = _Channel; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    public abstract partial class SimpleFunction
    {
        /// <summary>Code element a parameter was read from, for the copy the modal function makes of it (its callers pass it on as the code element of the new parameter).</summary>
        public CodeElement IsFunctionParameterNegative(FunctionParameter<double> _Parameter)
        {
            return _Parameter.CodeElement;
        }
    }

    /// <summary>Names the modal function uses on the data model; each joins the declared member.</summary>
    internal static class ModalFunctionNames
    {
        extension(IInterpreter _Interpreter)
        {
            /// <summary>Function a token of the program calls: not in the source.</summary>
            internal IInterpretableFunction GetFunction(Token _Token)
            {
                throw new NotSupportedException("IInterpreter.GetFunction is not in the source.");
            }
        }

        extension(MachineAction _Action)
        {
            /// <summary>Function the action comes from (<see cref="MachineAction.Function"/>).</summary>
            internal IFunction SourceFunction { get { return _Action.Function; } }
        }

        extension(Movement _Movement)
        {
            /// <summary>Segments of the axes the movement moves (<see cref="Movement.AxisSegments"/>).</summary>
            internal IList<AxisSegment> RelativeAxisSegments { get { return _Movement.AxisSegments; } }
        }

        extension(AxisSegment _Segment)
        {
            /// <summary>Start coordinates of the segment (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
            internal AxisCoordinateValue StartPoint { get { return _Segment.StartCoordinateValue; } }

            /// <summary>End coordinates of the segment (<see cref="AxisSegment.EndCoordinateValue"/>).</summary>
            internal AxisCoordinateValue EndPoint { get { return _Segment.EndCoordinateValue; } }

            /// <summary>Programmed length of the segment; setting it moves the end value from the start value.</summary>
            internal double Distance { get { return _Segment.EndValue - _Segment.StartValue; } set { _Segment.EndValue = _Segment.StartValue + value; } }

            /// <summary>The segment is programmed in the inverted direction (<see cref="AxisSegment.InvertedPrograming"/>).</summary>
            internal bool Direction { get { return _Segment.InvertedPrograming; } set { _Segment.InvertedPrograming = value; } }
        }

        extension(AxisCoordinateValue _Value)
        {
            /// <summary>Program coordinate (<see cref="AxisCoordinateValue.ProgramCoordinate"/>).</summary>
            internal double Coordinate { get { return _Value.ProgramCoordinate; } set { _Value.ProgramCoordinate = value; } }

            /// <summary>Machine coordinate (<see cref="AxisCoordinateValue.MachineCoordinate"/>).</summary>
            internal double Offset { get { return _Value.MachineCoordinate; } set { _Value.MachineCoordinate = value; } }
        }

        extension(Axis _Axis)
        {
            /// <summary>Letter the axis is programmed under absolutely (its name).</summary>
            internal string Letter { get { return _Axis.Name; } }

            /// <summary>Letter the axis is programmed under incrementally (<see cref="Axis.IncrementalName"/>).</summary>
            internal string LetterRelative { get { return _Axis.IncrementalName; } }
        }

        extension(IFunction _Function)
        {
            /// <summary>Channel of the function (<see cref="SimpleFunction.Channel"/>); 0 for a function that is not a simple function.</summary>
            internal int Channel { get { return _Function is SimpleFunction l_Function ? l_Function.Channel : 0; } }
        }
    }
}
