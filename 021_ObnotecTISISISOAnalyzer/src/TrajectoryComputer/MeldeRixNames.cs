using System;
using System.Collections.Generic;
using System.Linq;

using MeldeRix;

using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    // The trajectory computer reaches MeldeRix's toolpath, helix and post classes through helper
    // classes of its own (ToolPathEx, PassEx, CNC5AxTPMoveEx ...) and names some of their members
    // by its own spellings; these forward to the MeldeRix members.

    /// <summary>Passes of a toolpath (<see cref="ToolPath.Passes"/>, <see cref="ToolPath.AddPass"/>).</summary>
    internal static class ToolPathEx
    {
        internal static uint PassCount(ToolPath _ToolPath) { return _ToolPath.GetPassesCount(); }

        internal static void AddPass(ToolPath _ToolPath, TPPass _Pass) { _ToolPath.AddPass(_Pass); }

        internal static PassCollection Passes(ToolPath _ToolPath) { return _ToolPath.Passes; }

        /// <summary>Appends a move at the end of the toolpath (<see cref="ToolPath.AddPtNr"/>).</summary>
        internal static void AddTPMove(ToolPath _ToolPath, CNCMove _Move) { _ToolPath.AddPtNr(_Move); }
    }

    /// <summary>Slices of a pass.</summary>
    internal static class PassEx
    {
        internal static TPPass PassInstance() { return new TPPass(); }

        internal static SliceCollection Slices(TPPass _Pass) { return _Pass.Slices; }

        internal static void AddSlice(TPPass _Pass, TPSlice _Slice) { _Pass.AddSlice(_Slice); }
    }

    /// <summary>Sections of a slice.</summary>
    internal static class SliceEx
    {
        internal static TPSlice SliceInstance() { return new TPSlice(); }

        internal static SectionCollection Sections(TPSlice _Slice) { return _Slice.Sections; }

        internal static void AddTPSection(TPSlice _Slice, TPSection _Section) { _Slice.AddTPSection(_Section); }
    }

    internal static class SectionEx
    {
        internal static TPSection SectionInstance() { return new TPSection(); }
    }

    internal static class TPPassIterator
    {
        internal static IEnumerable<TPPass> PassIterator(PassCollection _Passes) { return _Passes; }
    }

    internal static class TPSliceIterator
    {
        internal static IEnumerable<TPSlice> SliceIterator(SliceCollection _Slices) { return _Slices; }
    }

    internal static class TPSectionIterator
    {
        internal static IEnumerable<TPSection> SectionIterator(SectionCollection _Sections) { return _Sections; }
    }

    /// <summary>Machine axes of a tool position.</summary>
    internal static class CNC5AxTPKinematics
    {
        internal static Vectord PopulateMachineAxes(double _X, double _Y, double _Z) { return new Vectord(_X, _Y, _Z); }
    }

    internal static class CNC5AxTPKinematicReference
    {
        /// <summary>Sets the tool position of a move to the given machine axes.</summary>
        internal static void SetMachineAxes(CNC5AxMove _Move, Vectord _Axes)
        {
            _Move.PositionX = _Axes.X;
            _Move.PositionY = _Axes.Y;
            _Move.PositionZ = _Axes.Z;
        }
    }

    /// <summary>Settings of toolpath moves and of the helix parameters of arc moves.</summary>
    internal static class CNC5AxTPMoveEx
    {
        internal static void SetMoveType(CNC5AxMove _Move, ToolPathMoveMoveType _Type) { _Move.MoveType = _Type; }

        internal static void SetLastMovementTrajectory(CNC5AxMove _Move, bool _IsLast) { _Move.IsLastMovementTrajectory = _IsLast; }

        internal static HelixGenerationParameters GetHelixGenerationParameters() { return new HelixGenerationParameters(); }

        /// <summary>A plain arc has no rise; a helix keeps the rise set by <see cref="SetPitch"/>.</summary>
        internal static void SetArcType(HelixGenerationParameters _Parameters, bool _IsHelix)
        {
            if (!_IsHelix)
            {
                _Parameters.Height = 0;
            }
        }

        internal static void SetResolution(HelixGenerationParameters _Parameters, double _Tolerance) { _Parameters.Tolerance = _Tolerance; }

        internal static void SetRadius(HelixGenerationParameters _Parameters, double _Radius) { _Parameters.Radius = _Radius; }

        internal static void SetPitch(HelixGenerationParameters _Parameters, double _Height) { _Parameters.Height = _Height; }

        internal static void SetAngle(HelixGenerationParameters _Parameters, double _SweepAngle) { _Parameters.SweepAngle = _SweepAngle; }

        internal static double GetAngle(HelixGenerationParameters _Parameters) { return _Parameters.SweepAngle; }

        internal static bool IsClockWise(HelixGenerationParameters _Parameters) { return !_Parameters.IsCCW; }

        internal static void SetFeedRate(HelixGenerationParameters _Parameters, double _FeedRate) { _Parameters.FeedRate = _FeedRate; }

        internal static void SetNormalVector(HelixGenerationParameters _Parameters, Vectord _Normal) { _Parameters.NormalArc = _Normal; }

        internal static void SetInitialPositionMove(HelixGenerationParameters _Parameters, Vectord _Start) { _Parameters.StartPoint = _Start; }

        internal static void SetAxisVector(HelixGenerationParameters _Parameters, Vectord _Orientation) { _Parameters.ToolOrientation = _Orientation; }

        internal static void SetTrajectoryCenter(HelixGenerationParameters _Parameters, Vectord _Center) { _Parameters.CenterArc = _Center; }

        internal static TPHelixFit CreateHelixFit(HelixGenerationParameters _Parameters) { return new TPHelixFit(_Parameters); }
    }

    internal static class HelixGenerationParametersEx
    {
        internal static void SetClockWise(HelixGenerationParameters _Parameters, bool _Clockwise) { _Parameters.IsCCW = !_Clockwise; }

        internal static HelixInformation GetHelix(TPHelixFit _Fit) { return _Fit.GetHelixInformation(); }
    }

    /// <summary>Kinematic chain of a machine and the fallback poster of a single move.</summary>
    internal static class KinematicsHelper
    {
        internal static void AttachAxes(KinematicHelper _Kinematics, IEnumerable<string> _AxisNames) { KinematicHelper.AttachAxes(_Kinematics, _AxisNames); }

        /// <summary>Poster of single moves for the solver's machine with the given tool offset (<see cref="MeldeRix.PostingInterface.Posting"/>).</summary>
        internal static MeldeRix.PostingInterface.Posting CreateTool(InverseKinematics _Kinematics, double _OffsetX, double _OffsetY, double _OffsetZ)
        {
            return new MeldeRix.PostingInterface.Posting(_Kinematics, _OffsetX, _OffsetY, _OffsetZ);
        }
    }

    internal static class MeldeRixNames
    {
        extension(MeldeRix.PostingInterface.Posting _Posting)
        {
            /// <summary>Posts a single move (<see cref="MeldeRix.PostingInterface.Posting.Post"/>).</summary>
            public PostedMoveList PostMove(double _StartX, double _StartY, double _StartZ, double _StartFirstAngle, double _StartSecondAngle,
                                           double _EndX, double _EndY, double _EndZ, double _EndFirstAngle, double _EndSecondAngle, double _FeedRate)
            {
                return _Posting.Post(_StartX, _StartY, _StartZ, _StartFirstAngle, _StartSecondAngle, _EndX, _EndY, _EndZ, _EndFirstAngle, _EndSecondAngle, _FeedRate);
            }
        }

        extension(PostedMove _Move)
        {
            /// <summary>Values of the rotary axes (<see cref="PostedMove.RotationAxisValues"/>).</summary>
            public double[] Axes { get { return _Move.RotationAxisValues; } }

            /// <summary>Machine position of the move (<see cref="PostedMove.AbsoluteMachinePosition"/>).</summary>
            public Vectord Position { get { return _Move.AbsoluteMachinePosition; } }

            public bool IsArc { get { return _Move.IsArcMove; } }

            public double Feedrate { get { return _Move.FeedRate; } }

            /// <summary>Move of the original toolpath the posted move comes from (<see cref="PostedMove.ReferenceToOriginalToolpath"/>).</summary>
            public int LineNumber { get { return (int)_Move.ReferenceToOriginalToolpath; } }
        }

        extension(InteropException _Exception)
        {
            /// <summary>Message of the kernel error.</summary>
            public string GetError() { return _Exception.Message; }
        }

        extension(Movement _Movement)
        {
            /// <summary>Rapid move (<see cref="Movement.IsRapidMove"/>).</summary>
            public bool IsRapid { get { return _Movement.IsRapidMove; } set { _Movement.IsRapidMove = value; } }

            /// <summary>Move of the original program the movement comes from.</summary>
            public int LineNumber { get { return TrajectoryState.Of(_Movement).LineNumber; } set { TrajectoryState.Of(_Movement).LineNumber = value; } }

            /// <summary>The movement's parameters (its feed, <see cref="Feedrate"/>).</summary>
            public Movement Parameters { get { return _Movement; } }

            /// <summary>Programmed feed (<see cref="Movement.Feed"/>).</summary>
            public double Feedrate { get { return _Movement.Feed; } set { _Movement.Feed = value; } }

            /// <summary>One-move MeldeRix toolpath of the movement (<see cref="MWToolpathConvertor.Convert5AxMovementToToolPath"/>).</summary>
            public ToolPath ToToolPath(bool _IsMetric) { return MWToolpathConvertor.Convert5AxMovementToToolPath(_Movement, _IsMetric); }
        }

        extension(Movement)
        {
            /// <summary>The movement ends its trajectory: it stops at its end (<see cref="Movement.StopAtEnd"/>).</summary>
            public static bool IsLastMovement(Movement _Movement) { return _Movement.StopAtEnd; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Tools
{
    /// <summary>Exceptions of the NC program tools.</summary>
    internal static class ExceptionBuilder
    {
        internal static Exception Build(string _Message)
        {
            return new Exception(_Message);
        }
    }

    /// <summary>Paths of the NC program tools.</summary>
    internal static class Path
    {
        internal static string PathCombine(string _First, string _Second)
        {
            return System.IO.Path.Combine(_First, _Second);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Tools.Compilator
{
    /// <summary>
    /// Compiler of NC programs ("*.s") into movements for the NC to ISO conversion. The compiler
    /// is not part of the source, so loading a program throws NotSupportedException.
    /// </summary>
    internal static class Compilator
    {
        internal static List<Movement> LoadFromNCFile(string _FileName, bool _Absolute, bool _Verbose)
        {
            throw new NotSupportedException("The NC program compiler is not available (" + _FileName + ").");
        }
    }
}
