/*
 * Writes one fixed stretch of an engraving toolpath by calling the interpreter's move writers in a
 * set order. The order is a positioning move, a depth move, three groups of curved moves separated
 * by two straight cutting moves, and a closing move that sets only numberHeight. Every coordinate
 * is a constant looked up by integer key in InterpreterRuntime.NumericConstants and multiplied by
 * unitScale. Every second coordinate is also multiplied by numberHeight2, so those values grow
 * with the number height. Three checks of engravingType choose, for each curved group, which
 * writers are called and which constant keys are read. Five nullable locals act as reusable
 * argument slots, and each is assigned just before the call that reads it.
 */
#region Using Directives


using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

#endregion Using Directives

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{


    /// <summary>
    /// Grabado numérico
    /// </summary>
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Writes a fixed sequence of linear and arc moves of the engraving path.
        /// </summary>
        private void BuildEngravingSequence6()
        {
            // The names of these locals carry no fixed role. The same local holds a plain
            // coordinate in one move, a height-scaled one in another, and feedForPenetration in a
            // third. When editing, trace the argument position each local lands in rather than
            // trusting its name.
            double? first = null;
            double? second = null;
            double? third = null;
            double? fourth = null;
            double? fifth = null;

            // Each coordinate is a constant times unitScale, and the next line also multiplies by
            // numberHeight2. If a constant were 0.25, with unitScale 1 and numberHeight2 8, the
            // slot would get 0.25 and the next would get 2. Doubling numberHeight2 changes only
            // the height-scaled values.
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(153436) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(153444) * unitScale * numberHeight2);
            // In the positioning move, the height-scaled value goes in the position right after
            // the leading null and the plain value in the one after it. Every later move keeps
            // this height-scaled-then-plain pairing, even though the local names swap.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, null, null, null);

            // Depth is negated, so a Depth of 2 with DepthFactor 1 gives -2. second can be
            // overwritten here because the previous write has already consumed it.
            InterpreterRuntime.NullableAssigner.Assign(ref second, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref first, BaseHeight);
            // This move sets only two arguments: the depth in the seventh position after this, and
            // BaseHeight in the twelfth. The twelfth is the position where the later moves pass
            // feedForPenetration.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, second, null, null, null, null, first, null, null, null);

            // In the first curved group, a match writes arc, arc, circular, and otherwise the
            // group is circular, circular, arc. Each branch reads its own set of constant keys, so
            // editing one branch's geometry leaves the other untouched.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(153452))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(153456) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(153464) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(153472) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(153480) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, feedForPenetration);
                // The end point sits in the two positions after the leading null and the feed in
                // the twelfth. A second height-scaled/plain pair sits in the fifteenth and
                // sixteenth. The final boolean is a constant tested against zero.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, fifth, null, null, fourth, third, null, null, InterpreterRuntime.NumericConstants.GetInt(153488) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref fifth, InterpreterRuntime.NumericConstants.GetDouble(153492) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(153500) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(153508) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(153516) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref first, feedForPenetration);
                // The layout is unchanged but the locals rotate: fourth/fifth give the end point,
                // first carries the feed, and second/third fill the second pair.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, fourth, fifth, null, null, null, null, null, null, null, null, first, null, null, second, third, null, null, InterpreterRuntime.NumericConstants.GetInt(153524) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(153528) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(153536) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(153544) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(153552) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, feedForPenetration);
                // CircularMoveWriter is called with exactly the same argument layout as
                // ArcMoveWriter here, so swapping one for the other changes only the writer.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, fifth, null, null, fourth, third, null, null, InterpreterRuntime.NumericConstants.GetInt(153560) != 0);
            }
            else
            {
                // The same five-value pattern is used here, read from this branch's own keys,
                // starting with fifth and fourth as the end point.
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, InterpreterRuntime.NumericConstants.GetDouble(153564) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(153572) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(153580) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(153588) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref first, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, fourth, fifth, null, null, null, null, null, null, null, null, first, null, null, second, third, null, null, InterpreterRuntime.NumericConstants.GetInt(153596) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(153600) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(153608) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(153616) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(153624) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, feedForPenetration);
                // Locals return to the arrangement used for the first arc of the other branch:
                // second/first end point, fifth feed, fourth/third pair.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, fifth, null, null, fourth, third, null, null, InterpreterRuntime.NumericConstants.GetInt(153632) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref fifth, InterpreterRuntime.NumericConstants.GetDouble(153636) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(153644) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(153652) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(153660) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref first, feedForPenetration);
                // This branch ends on an arc where the other ends on a circular move. Whichever
                // branch ran, the straight move below follows it.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, fourth, fifth, null, null, null, null, null, null, null, null, first, null, null, second, third, null, null, InterpreterRuntime.NumericConstants.GetInt(153668) != 0);
            }

            // Both branches rejoin here for a straight cutting move to a point from two constants,
            // at feedForPenetration.
            InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(153672) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(153680) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref third, feedForPenetration);
            // The straight-move layout matches the one used for the depth move, now with the end
            // point in the first two positions after the leading null and the feed in the twelfth.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, third, null, null, null);

            // The second curved group is a single move: circular on a match, arc otherwise. Its
            // comparison key differs from the first group's, and nothing in this method ties the
            // two tests to the same outcome.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(153688))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(153692) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(153700) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(153708) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(153716) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, feedForPenetration);
                // Here third holds the plain end coordinate and first holds the plain coordinate
                // of the second pair. The positions stay fixed while the names rotate again.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, fifth, null, null, fourth, first, null, null, InterpreterRuntime.NumericConstants.GetInt(153724) != 0);
            }
            else
            {
                // The arc alternative reads its own keys. third ends up carrying the feed, so the
                // feed slot is again filled by whichever local is free.
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, InterpreterRuntime.NumericConstants.GetDouble(153728) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(153736) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(153744) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(153752) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref third, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, fourth, fifth, null, null, null, null, null, null, null, null, third, null, null, second, first, null, null, InterpreterRuntime.NumericConstants.GetInt(153760) != 0);
            }

            // The second straight cutting move uses the same layout as the first: a
            // height-scaled/plain end point and the feed in the twelfth position.
            InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(153764) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(153772) * unitScale * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref first, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, first, null, null, null);

            // The third curved group uses the same one-move choice as the second, driven by yet
            // another comparison key.
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(153780))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first, InterpreterRuntime.NumericConstants.GetDouble(153784) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(153792) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(153800) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(153808) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, feedForPenetration);
                // This move is identical in layout to the circular move of the second group, with
                // second/first as the end point and fourth/third as the second pair.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, fifth, null, null, fourth, third, null, null, InterpreterRuntime.NumericConstants.GetInt(153816) != 0);
            }
            else
            {
                // For the arc alternative, all five locals are reassigned, so nothing from the
                // earlier moves leaks into this call.
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, InterpreterRuntime.NumericConstants.GetDouble(153820) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.GetDouble(153828) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.GetDouble(153836) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.GetDouble(153844) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref first, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, fourth, fifth, null, null, null, null, null, null, null, null, first, null, null, second, third, null, null, InterpreterRuntime.NumericConstants.GetInt(153852) != 0);
            }

            // The closing move sets only the leading position, to numberHeight rather than
            // numberHeight2, and passes null everywhere else. Unlike the opening positioning move,
            // this leading position is not null here.
            InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
