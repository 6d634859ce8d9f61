/*
 * Emits the tool path for one engraved figure as a fixed sequence of move blocks, written through
 * the interpreter runtime writers on behalf of this macro instance. Every planar coordinate is a
 * stored numeric constant looked up by index and scaled by unitScale, and the first coordinate of
 * each pair is also scaled by numberHeight. The path is cut in two strokes, an upper and a lower
 * one. Each stroke opens with an approach and a plunge to the engraving depth and closes with a
 * retract to InitialValue. At every arc, engravingType chooses between CircularMoveWriter and
 * ArcMoveWriter.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Data;
    using Macros;

    /// <summary>
    /// Numerical Engraving
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// The method reads instance members (unitScale, numberHeight, NumberHeight, numberScale,
        /// engravingDepth, totalNumberWidth, engravingType, InitialValue) but assigns none of them
        /// here. The order of the Write calls is the order of the emitted blocks, so moving a
        /// statement moves that block in the tool path.
        /// </summary>
        private void BuildEngravingBlocks3()
        {
            // These five scratch slots are reused for different roles all through the method. A
            // slot's name says nothing about which axis it holds; only its position in the next
            // Write call does. Values are never cleared between blocks, so each Write passes only
            // the slots set just before it.
            double? value1 = null;
            double? value2 = null;
            double? value3 = null;
            double? value4 = null;
            double? value5 = null;

            // approach
            InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(246556) * unitScale * numberHeight);
            // For the approach point, the first coordinate is constant × unitScale × numberHeight
            // and the second is constant × unitScale. For example, a stored 0.5 with unitScale 1
            // and numberHeight 10 gives 5 for the first coordinate, while a stored 0.5 in the
            // second stays 0.5.
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246564) * unitScale);
            // Counting this as the first argument, only the third and fourth are set, so this
            // block carries just the two planar coordinates. Here and in every other call, the
            // argument position decides the meaning, not the variable name.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, value1, value2, null, null, null, null, null, null, null, null, null, null, null);

            // plunge
            InterpreterRuntime.NullableAssigner.Assign(ref value2, -engravingDepth * numberScale);
            // The depth is negated so that a positive engravingDepth gives a negative value. For
            // example, engravingDepth 0.2 and numberScale 1 give -0.2.
            InterpreterRuntime.NullableAssigner.Assign(ref value1, totalNumberWidth);
            // The depth goes in the eighth argument and totalNumberWidth in the thirteenth. Both
            // value1 and value2 are overwritten here, so the approach coordinates are no longer
            // held.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, value2, null, null, null, null, value1, null, null, null);

            // This is the first straight cutting segment of the upper stroke, and it uses the same
            // two scaling rules as the approach point.
            InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(246572) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246580) * unitScale);
            // NumberHeight fills the thirteenth argument for every cutting move after a plunge, in
            // the slot the plunge filled with totalNumberWidth.
            InterpreterRuntime.NullableAssigner.Assign(ref value3, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, value1, value2, null, null, null, null, null, null, null, null, value3, null, null, null);

            // upper arc, first half
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(246588))
            {
                // In this branch, value3 and value2 hold the first coordinate pair and value1 and
                // value4 the second. Both pairs use the same numberHeight and unitScale scaling as
                // the straight moves.
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(246592) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246600) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(246608) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(246616) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value5, NumberHeight);
                // The second pair sits in the sixteenth and seventeenth arguments. The last
                // argument is a stored integer compared with zero, so any nonzero constant passes
                // true.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, value3, value2, null, null, null, null, null, null, null, null, value5, null, null, value1, value4, null, null, InterpreterRuntime.NumericConstants.GetInt(246624) != 0);
            }
            else
            {
                // This branch fills the same argument slots as the CircularMoveWriter branch but
                // reads different constants. Here value5/value4 form the first pair and
                // value1/value2 the second.
                InterpreterRuntime.NullableAssigner.Assign(ref value5, InterpreterRuntime.NumericConstants.GetDouble(246628) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(246636) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(246644) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246652) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, NumberHeight);
                // ArcMoveWriter takes the same argument layout as CircularMoveWriter. Both
                // branches therefore keep the first pair in the third and fourth arguments,
                // NumberHeight in the thirteenth, and the second pair in the sixteenth and
                // seventeenth.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, value5, value4, null, null, null, null, null, null, null, null, value3, null, null, value1, value2, null, null, InterpreterRuntime.NumericConstants.GetInt(246660) != 0);
            }

            // This straight segment is emitted between the two upper arc halves. value3/value2 now
            // carry the planar pair, and value1 carries NumberHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(246664) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246672) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref value1, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, value3, value2, null, null, null, null, null, null, null, null, value1, null, null, null);

            // upper arc, second half
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(246680))
            {
                // The type test is repeated against its own stored constant instead of reusing the
                // first result, so each arc half picks its writer separately.
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(246684) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246692) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(246700) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(246708) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value5, NumberHeight);
                // Here value1/value2 are the first pair and value3/value4 the second, the reverse
                // of the first half's naming. Swapping them would exchange the two coordinate
                // pairs in the emitted block.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, value1, value2, null, null, null, null, null, null, null, null, value5, null, null, value3, value4, null, null, InterpreterRuntime.NumericConstants.GetInt(246716) != 0);
            }
            else
            {
                // value5/value4 again form the first pair and value3/value2 the second. Only the
                // constant indices differ from the first upper half.
                InterpreterRuntime.NullableAssigner.Assign(ref value5, InterpreterRuntime.NumericConstants.GetDouble(246720) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(246728) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(246736) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246744) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, NumberHeight);
                // The direction flag is read from its own constant, separate from the one used by
                // the first upper half.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, value5, value4, null, null, null, null, null, null, null, null, value1, null, null, value3, value2, null, null, InterpreterRuntime.NumericConstants.GetInt(246752) != 0);
            }

            // This straight segment closes the upper stroke just before the retract to
            // InitialValue.
            InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(246756) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246764) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref value3, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, value1, value2, null, null, null, null, null, null, null, null, value3, null, null, null);

            // retract
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);

            // approach the lower half
            InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(246772) * unitScale * numberHeight);
            // The second stroke starts after that retract. The approach pair reuses value3/value2,
            // and value1 still holds NumberHeight, which this call does not pass.
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246780) * unitScale);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, value3, value2, null, null, null, null, null, null, null, null, null, null, null);

            // plunge
            InterpreterRuntime.NullableAssigner.Assign(ref value2, -engravingDepth * numberScale);
            // The plunge uses the same depth formula as the upper plunge, so both strokes cut to
            // the same depth. totalNumberWidth again takes the thirteenth argument.
            InterpreterRuntime.NullableAssigner.Assign(ref value3, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, value2, null, null, null, null, value3, null, null, null);

            // lower arc, first half
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(246788))
            {
                // Unlike the upper stroke, no straight segment follows this plunge. The first
                // lower arc begins where the plunge left the tool.
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(246792) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246800) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(246808) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(246816) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value5, NumberHeight);
                // The argument layout matches the upper arcs, but all of its constants are read
                // from separate indices.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, value3, value2, null, null, null, null, null, null, null, null, value5, null, null, value1, value4, null, null, InterpreterRuntime.NumericConstants.GetInt(246824) != 0);
            }
            else
            {
                // In the ArcMoveWriter branch of the lower stroke, value5/value4 form the first
                // pair and value1/value2 the second.
                InterpreterRuntime.NullableAssigner.Assign(ref value5, InterpreterRuntime.NumericConstants.GetDouble(246828) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(246836) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(246844) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246852) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, value5, value4, null, null, null, null, null, null, null, null, value3, null, null, value1, value2, null, null, InterpreterRuntime.NumericConstants.GetInt(246860) != 0);
            }

            // This straight segment is emitted between the two lower arc halves, with the same
            // slot roles as its upper counterpart.
            InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(246864) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246872) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref value1, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, value3, value2, null, null, null, null, null, null, null, null, value1, null, null, null);

            // lower arc, second half
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(246880))
            {
                // For the second lower half, value1/value2 form the first pair and value3/value4
                // the second.
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(246884) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246892) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(246900) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(246908) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value5, NumberHeight);
                // The flag is again a stored integer tested against zero.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, value1, value2, null, null, null, null, null, null, null, null, value5, null, null, value3, value4, null, null, InterpreterRuntime.NumericConstants.GetInt(246916) != 0);
            }
            else
            {
                // The arc branch again fills value5/value4 first and value3/value2 second.
                InterpreterRuntime.NullableAssigner.Assign(ref value5, InterpreterRuntime.NumericConstants.GetDouble(246920) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.GetDouble(246928) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.GetDouble(246936) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246944) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, NumberHeight);
                // Its layout is the same as the ArcMoveWriter call for the second upper half, with
                // only the constant indices changed.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, value5, value4, null, null, null, null, null, null, null, null, value1, null, null, value3, value2, null, null, InterpreterRuntime.NumericConstants.GetInt(246952) != 0);
            }

            // This is the last cutting block. After it, the method's final retract leaves the tool
            // at InitialValue.
            InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.GetDouble(246956) * unitScale * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.GetDouble(246964) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref value3, NumberHeight);
            // NumberHeight, held in value3, takes the thirteenth argument as in every other
            // cutting move.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, value1, value2, null, null, null, null, null, null, null, null, value3, null, null, null);

            // retract
            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
