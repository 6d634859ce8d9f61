using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>
    /// Members the RTCP part of the move functions (MoveFunction.NewGeometryAndRtcpMovement.cs) calls that the move
    /// functions do not declare: the paired register of the turned plane and its predicates.
    /// </summary>
    public abstract partial class MoveFunction
    {
        /// <summary>
        /// Register, in the interpreted channel, of the other axis this function programs: the
        /// partner of the given register in the turned plane; null when the function programs no
        /// other axis.
        /// </summary>
        protected T GetFunctionParameterReg<T>(InterpretationDataGeneral _InterpretationData, AxisRegister _AxisRegister) where T : AxisRegister
        {
            foreach (string l_Name in this.AxisValues.Keys)
            {
                AxisRegister l_Register = _InterpretationData.SearchAxisRegister(_InterpretationData.ActiveChannel, l_Name);
                if (l_Register != null && l_Register != _AxisRegister)
                {
                    return l_Register as T;
                }
            }
            return null;
        }

        /// <summary>Predicates of the RTCP part, built once.</summary>
        private sealed class DelegateCache
        {
            internal static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>The usable axis has a known owning channel and axis.</summary>
            internal bool IsAxisTupleKnown(System.Collections.Generic.KeyValuePair<EnumAxisDirection, System.Tuple<int, Axis>> _Axis)
            {
                return _Axis.Value != null && _Axis.Value.Item2 != null;
            }
        }

        /// <summary>Position calculators of the channel that hold the given tool.</summary>
        private sealed class CalculatorFilter
        {
            public ToolInformation Tool;

            internal bool MatchesToolPosition(PositionCalculator _Calculator)
            {
                return _Calculator.Number == Tool.Position;
            }
        }

        /// <summary>Segments of the axis of a direction.</summary>
        private sealed class DirectionFilter
        {
            public EnumAxisDirection Direction;

            internal bool MatchesSegmentDirection(AxisSegment _Segment)
            {
                return _Segment.Axis != null && _Segment.Axis.Direction == Direction;
            }
        }
    }
}
