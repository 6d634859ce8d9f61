/*
 * Emits the tool path for one engraved character as a fixed sequence of move blocks. It issues a
 * positioning move, a linear plunge to the negated engraving depth, then three curved segments
 * separated by two straight segments, and finally a move that carries only the penetration feed.
 * Every coordinate is a stored factor, read by key from NumericConstants and multiplied by the
 * scale fields, so the shape is fixed and only its size changes. A set of nullable locals is
 * shared by all blocks, and each is set through NullableAssigner before the writer call that uses
 * it. Each curved segment chooses its writer on its own, by comparing engravingType with a
 * separately read constant.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// The method reads numberScale, unitScale, numberHeight, NumberHeight, totalNumberWidth,
        /// engravingDepth, engravingType and FeedForPenetration from the class, so these must be
        /// set before it runs. The writer calls are made strictly one after another, so moving a
        /// block changes the order in which its move is issued.
        /// </summary>
        private void WriteBlocks()
        {
            // These locals start null and live for the whole method, so a block that skipped its
            // Assign call would reuse whatever an earlier block left in them.
            double? axisValue = null;
            double? modalValue = null;
            double? depthValue = null;
            double? arcFirst = null;
            double? arcSecond = null;
            double? feedValue = null;

            // Positioning before the character
            double? startX = InterpreterRuntime.NumericConstants.ReadDouble(242804) * numberScale * unitScale * numberHeight;
            // X scales with numberScale, unitScale and numberHeight, but this second axis value
            // scales with unitScale only. For example, with a stored factor of 0.5, numberScale 2,
            // unitScale 1 and numberHeight 4, X is 0.5 × 2 × 1 × 4 = 4, while the same factor here
            // gives 0.5. Every later block follows the same pattern.
            InterpreterRuntime.NullableAssigner.Assign(ref axisValue, InterpreterRuntime.NumericConstants.ReadDouble(242812) * unitScale);
            // Only the X and second-axis values are passed here, and all other arguments are null.
            InterpreterRuntime.MoveCommandWriter.Write(this, startX, null, null, null, null, axisValue, null, null, null, null, null, null, null, null);

            // Plunge to the engraving depth
            InterpreterRuntime.NullableAssigner.Assign(ref depthValue, -engravingDepth);
            // depthValue, assigned just above, holds the negated engravingDepth, so 0.2 becomes
            // -0.2, and only this plunge uses it. modalValue takes totalNumberWidth here but
            // NumberHeight in every later block.
            InterpreterRuntime.NullableAssigner.Assign(ref modalValue, totalNumberWidth);
            // The plunge passes no X or second-axis value, only the depth and modalValue.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, depthValue, null, null, modalValue, null, null, null);

            // First curved segment
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(242820))
            {
                // The circular branch is taken when engravingType equals the stored integer.
                // arcFirst scales with unitScale and numberHeight, while arcSecond scales with
                // unitScale alone, so arcSecond does not change with character height. The
                // trailing flag is true when its own stored integer is nonzero.
                double? arcX = InterpreterRuntime.NumericConstants.ReadDouble(242824) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref axisValue, InterpreterRuntime.NumericConstants.ReadDouble(242832) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFirst, InterpreterRuntime.NumericConstants.ReadDouble(242840) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcSecond, InterpreterRuntime.NumericConstants.ReadDouble(242848) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref modalValue, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, arcX, null, null, null, null, axisValue, null, null, null, null, null, modalValue, null, arcFirst, arcSecond, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242856) != 0);
            }
            else
            {
                // This branch passes arguments in the same slots as the circular branch, but it
                // calls ArcMoveWriter and reads a different set of stored factors, so the two
                // engraving types can trace different curves.
                double? arcX = InterpreterRuntime.NumericConstants.ReadDouble(242860) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref axisValue, InterpreterRuntime.NumericConstants.ReadDouble(242868) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFirst, InterpreterRuntime.NumericConstants.ReadDouble(242876) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcSecond, InterpreterRuntime.NumericConstants.ReadDouble(242884) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref modalValue, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, arcX, null, null, null, null, axisValue, null, null, null, null, null, modalValue, null, arcFirst, arcSecond, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242892) != 0);
            }

            // First straight segment
            double? lineX = InterpreterRuntime.NumericConstants.ReadDouble(242896) * numberScale * unitScale * numberHeight;
            // This straight segment lies between the first and second curves. It passes no arc
            // values, so arcFirst and arcSecond keep their last values without being used until
            // the next curve reassigns them.
            InterpreterRuntime.NullableAssigner.Assign(ref axisValue, InterpreterRuntime.NumericConstants.ReadDouble(242904) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref modalValue, NumberHeight);
            // modalValue is reassigned to NumberHeight before each move, even though the previous
            // block already set the same property.
            InterpreterRuntime.LinearMoveWriter.Write(this, lineX, null, null, null, null, axisValue, null, null, null, null, null, modalValue, null, null, null);

            // Second curved segment
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(242912))
            {
                // The second curve repeats the first curve's choice but compares against its own
                // stored key, so each curve decides its writer independently of the others.
                double? arcX = InterpreterRuntime.NumericConstants.ReadDouble(242916) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref axisValue, InterpreterRuntime.NumericConstants.ReadDouble(242924) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFirst, InterpreterRuntime.NumericConstants.ReadDouble(242932) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcSecond, InterpreterRuntime.NumericConstants.ReadDouble(242940) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref modalValue, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, arcX, null, null, null, null, axisValue, null, null, null, null, null, modalValue, null, arcFirst, arcSecond, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242948) != 0);
            }
            else
            {
                // The fallback for the second curve reads factors distinct from both the first
                // curve's branches and the circular branch above.
                double? arcX = InterpreterRuntime.NumericConstants.ReadDouble(242952) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref axisValue, InterpreterRuntime.NumericConstants.ReadDouble(242960) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFirst, InterpreterRuntime.NumericConstants.ReadDouble(242968) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcSecond, InterpreterRuntime.NumericConstants.ReadDouble(242976) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref modalValue, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, arcX, null, null, null, null, axisValue, null, null, null, null, null, modalValue, null, arcFirst, arcSecond, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242984) != 0);
            }

            // Second straight segment
            lineX = InterpreterRuntime.NumericConstants.ReadDouble(242988) * numberScale * unitScale * numberHeight;
            // lineX is declared once and reused here, overwritten with the second straight
            // segment's factor.
            InterpreterRuntime.NullableAssigner.Assign(ref axisValue, InterpreterRuntime.NumericConstants.ReadDouble(242996) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref modalValue, NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, lineX, null, null, null, null, axisValue, null, null, null, null, null, modalValue, null, null, null);

            // Third curved segment
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(243004))
            {
                // The third curve is the last contour move before the feed block and uses the same
                // two-way choice with its own keys.
                double? arcX = InterpreterRuntime.NumericConstants.ReadDouble(243008) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref axisValue, InterpreterRuntime.NumericConstants.ReadDouble(243016) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFirst, InterpreterRuntime.NumericConstants.ReadDouble(243024) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcSecond, InterpreterRuntime.NumericConstants.ReadDouble(243032) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref modalValue, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, arcX, null, null, null, null, axisValue, null, null, null, null, null, modalValue, null, arcFirst, arcSecond, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(243040) != 0);
            }
            else
            {
                // As in the earlier fallbacks, only the writer and the stored factors differ from
                // the circular branch.
                double? arcX = InterpreterRuntime.NumericConstants.ReadDouble(243044) * numberScale * unitScale * numberHeight;
                InterpreterRuntime.NullableAssigner.Assign(ref axisValue, InterpreterRuntime.NumericConstants.ReadDouble(243052) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref arcFirst, InterpreterRuntime.NumericConstants.ReadDouble(243060) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref arcSecond, InterpreterRuntime.NumericConstants.ReadDouble(243068) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref modalValue, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, arcX, null, null, null, null, axisValue, null, null, null, null, null, modalValue, null, arcFirst, arcSecond, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(243076) != 0);
            }

            // Final move with the penetration feed
            InterpreterRuntime.NullableAssigner.Assign(ref feedValue, FeedForPenetration);
            // All coordinate arguments are null, so this block supplies only feedValue, taken from
            // FeedForPenetration just above.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, feedValue, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
