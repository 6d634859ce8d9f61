/*
 * Generates the tool path for engraving a digit as a series of move commands written through the
 * interpreter runtime writers. One method builds a shape from straight strokes only; the other
 * starts with a curved stroke and then adds straight ones. Both follow the same order: a
 * positioning move to a start point, a linear plunge to the engraving depth, the strokes, and a
 * move back to InitialValue. Coordinates come from fixed constants multiplied by unitScale, and
 * the height-dependent ones are also multiplied by numberHeight and passed through ScaleToHeight.
 * The nullable locals are reused from move to move, so each Write sees only the values assigned
 * just before it.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Numerotación. El punzón marca los números 0, 1, 2, 3, 4, 5, 6, 7, 8 y 9. La
    /// cifra se define a través del parámetro N.
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Private Methods

        /// <summary>
        /// Emits a straight engraving segment: approach, plunge, the two strokes and the return.
        /// </summary>
        private void EmitEngravingSegment()
        {
            // first holds the height-scaled start coordinate and second holds the width-scaled
            // one. third is declared here but stays null for this move, so its slot in the
            // positioning call carries no value.
            double? first = null;
            InterpreterRuntime.NullableAssigner.Assign(ref first, this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248632) * this.unitScale * this.numberHeight));
            double? second = null;
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248640) * this.unitScale);
            double? third = null;
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, second, null, null, first, null, null, null, null, third, null, null, null);

            ////Plunging to the engraving depth
            InterpreterRuntime.NullableAssigner.Assign(ref second, -this.engravingDepth * this.numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, this.totalNumberWidth);
            // The plunge passes second, which now holds the negative depth scaled by numberScale,
            // and first, which now holds totalNumberWidth. For example, engravingDepth 0.5 and
            // numberScale 2 give -1.0. Both values go in different argument slots than in the
            // positioning move.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, second, null, null, null, null, first, null, null, null);

            ////Painting the first stroke
            InterpreterRuntime.NullableAssigner.Assign(ref first, this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248648) * this.unitScale * this.numberHeight));
            // The end point of the first stroke is built the same way as the start point but from
            // other constants. third is set to NumberHeight and passed in the thirteenth slot.
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248656) * this.unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref third, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, second, null, null, first, null, null, null, null, null, third, null, null, null);

            ////Painting the second stroke
            InterpreterRuntime.NullableAssigner.Assign(ref third, this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248664) * this.unitScale * this.numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248672) * this.unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, this.NumberHeight);
            // first and third swap roles here. third now holds the height-scaled coordinate and
            // first holds NumberHeight, but they are passed in the same slots the first stroke
            // used, so the writer receives the same kind of value in each position.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, second, null, null, third, null, null, null, null, null, first, null, null, null);

            ////Returning
            InterpreterRuntime.MoveCommandWriter.Write(this, this.InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        /// <summary>
        /// Emits an engraving with a curved stroke, cut as a circular or an arc move depending on the engraving type.
        /// </summary>
        private void EmitEngravingByType()
        {
            // Starts with the same positioning sequence as EmitEngravingSegment, but with its own
            // constants.
            double? first = null;
            InterpreterRuntime.NullableAssigner.Assign(ref first, this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248680) * this.unitScale * this.numberHeight));
            double? second = null;
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248688) * this.unitScale);
            double? third = null;
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, second, null, null, first, null, null, null, null, third, null, null, null);

            ////Plunging to the engraving depth
            InterpreterRuntime.NullableAssigner.Assign(ref second, -this.engravingDepth * this.numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, this.totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, second, null, null, null, null, first, null, null, null);

            ////Painting the curved stroke
            double? fourth = null, fifth = null;
            // engravingType is compared against a constant. A match sends the curved stroke
            // through CircularMoveWriter, and any other value sends it through ArcMoveWriter.
            if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(248696))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref first, this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248700) * this.unitScale * this.numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248708) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.ReadDouble(248716) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.ReadDouble(248724) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, this.NumberHeight);
                // Besides the end point, this writer receives two more coordinates in the
                // sixteenth and seventeenth slots: third, scaled by numberHeight, and fourth,
                // scaled only by unitScale. Its final boolean comes from whether a constant is
                // non-zero.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, second, null, null, first, null, null, null, null, null, fifth, null, null, third, fourth, null, null, InterpreterRuntime.NumericConstants.ReadInt32(248732) != 0);
            }
            else
            {
                // This branch fills the locals in a different order: fifth holds the height-scaled
                // end coordinate and fourth the width one. The arc call then places each value in
                // the same slot the circular call uses, so both writers get the same argument
                // layout.
                InterpreterRuntime.NullableAssigner.Assign(ref fifth, this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248736) * this.unitScale * this.numberHeight));
                InterpreterRuntime.NullableAssigner.Assign(ref fourth, InterpreterRuntime.NumericConstants.ReadDouble(248744) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref third, InterpreterRuntime.NumericConstants.ReadDouble(248752) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248760) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref first, this.NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, fourth, null, null, fifth, null, null, null, null, null, first, null, null, third, second, null, null, InterpreterRuntime.NumericConstants.ReadInt32(248768) != 0);
            }

            ////Painting the first straight stroke
            InterpreterRuntime.NullableAssigner.Assign(ref first, this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248772) * this.unitScale * this.numberHeight));
            // The straight strokes after the curve reuse first, second and third whichever branch
            // ran, because each one is reassigned before it is written.
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248780) * this.unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref third, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, second, null, null, first, null, null, null, null, null, third, null, null, null);

            ////Painting the second straight stroke
            InterpreterRuntime.NullableAssigner.Assign(ref third, this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(248788) * this.unitScale * this.numberHeight));
            InterpreterRuntime.NullableAssigner.Assign(ref second, InterpreterRuntime.NumericConstants.ReadDouble(248796) * this.unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref first, this.NumberHeight);
            // As in the segment method, third and first swap roles so that the slot layout matches
            // the previous stroke.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, second, null, null, third, null, null, null, null, null, first, null, null, null);

            ////Returning
            InterpreterRuntime.MoveCommandWriter.Write(this, this.InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }

        #endregion Private Methods
    }
}
