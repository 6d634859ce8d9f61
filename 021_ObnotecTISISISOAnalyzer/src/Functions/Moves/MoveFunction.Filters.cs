/*
 * Nested helper classes in MoveFunction each hold one value in a public field and expose a
 * predicate that tests an axis segment, channel entry or spindle register against it. The field
 * must be set before the predicate is used. A G020 threading-cycle class also supplies a factory
 * that builds a fresh, initialized instance per code element.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>
    ///  Abstract base class for all move functions (directly or indirectly programmed).
    /// </summary>
    public abstract partial class MoveFunction: MoveFunctionBase
    {
        private sealed class AxisDirectionFilter
        {
            public EnumAxisDirection Direction;

            /// <summary>
            /// A segment matches when its axis direction equals the stored Direction.
            /// </summary>
            internal bool MatchesDirection(AxisSegment _Segment)
            {
                return _Segment.Axis.Direction == Direction;
            }
        }

        private sealed class ChannelFilter
        {
            public InterpretationDataGeneral GeneralData;

            /// <summary>
            /// An entry matches when its dictionary key equals GeneralData.SelectSpindle, so
            /// GeneralData must be non-null.
            /// </summary>
            internal bool MatchesChannel(KeyValuePair<int, InterpretationDataChannel> _Entry)
            {
                return _Entry.Key == GeneralData.SelectSpindle;
            }
        }

        private sealed class RotaryAxisContext
        {
            public Axis Axis;

            internal bool IsSpindleAxis(SpindleRegister _Register)
            {
                // ReferenceEquals tests object identity, so an equal name held in a different
                // object does not match.
                return ReferenceEquals(_Register.Axis, Axis.Name);
            }

            internal bool IsSpindleRegisterOnAxis(SpindleRegister _Register)
            {
                return ReferenceEquals(_Register.Axis, Axis.Name);
            }
        }
    }
}

namespace Singletons
{
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Functions;

    #region G020 - Turning cycle - Thread

    /// <summary>
    /// ISO function G020 - Turning cycle - Thread.
    /// </summary>
    [Function(HelpIdent = "G020", Name = "ISOAnalyzerTurningCycleMoveMoveName")]
    class TurningCycleMove : Obnotec.TISIS.ISOAnalyzer.Functions.Moves.ThreadingCycle.ThreadingCycleMove
    {
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            TurningCycleMove instance = new TurningCycleMove();
            // Each call returns a new instance bound to the given code element.
            instance.Initialize(_FunctionCodeElement);
            return instance;
        }
    }

    #endregion
}
