/*
 * Emits the toolpath for one numerical engraving as a fixed series of writer calls on
 * InterpreterRuntime, one call per motion, issued in source order. Coordinates come from constants
 * read by offset from NumericConstants and scaled by the instance fields numberScale, unitScale
 * and numberHeight. The field engravingType decides, at two points in the sequence, whether
 * ArcMoveWriter or CircularMoveWriter emits the curved segment. The sequence ends with a call that
 * passes FeedForPenetration.
 */
using System.Xml.Serialization;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Ciclo 973 grabado numérico
    /// </summary>
    public partial class G973_NumericalEngraving
    {
        /// <summary>
        /// Takes no arguments and returns nothing; all input comes from fields and properties of
        /// this cycle, and all output goes through the writers, each of which receives this as its
        /// first argument.
        /// </summary>
        private void GenerateEngraving()
        {
            // The first value is constant × numberScale × unitScale × numberHeight, while the
            // sixth is scaled by unitScale alone; for example, numberScale 2, unitScale 1 and
            // numberHeight 5 turn a constant c into 10c in the first slot but leave c in the
            // sixth.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242556) * numberScale * unitScale * numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242564) * unitScale,
                null, null, null, null, null,
                null, null, null);

            // The only call that passes engravingDepth, negated, together with totalNumberWidth;
            // every other slot is null.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                -engravingDepth,
                null, null,
                totalNumberWidth,
                null, null, null);

            // From here on each linear or curved call also passes NumberHeight in the same slot,
            // next to two points that use the same scaling pattern as the first call.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242572) * numberScale * unitScale * numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242580) * unitScale,
                null, null, null, null, null,
                NumberHeight,
                null, null, null);

            // engravingType is compared with a stored integer constant, so the branch taken
            // depends on that stored value and not on a literal in this code.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(242588))
            {
                // Besides the scaled point and NumberHeight, this call passes two more values, one
                // scaled by unitScale × numberHeight and one by unitScale only, plus a final flag
                // that is true whenever the stored integer is nonzero.
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(242592) * numberScale * unitScale * numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242600) * unitScale,
                    null, null, null, null, null,
                    NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242608) * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(242616) * unitScale,
                    null,
                    null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242624) != 0);
            }
            else
            {
                // Takes the same argument layout as the ArcMoveWriter call, but CircularMoveWriter
                // emits the segment and the values come from a separate set of constant offsets.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(242628) * numberScale * unitScale * numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242636) * unitScale,
                    null, null, null, null, null,
                    NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242644) * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(242652) * unitScale,
                    null,
                    null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242660) != 0);
            }

            // A linear segment between the two curved segments, using the same point scaling and
            // NumberHeight slot.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242664) * numberScale * unitScale * numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242672) * unitScale,
                null, null, null, null, null,
                NumberHeight,
                null, null, null);

            // The same engravingType test is made again, against a constant at its own offset, so
            // both curved segments follow the same kind of writer only if the two stored integers
            // are equal.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(242680))
            {
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(242684) * numberScale * unitScale * numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242692) * unitScale,
                    null, null, null, null, null,
                    NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242700) * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(242708) * unitScale,
                    null,
                    null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242716) != 0);
            }
            else
            {
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(242720) * numberScale * unitScale * numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242728) * unitScale,
                    null, null, null, null, null,
                    NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242736) * unitScale * numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(242744) * unitScale,
                    null,
                    null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242752) != 0);
            }

            // The last three linear segments use the same scaling; only their constant offsets
            // differ.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242756) * numberScale * unitScale * numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242764) * unitScale,
                null, null, null, null, null,
                NumberHeight,
                null, null, null);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242772) * numberScale * unitScale * numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242780) * unitScale,
                null, null, null, null, null,
                NumberHeight,
                null, null, null);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242788) * numberScale * unitScale * numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242796) * unitScale,
                null, null, null, null, null,
                NumberHeight,
                null, null, null);

            // Passes FeedForPenetration in the third slot with every other value null, and closes
            // the sequence.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null,
                FeedForPenetration,
                null, null, null, null, null, null, null, null,
                null, null, null);
        }
    }
}
