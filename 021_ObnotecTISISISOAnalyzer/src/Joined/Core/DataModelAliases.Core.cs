using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// The function classes name members of the data model by other names than the model declares; these join each
    /// name to the declared member.
    /// </summary>
    public static class DataModelAliases
    {
        extension(Axis _Axis)
        {
            /// <summary>Direction of the axis (<see cref="Axis.Direction"/>).</summary>
            public EnumAxisDirection Acronym { get { return _Axis.Direction; } }

            /// <summary>Name of the axis on the machine (<see cref="MachineElementBase.Name"/>).</summary>
            public string MachineName { get { return _Axis.Name; } }

            /// <summary>Address under which the axis is programmed (<see cref="MachineElementBase.Name"/>).</summary>
            public string AxisValue { get { return _Axis.Name; } }

            /// <summary>Address under which the axis is programmed incrementally (<see cref="Axis.IncrementalName"/>).</summary>
            public string SecondaryAxisValue { get { return _Axis.IncrementalName; } }

            /// <summary>Highest speed of the axis (<see cref="Axis.RapidFeedSpeed"/>).</summary>
            public double MaxVelocity { get { return _Axis.RapidFeedSpeed; } }

            /// <summary>Highest feed of the axis (<see cref="Axis.RapidFeedSpeed"/>).</summary>
            public double MaxFeed { get { return _Axis.RapidFeedSpeed; } }

            /// <summary>Initial (reference) position of the axis in program coordinates (<see cref="Axis.ReferenceProgram"/>).</summary>
            public double InitialPosition { get { return _Axis.ReferenceProgram; } }

            /// <summary>2 for an axis programmed in diameter, 1 otherwise.</summary>
            public double Factor { get { return _Axis.IsDiameterAxis ? 2 : 1; } }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle _Spindle)
        {
            /// <summary>Highest rotation speed (<see cref="Spindle.MaximumRotationSpeed"/>).</summary>
            public double MaximumSpeed { get { return _Spindle.MaximumRotationSpeed; } }

            /// <summary>Lowest rotation speed (<see cref="Spindle.MinimumRotationSpeed"/>).</summary>
            public double MinimumSpeed { get { return _Spindle.MinimumRotationSpeed; } }

            /// <summary>Type of the spindle (<see cref="Spindle.SpindleType"/>).</summary>
            public EnumSpindleType Type { get { return _Spindle.SpindleType; } }

            /// <summary>The spindle is present on the machine (<see cref="Spindle.IsPresent"/>).</summary>
            public bool Enabled { get { return _Spindle.IsPresent; } }
        }

        extension(SpindleRegister _Register)
        {
            /// <summary>Speed of the spindle (<see cref="SpindleRegister.Value"/>).</summary>
            public double Speed { get { return _Register.Value; } set { _Register.Value = value; } }

            /// <summary>Speed of the spindle (<see cref="SpindleRegister.Value"/>).</summary>
            public double SpindleSpeed { get { return _Register.Value; } set { _Register.Value = value; } }

            /// <summary>Speed of the spindle (<see cref="SpindleRegister.Value"/>).</summary>
            public double SpindleValue { get { return _Register.Value; } set { _Register.Value = value; } }
        }

        extension(ConstantCuttingSpeedConfiguration _Configuration)
        {
            /// <summary>Axis the cutting speed refers to (<see cref="ConstantCuttingSpeedConfiguration.ReferenceAxisDirection"/>).</summary>
            public EnumAxisDirection AxisDirection
            {
                get { return _Configuration.ReferenceAxisDirection; }
                set { _Configuration.ReferenceAxisDirection = value; }
            }

            /// <summary>Offset of that axis (<see cref="ConstantCuttingSpeedConfiguration.ShiftingPosition"/>).</summary>
            public double AxisOffset
            {
                get { return _Configuration.ShiftingPosition; }
                set { _Configuration.ShiftingPosition = value; }
            }

            /// <summary>Feed (<see cref="ConstantCuttingSpeedConfiguration.Feed"/>).</summary>
            public double Feedrate
            {
                get { return _Configuration.Feed; }
                set { _Configuration.Feed = value; }
            }

            /// <summary>Highest spindle speed (<see cref="ConstantCuttingSpeedConfiguration.MaximumSpindleSpeed"/>).</summary>
            public int MaxSpindleSpeed
            {
                get { return _Configuration.MaximumSpindleSpeed; }
                set { _Configuration.MaximumSpindleSpeed = value; }
            }
        }

        extension(SpindleFunction _Function)
        {
            /// <summary>Speed of the spindle (<see cref="SpindleFunction.Speed"/>).</summary>
            public double RotationSpeed { get { return _Function.Speed; } set { _Function.Speed = value; } }

            /// <summary>Speed before the function (<see cref="SpindleFunction.LastSpeed"/>).</summary>
            public double InitialRotationSpeed { get { return _Function.LastSpeed; } set { _Function.LastSpeed = value; } }

            /// <summary>State of the spindle (<see cref="SpindleFunction.SpindleState"/>).</summary>
            public EnumSpindleState FunctionState { get { return _Function.SpindleState; } set { _Function.SpindleState = value; } }
        }

        extension(Movement _Movement)
        {
            /// <summary>Segments of the movement (<see cref="Movement.AxisSegments"/>).</summary>
            public IList<AxisSegment> Segments { get { return _Movement.AxisSegments; } }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Variables of the machine (<see cref="MachineDefinition.MachineVariables"/>).</summary>
            public IDictionary<int, double> Variables { get { return _Machine.MachineVariables; } }
        }

        extension(InterpreterResult _Result)
        {
            /// <summary>State before the function (<see cref="InterpreterResult.StartState"/>).</summary>
            public InterpretationDataGeneral StartMachineState { get { return _Result.StartState; } set { _Result.StartState = value; } }

            /// <summary>State after the function (<see cref="InterpreterResult.EndState"/>).</summary>
            public InterpretationDataGeneral EndMachineState { get { return _Result.EndState; } set { _Result.EndState = value; } }
        }
        extension(ThreadingDataG21 _Data)
        {
            /// <summary>Main (threading) axis (<see cref="ThreadingDataG21.FirstAxisName"/>).</summary>
            public string MainAxis { get { return _Data.FirstAxisName; } set { _Data.FirstAxisName = value; } }

            /// <summary>Incremental address of the main axis (<see cref="ThreadingDataG21.FirstAxisRelativName"/>).</summary>
            public string MainIncrementalAxis { get { return _Data.FirstAxisRelativName; } set { _Data.FirstAxisRelativName = value; } }

            /// <summary>Start of the main axis (<see cref="ThreadingDataG21.FirstAxisPosition"/>).</summary>
            public double MainAxisStart { get { return _Data.FirstAxisPosition; } set { _Data.FirstAxisPosition = value; } }

            /// <summary>End of the main axis (<see cref="ThreadingDataG21.FirstAxisEndPosition"/>).</summary>
            public double MainAxisEnd { get { return _Data.FirstAxisEndPosition; } set { _Data.FirstAxisEndPosition = value; } }

            /// <summary>Secondary (infeed) axis (<see cref="ThreadingDataG21.SecondAxisName"/>).</summary>
            public string SecondaryAxis { get { return _Data.SecondAxisName; } set { _Data.SecondAxisName = value; } }

            /// <summary>Incremental address of the secondary axis (<see cref="ThreadingDataG21.SecondAxisRelativName"/>).</summary>
            public string SecondaryIncrementalAxis { get { return _Data.SecondAxisRelativName; } set { _Data.SecondAxisRelativName = value; } }

            /// <summary>Start of the secondary axis (<see cref="ThreadingDataG21.SecondAxisPosition"/>).</summary>
            public double SecondaryAxisStart { get { return _Data.SecondAxisPosition; } set { _Data.SecondAxisPosition = value; } }
        }

        extension(TappingParameters _Data)
        {
            /// <summary>Depth of the hole (<see cref="TappingParameters.LengthToEndHole"/>).</summary>
            public double HoleDepth { get { return _Data.LengthToEndHole; } set { _Data.LengthToEndHole = value; } }

            /// <summary>Depth of the hole (<see cref="TappingParameters.LengthToEndHole"/>).</summary>
            public double TappingFunctionPositionZ { get { return _Data.LengthToEndHole; } set { _Data.LengthToEndHole = value; } }

            /// <summary>Approach to the start point (<see cref="TappingParameters.MoveToStartPoint"/>).</summary>
            public double PositionZAxisTapping { get { return _Data.MoveToStartPoint; } set { _Data.MoveToStartPoint = value; } }

            /// <summary>Approach to the start point (<see cref="TappingParameters.MoveToStartPoint"/>).</summary>
            public double TappingFunctionDepthR { get { return _Data.MoveToStartPoint; } set { _Data.MoveToStartPoint = value; } }

            /// <summary>Dwell at the end of the tapping (<see cref="TappingParameters.Dwell"/>).</summary>
            public double EndTappingDwell { get { return _Data.Dwell; } set { _Data.Dwell = value; } }

            /// <summary>Dwell at the end of the tapping (<see cref="TappingParameters.Dwell"/>).</summary>
            public double TappingFunctionEndTappingDwell { get { return _Data.Dwell; } set { _Data.Dwell = value; } }

            /// <summary>Depth of each pass (<see cref="TappingParameters.LengthOnePass"/>).</summary>
            public int DepthEachPass { get { return _Data.LengthOnePass; } set { _Data.LengthOnePass = value; } }

            /// <summary>Depth of each pass (<see cref="TappingParameters.LengthOnePass"/>).</summary>
            public int TappingFunctionDepthEachPass { get { return _Data.LengthOnePass; } set { _Data.LengthOnePass = value; } }

            /// <summary>Feed (<see cref="TappingParameters.Feed"/>).</summary>
            public double TappingFunctionFeed { get { return _Data.Feed; } set { _Data.Feed = value; } }

            /// <summary>Number of repetitions (<see cref="TappingParameters.RepetitionNumber"/>).</summary>
            public int TappingFunctionRepetitionNumber { get { return _Data.RepetitionNumber; } set { _Data.RepetitionNumber = value; } }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException _Exception)
        {
            /// <summary>Message (key) of the error (<see cref="System.Exception.Message"/>).</summary>
            public string MessageKey { get { return _Exception.Message; } }

            /// <summary>Values of the message (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.Values"/>).</summary>
            public object[] MessageParameters { get { return _Exception.Values; } }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Tokenizer.Tokenizer _Tokenizer)
        {
            /// <summary>Errors of the tokenizer (<see cref="Obnotec.TISIS.ISOAnalyzer.Tokenizer.Tokenizer.TokenizerErrors"/>).</summary>
            public IList<Obnotec.TISIS.ISOAnalyzer.Tokenizer.Exceptions.TokenizerException> Errors { get { return _Tokenizer.TokenizerErrors; } }

            /// <summary>Warnings of the tokenizer (<see cref="Obnotec.TISIS.ISOAnalyzer.Tokenizer.Tokenizer.TokenizerWarnings"/>).</summary>
            public IList<Obnotec.TISIS.ISOAnalyzer.Tokenizer.Exceptions.TokenizerException> Warnings { get { return _Tokenizer.TokenizerWarnings; } }
        }

        extension(ToolInformation _Tool)
        {
            /// <summary>Rotation ratio of the tool (<see cref="ToolInformation.RotationRatio"/>).</summary>
            public double Ratio { get { return _Tool.RotationRatio; } }
        }
    }
}
