/*
 * Writes the fixed tool-path sequence of the numerical engraving as a series of InterpreterRuntime
 * writer calls. Every coordinate is read from NumericConstants by key and scaled by instance
 * fields. The sequence runs as follows: an opening move command, then a linear move to -Depth and
 * BaseHeight, then three segments. Each segment chooses ArcMoveWriter or CircularMoveWriter by
 * comparing engravingType with a stored integer, and the first two segments are each followed by a
 * linear move at feedForPenetration. The method closes with a move command carrying
 * PenetrationFeed, and three nullable locals are reused as argument slots throughout.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Numerische Gravur
    /// </summary>
    /// <remarks>
    /// := Parameters
    ///    (D)SensOfNumber  = Drehsinn der Zahlen
    ///    (J)MirrorMode    = Spiegelmode
    ///    (H)NumberHeight  = Zahlenhöhe
    ///    (L)TotalNumberWidth = Gesamtbreite der Zahl
    ///    (M)MachiningMode = Bearbeitungs-Modus
    /// </remarks>
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Takes no arguments and returns nothing. All input comes from fields such as DepthFactor,
        /// unitScale, numberHeight2, Depth, BaseHeight, engravingType, feedForPenetration and
        /// PenetrationFeed, and every writer call receives this as its first argument.
        /// </summary>
        private void BuildNumericalEngraving()
        {
            // Scratch slots that are reused for different arguments from call to call. They start
            // null, so any slot not yet assigned is passed as null.
            double? valueA = null;
            double? valueB = null;
            double? valueC = null;

            // The first argument is scaled by DepthFactor * unitScale * numberHeight2 and the
            // second by unitScale alone, the same split used later for x and y. For example, with
            // unitScale 1, DepthFactor 1 and numberHeight2 2, the first stored value is doubled
            // and the second passes unchanged.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(149360) * DepthFactor * unitScale * numberHeight2,
                InterpreterRuntime.NumericConstants.ReadDouble(149368) * unitScale,
                null, null, null, null, null, null, null, null, null,
                null, null, null);

            // Depth is negated before it fills the ninth optional slot of the linear move, with
            // BaseHeight in the twelfth, and no x or y is given for this move.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, -Depth);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, BaseHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                valueA, null, null, valueB,
                null, null, null);

            // Both are reassigned before every use and hold the end point of the move being
            // written.
            double? x;
            double? y;

            // first segment
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(149376))
            {
                // In the arc branch, valueC carries the feed and valueB the height-scaled value.
                // The call below therefore receives feed, null, height-scaled value and
                // unit-scaled value in that order.
                x = InterpreterRuntime.NumericConstants.ReadDouble(149380) * DepthFactor * unitScale * numberHeight2;
                y = InterpreterRuntime.NumericConstants.ReadDouble(149388) * unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(149396) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(149404) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, feedForPenetration);
                // The trailing flag is a stored integer turned into a bool by comparing it with
                // zero.
                InterpreterRuntime.ArcMoveWriter.Write(this, x, y,
                    null, null, null, null, null, null, null, null, null,
                    valueC, null, valueB, valueA, null,
                    null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(149412) != 0);
            }
            else
            {
                // This branch swaps the roles of valueB and valueC but passes them as valueB,
                // null, valueC, valueA. Both branches thus hand the same kind of value to the same
                // argument position, while each reads its own keys.
                x = InterpreterRuntime.NumericConstants.ReadDouble(149416) * DepthFactor * unitScale * numberHeight2;
                y = InterpreterRuntime.NumericConstants.ReadDouble(149424) * unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(149432) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(149440) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, x, y,
                    null, null, null, null, null, null, null, null, null,
                    valueB, null, valueC, valueA, null,
                    null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(149448) != 0);
            }

            // This straight move uses the same scaling as the segment end points: x grows with
            // DepthFactor and numberHeight2, while y depends on unitScale only.
            x = InterpreterRuntime.NumericConstants.ReadDouble(149452) * DepthFactor * unitScale * numberHeight2;
            y = InterpreterRuntime.NumericConstants.ReadDouble(149460) * unitScale;
            // The slot is reset because after the arc branch valueB still holds the height-scaled
            // value, not the feed.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, feedForPenetration);
            // The slot is cleared directly so that the unit-scaled value left by either branch
            // does not reach the linear move's first optional slot after y.
            valueA = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, x, y,
                null, null, null, null, null, null, null, null,
                valueA, valueB,
                null, null, null);

            // second segment
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(149468))
            {
                // The second segment repeats the first segment's pattern, and only the
                // NumericConstants keys differ.
                x = InterpreterRuntime.NumericConstants.ReadDouble(149472) * DepthFactor * unitScale * numberHeight2;
                y = InterpreterRuntime.NumericConstants.ReadDouble(149480) * unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(149488) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(149496) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, x, y,
                    null, null, null, null, null, null, null, null, null,
                    valueC, null, valueB, valueA, null,
                    null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(149504) != 0);
            }
            else
            {
                x = InterpreterRuntime.NumericConstants.ReadDouble(149508) * DepthFactor * unitScale * numberHeight2;
                y = InterpreterRuntime.NumericConstants.ReadDouble(149516) * unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(149524) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(149532) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, x, y,
                    null, null, null, null, null, null, null, null, null,
                    valueB, null, valueC, valueA, null,
                    null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(149540) != 0);
            }

            // This is the same linear move pattern as after the first segment, with valueB reset
            // to feedForPenetration and valueA cleared for the same reasons.
            x = InterpreterRuntime.NumericConstants.ReadDouble(149544) * DepthFactor * unitScale * numberHeight2;
            y = InterpreterRuntime.NumericConstants.ReadDouble(149552) * unitScale;
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, feedForPenetration);
            valueA = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, x, y,
                null, null, null, null, null, null, null, null,
                valueA, valueB,
                null, null, null);

            // third segment
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(149560))
            {
                // The third segment follows the same pattern, but no linear move comes after it
                // before the closing command.
                x = InterpreterRuntime.NumericConstants.ReadDouble(149564) * DepthFactor * unitScale * numberHeight2;
                y = InterpreterRuntime.NumericConstants.ReadDouble(149572) * unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(149580) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(149588) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, x, y,
                    null, null, null, null, null, null, null, null, null,
                    valueC, null, valueB, valueA, null,
                    null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(149596) != 0);
            }
            else
            {
                x = InterpreterRuntime.NumericConstants.ReadDouble(149600) * DepthFactor * unitScale * numberHeight2;
                y = InterpreterRuntime.NumericConstants.ReadDouble(149608) * unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(149616) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(149624) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, x, y,
                    null, null, null, null, null, null, null, null, null,
                    valueB, null, valueC, valueA, null,
                    null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(149632) != 0);
            }

            // In the closing command only the third slot is set, to PenetrationFeed. valueA is
            // cleared so that the twelfth slot gets null instead of the third segment's
            // unit-scaled value.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, PenetrationFeed);
            valueA = null;
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null, valueB,
                null, null, null, null, null, null, null, null, valueA,
                null, null, null);
        }
    }
}
