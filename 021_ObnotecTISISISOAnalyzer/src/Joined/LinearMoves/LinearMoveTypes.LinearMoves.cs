using System;
using System.Collections.Generic;
using System.Windows;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    // Named constants and texts the linear moves read (ThreadingLinearMovePto.cs, LinearMoveFunction.DrawMoveSegments.cs/.ChamferAndSpindleAxis.cs); their
    // values are not part of the source, so every read throws NotSupportedException.

    /// <summary>Message keys and addresses of the threading move (values not part of the source).</summary>
    internal static partial class GlobalConstants
    {
        internal static string errRotationSpindlesErr1 { get { throw new NotSupportedException("Constant errRotationSpindlesErr1 is not available."); } }
        internal static string errNoActiveSpindleErr1 { get { throw new NotSupportedException("Constant errNoActiveSpindleErr1 is not available."); } }
        internal static string errNotSettingSpindleSpeedYetErr1 { get { throw new NotSupportedException("Constant errNotSettingSpindleSpeedYetErr1 is not available."); } }
        internal static string errAxisNotFoundErr1 { get { throw new NotSupportedException("Constant errAxisNotFoundErr1 is not available."); } }
        internal static string errThreadingLinearMoveErr1 { get { throw new NotSupportedException("Constant errThreadingLinearMoveErr1 is not available."); } }
        internal static string errThreadingGenericErr1 { get { throw new NotSupportedException("Constant errThreadingGenericErr1 is not available."); } }
        internal static string addressX { get { throw new NotSupportedException("Constant addressX is not available."); } }
        internal static string addressY { get { throw new NotSupportedException("Constant addressY is not available."); } }
        internal static string addressZ { get { throw new NotSupportedException("Constant addressZ is not available."); } }
        internal static string addressK { get { throw new NotSupportedException("Constant addressK is not available."); } }
    }

    /// <summary>Axis and parameter identifiers of the chamfer (values not part of the source).</summary>
    internal static class IdentifiersInstances
    {
        internal static string IdentifierAxisX { get { throw new NotSupportedException("Identifier IdentifierAxisX is not available."); } }
        internal static string IdentifierAxisY { get { throw new NotSupportedException("Identifier IdentifierAxisY is not available."); } }
        internal static string IdentifierAxisZ { get { throw new NotSupportedException("Identifier IdentifierAxisZ is not available."); } }
        internal static string IdentifierAxisC { get { throw new NotSupportedException("Identifier IdentifierAxisC is not available."); } }
        internal static string ParameterCompensationAngle { get { throw new NotSupportedException("Identifier ParameterCompensationAngle is not available."); } }

        /// <summary>Identifiers of the spindle axes (values not part of the source).</summary>
        internal static class Spindle
        {
            internal static string IdentifierSpindleXaxis { get { throw new NotSupportedException("Identifier IdentifierSpindleXaxis is not available."); } }
            internal static string IdentifierSpindleYaxis { get { throw new NotSupportedException("Identifier IdentifierSpindleYaxis is not available."); } }
            internal static string IdentifierSpindleZaxis { get { throw new NotSupportedException("Identifier IdentifierSpindleZaxis is not available."); } }
            internal static string IdentifierSpindleCaxis { get { throw new NotSupportedException("Identifier IdentifierSpindleCaxis is not available."); } }
        }
    }

    /// <summary>Keys of the texts of <see cref="Literals"/>.</summary>
    internal enum IdLiterals
    {
        ArgumentOutOfRange,
        ArgumentNull
    }

    /// <summary>Texts of the chamfer errors (not part of the source).</summary>
    internal static class Literals
    {
        internal static string GetValue(IdLiterals _Id)
        {
            throw new NotSupportedException("Literal " + _Id + " is not available.");
        }
    }

    /// <summary>Positions of the functions kept for the chamfer (values not part of the source).</summary>
    internal static class VariableGo
    {
        internal static int NormalLinearMove { get { throw new NotSupportedException("Constant VariableGo.NormalLinearMove is not available."); } }
        internal static int LinearMoveFunction { get { throw new NotSupportedException("Constant VariableGo.LinearMoveFunction is not available."); } }
    }

    /// <summary>Manual mode of a channel and of an axis (<see cref="InterpretationDataChannel.IsInManualMode"/>, <see cref="Axis.IsInManualMode"/>).</summary>
    internal static class ManualUtil
    {
        internal static bool IsInManualMode(InterpretationDataChannel _Channel) { return _Channel.IsInManualMode; }

        internal static bool IsAxisInManualMode(Axis _Axis) { return _Axis.IsInManualMode; }
    }

    /// <summary>Group of a channel; a channel outside any group has <see cref="NO_GROUP"/>.</summary>
    public enum GroupChanel
    {
        NO_GROUP
    }

    /// <summary>Quadrant the chamfer is drawn in.</summary>
    public enum EnumQuadrant
    {
        First,
        Second,
        Third,
        Fourth,
        Fifth,
        Sixth,
        Seventh
    }

    /// <summary>Unit system of an axis.</summary>
    public enum MachineMetricSystem
    {
        Metric,
        Imperial
    }

    /// <summary>Kind of a movement.</summary>
    public enum EnumMovementType
    {
        Linear,
        Circular
    }

    /// <summary>Movements collected while the C-axis interpolation is active, with the positions the axes started from.</summary>
    public class CAxisMovementResult
    {
        public List<Movement> Movements { get; set; } = new List<Movement>();

        public Dictionary<Axis, AxisCoordinateValue> InitialPositions { get; set; } = new Dictionary<Axis, AxisCoordinateValue>();
    }

    /// <summary>Sense of a group of movements.</summary>
    public class MovementSense
    {
        public Vector LengthVector { get; set; }
    }

    /// <summary>Group of movements a chamfer joins.</summary>
    public class MovementGroup
    {
        public MovementSense Sense { get; set; } = new MovementSense();

        /// <summary>Recomputes the sense of the group from its movements: not in the source.</summary>
        public void Recalculate()
        {
            throw new NotSupportedException("MovementGroup.Recalculate is not in the source.");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>Feed configuration of ISO 6983-9 the rapid move reads (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig.FeedConfiguration"/>).</summary>
    public enum EnumISO6983_9FeedConfiguration
    {
        None,
        Longitudinal
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    public partial class IsoAnalyzerConfig
    {
        /// <summary>Feed configuration of ISO 6983-9; none unless set.</summary>
        public Obnotec.TISIS.ISOAnalyzer.EnumISO6983_9FeedConfiguration FeedConfiguration { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;

    /// <summary>State of the channel the linear moves keep and read (set by nothing else in the source).</summary>
    public partial class InterpretationDataChannel
    {
        public CAxisMovementResult CAxisMovementResult { get; set; }

        public bool XAxisExecutionPrecedence { get; set; }

        public EnumQuadrant Quadrant { get; set; }

        public MovementGroup MovementGroup { get; set; }

        public GroupChanel Group { get; set; }

        public List<Axis> ParallelAxes { get; set; } = new List<Axis>();

        public bool IsInManualMode { get; set; }

        public Point m_PreviousPos { get; set; }

        public Vector m_PreviousOffset { get; set; }

        public Point m_PreviousPosToFuntion { get; set; }

        public Vector m_PreviousOffsetToFunction { get; set; }
    }

    /// <summary>State of the interpretation the threading move reads (set by nothing else in the source).</summary>
    public partial class InterpretationDataGeneral
    {
        public List<int> SynchronizationMarks { get; set; } = new List<int>();

        public List<SpindleRegister> SpindlesWithoutSpeed { get; set; } = new List<SpindleRegister>();
    }

    internal static partial class Texts
    {
        /// <summary>Table of the interpreter's texts.</summary>
        internal static TextTable GetInstance()
        {
            return new TextTable();
        }
    }

    /// <summary>Table of the interpreter's texts (not part of the source: every read throws).</summary>
    internal sealed class TextTable
    {
        internal string GetText(int _Id)
        {
            throw new NotSupportedException("Text " + _Id + " is not available.");
        }
    }
}
