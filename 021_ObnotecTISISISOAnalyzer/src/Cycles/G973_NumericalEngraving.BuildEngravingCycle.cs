/*
 * Emits the toolpath for one engraved digit as a fixed chain of move writes: an approach, a plunge
 * to depth, a curved stroke, a straight move, a second curved stroke, a closing straight move and
 * a final move carrying the penetration feed. Positions come from looked-up constants multiplied
 * by numberScale, unitScale and numberHeight, while offsets are multiplied by unitScale alone.
 * Each curved stroke compares engravingType with its own constant to choose between the circular
 * writer and the arc writer. Every write passes this, so the moves are emitted in the order of the
 * calls.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    /// <summary>
    ///     Numbering (chiffrage numérique)
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Methods

        /// <summary>
        /// Takes no arguments and returns nothing; it reads the scale, depth, width, height and
        /// feed members as they stand when it is called.
        /// </summary>
        private void BuildEngravingCycle()
        {
            // Approach
            double? approachPosition = InterpreterRuntime.NumericConstants.GetDouble(241688) * numberScale * unitScale * numberHeight;
            double? approachOffset = null;
            // The offset is scaled by unitScale only, not by numberScale or numberHeight: with
            // unitScale 2, a looked-up factor k gives 2k whatever the digit size.
            InterpreterRuntime.NullableAssigner.Assign(ref approachOffset, InterpreterRuntime.NumericConstants.GetDouble(241696) * unitScale);
            // Only the position and offset slots are given, and this write comes before the
            // plunge, so the tool reaches the start point before it goes down.
            InterpreterRuntime.MoveCommandWriter.Write(this, approachPosition, null, null, null, null, approachOffset, null, null, null, null, null, null, null, null);

            // Plunge to the engraving depth
            double? plungeDepth = null;
            double? numberWidth = null;
            // The depth is negated, so an engravingDepth of 0.2 becomes a plunge value of -0.2.
            InterpreterRuntime.NullableAssigner.Assign(ref plungeDepth, -engravingDepth);
            // totalNumberWidth is passed along with the plunge in a later slot of the linear
            // writer.
            InterpreterRuntime.NullableAssigner.Assign(ref numberWidth, totalNumberWidth);
            // No position or offset is passed to this linear write; only the depth and the width
            // slots are filled.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, plungeDepth, null, null, numberWidth, null, null, null);

            // First curved stroke
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(241704))
            {
                // Position scales with numberScale, unitScale and numberHeight together: with
                // numberScale 2, unitScale 1 and numberHeight 5, a looked-up factor k gives 10k.
                double? position = InterpreterRuntime.NumericConstants.GetDouble(241708) * numberScale * unitScale * numberHeight;
                double? offset = null;
                double? scaledHeight = null;
                double? scaledOffset = null;
                double? height = null;
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(241716) * unitScale);
                // scaledHeight follows unitScale and the digit height but, unlike position, not
                // numberScale.
                InterpreterRuntime.NullableAssigner.Assign(ref scaledHeight, InterpreterRuntime.NumericConstants.GetDouble(241724) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref scaledOffset, InterpreterRuntime.NumericConstants.GetDouble(241732) * unitScale);
                // The height slot takes the NumberHeight property, while the factors above use the
                // numberHeight field.
                InterpreterRuntime.NullableAssigner.Assign(ref height, NumberHeight);
                // The last argument is true whenever the looked-up integer is nonzero.
                InterpreterRuntime.CircularMoveWriter.Write(this, position, null, null, null, null, offset, null, null, null, null, null, height, null, scaledHeight, scaledOffset, null, null, null, InterpreterRuntime.NumericConstants.GetInt(241740) != 0);
            }
            else
            {
                // Same argument layout as the other branch, but with its own constants and written
                // through ArcMoveWriter instead of CircularMoveWriter.
                double? position = InterpreterRuntime.NumericConstants.GetDouble(241744) * numberScale * unitScale * numberHeight;
                double? offset = null;
                double? scaledHeight = null;
                double? scaledOffset = null;
                double? height = null;
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(241752) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref scaledHeight, InterpreterRuntime.NumericConstants.GetDouble(241760) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref scaledOffset, InterpreterRuntime.NumericConstants.GetDouble(241768) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref height, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, position, null, null, null, null, offset, null, null, null, null, null, height, null, scaledHeight, scaledOffset, null, null, null, InterpreterRuntime.NumericConstants.GetInt(241776) != 0);
            }

            // Straight move between the strokes
            double? middlePosition = InterpreterRuntime.NumericConstants.GetDouble(241780) * numberScale * unitScale * numberHeight;
            double? middleOffset = null;
            double? middleHeight = null;
            // As with the other offsets, only unitScale applies here.
            InterpreterRuntime.NullableAssigner.Assign(ref middleOffset, InterpreterRuntime.NumericConstants.GetDouble(241788) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref middleHeight, NumberHeight);
            // Links the end of the first curved stroke to the start of the second, with position,
            // offset and height set.
            InterpreterRuntime.LinearMoveWriter.Write(this, middlePosition, null, null, null, null, middleOffset, null, null, null, null, null, middleHeight, null, null, null);

            // Second curved stroke
            if (engravingType == InterpreterRuntime.NumericConstants.GetInt(241796))
            {
                // engravingType is compared again against a separate constant, so the code does
                // not bind this stroke's writer choice to the first stroke's.
                double? position = InterpreterRuntime.NumericConstants.GetDouble(241800) * numberScale * unitScale * numberHeight;
                double? offset = null;
                double? scaledHeight = null;
                double? scaledOffset = null;
                double? height = null;
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(241808) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref scaledHeight, InterpreterRuntime.NumericConstants.GetDouble(241816) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref scaledOffset, InterpreterRuntime.NumericConstants.GetDouble(241824) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref height, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, position, null, null, null, null, offset, null, null, null, null, null, height, null, scaledHeight, scaledOffset, null, null, null, InterpreterRuntime.NumericConstants.GetInt(241832) != 0);
            }
            else
            {
                double? position = InterpreterRuntime.NumericConstants.GetDouble(241836) * numberScale * unitScale * numberHeight;
                double? offset = null;
                double? scaledHeight = null;
                double? scaledOffset = null;
                double? height = null;
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.GetDouble(241844) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref scaledHeight, InterpreterRuntime.NumericConstants.GetDouble(241852) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref scaledOffset, InterpreterRuntime.NumericConstants.GetDouble(241860) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref height, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, position, null, null, null, null, offset, null, null, null, null, null, height, null, scaledHeight, scaledOffset, null, null, null, InterpreterRuntime.NumericConstants.GetInt(241868) != 0);
            }

            // Straight move at the end of the digit
            double? endPosition = InterpreterRuntime.NumericConstants.GetDouble(241872) * numberScale * unitScale * numberHeight;
            double? endOffset = null;
            double? endHeight = null;
            InterpreterRuntime.NullableAssigner.Assign(ref endOffset, InterpreterRuntime.NumericConstants.GetDouble(241880) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref endHeight, NumberHeight);
            // Closes the digit with a linear move built like the middle one, from its own
            // constants.
            InterpreterRuntime.LinearMoveWriter.Write(this, endPosition, null, null, null, null, endOffset, null, null, null, null, null, endHeight, null, null, null);

            // Retract at the penetration feed
            double? penetrationFeed = null;
            // FeedForPenetration is read only at this point, so its value at the end of the cycle
            // is what the last move carries.
            InterpreterRuntime.NullableAssigner.Assign(ref penetrationFeed, FeedForPenetration);
            // Only the third slot is given, holding the feed; no position or offset is passed
            // here, unlike the approach that used the same writer.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, penetrationFeed, null, null, null, null, null, null, null, null, null, null, null);
        }

        #endregion
    }
}
