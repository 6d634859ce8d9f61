using System.Collections.Generic;
using System.Runtime.CompilerServices;

using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    /// <summary>
    /// Values the trajectory computer keeps per movement that the movement model
    /// (Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement) does not hold: the interpolator's axis
    /// list, the grouping flags and the punch marks. They live as long as the movement does.
    /// </summary>
    internal sealed class TrajectoryState
    {
        private static readonly ConditionalWeakTable<Movement, TrajectoryState> s_States = new ConditionalWeakTable<Movement, TrajectoryState>();

        /// <summary>State of a movement, created on first use.</summary>
        internal static TrajectoryState Of(Movement _Movement)
        {
            return s_States.GetValue(_Movement, _Key => new TrajectoryState());
        }

        /// <summary>Names of the axes the interpolator drives for the movement, in slot order.</summary>
        internal List<string> Parameters { get; } = new List<string>();

        /// <summary>The movement is left out of interpolation (free rotation).</summary>
        internal bool IsFreeround { get; set; }

        /// <summary>A position is recorded for the movement even when it is too short to interpolate.</summary>
        internal bool IsPositionRequired { get; set; }

        /// <summary>The movement is a rapid traverse whose feed is not capped.</summary>
        internal bool RapidTraverse { get; set; }

        /// <summary>The movement neither starts nor ends a tool compensation block.</summary>
        internal bool IncommingOutgoingBlockFlag { get; set; }

        /// <summary>The movement keeps modal data of the previous block.</summary>
        internal bool IsModal { get; set; }

        /// <summary>The movement holds a constant feed to a stop.</summary>
        internal bool IsHaltConstant { get; set; }

        /// <summary>The movement belongs to a punching sequence.</summary>
        internal bool Movimiento { get; set; }

        /// <summary>The punch of the movement is active.</summary>
        internal bool Activo { get; set; }

        /// <summary>Name under which the movement's program is generated.</summary>
        internal string Name { get; set; }

        /// <summary>A feed reduction is in effect for the movement.</summary>
        internal bool ReversionedFeedrateInEffect { get; set; }

        /// <summary>Time the spindle takes to reach its speed, which the feed reduction subtracts.</summary>
        internal double SpindleApproachTime { get; set; }

        /// <summary>Move of the original program the movement comes from.</summary>
        internal int LineNumber { get; set; }

        /// <summary>The movement keeps the tool position of the full magazine.</summary>
        internal bool HasSameFullMagazineToolPosition { get; set; }

        /// <summary>The tool path of the movement deviates from the programmed one.</summary>
        internal bool HasADeviationMovement { get; set; }

        /// <summary>Segments moved from the untransformed to the transformed set by an inclined plane.</summary>
        internal List<Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment> TransformedSegments { get; } = new List<Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.AxisSegment>();
    }

    /// <summary>
    /// Operands a coordinate of a segment is made of, which the coordinate model
    /// (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.AxisCoordinateValue"/>) does not hold.
    /// </summary>
    internal static class TrajectoryOperands
    {
        private static readonly ConditionalWeakTable<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.AxisCoordinateValue, List<double>> s_Operands =
            new ConditionalWeakTable<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.AxisCoordinateValue, List<double>>();

        /// <summary>Operands of a coordinate, created empty on first use.</summary>
        internal static List<double> Of(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.AxisCoordinateValue _Value)
        {
            return s_Operands.GetValue(_Value, _Key => new List<double>());
        }

        /// <summary>Replaces the operands of a coordinate by a copy of the given ones.</summary>
        internal static void Set(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.AxisCoordinateValue _Value, List<double> _Operands)
        {
            List<double> l_Operands = Of(_Value);
            List<double> l_Copy = new List<double>(_Operands);
            l_Operands.Clear();
            l_Operands.AddRange(l_Copy);
        }
    }
}
