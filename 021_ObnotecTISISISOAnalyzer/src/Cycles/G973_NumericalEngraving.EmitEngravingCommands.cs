/*
 * Emits the tool-path commands for a numerical engraving cycle as one fixed sequence of move
 * commands written against this macro instance. It first positions in X/Y, then makes a move that
 * carries the negated engraving depth and the total number width. After that it alternates three
 * times between a curved move and a straight move, then ends with a move that carries only the
 * penetration feed. Each coordinate comes from a value in the interpreter's numeric constant
 * table, multiplied by the instance's scale fields. For each curve, engravingType chooses between
 * the circular-move writer and the arc-move writer.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Render the macro.
        /// </summary>
        private void EmitEngravingCommands()
        {
            // Every parameter starts out null, and each writer call receives null in any slot the
            // step does not set. Once offset, extent and height are assigned they stay set, but
            // each curve reassigns all three before its call, so no value from an earlier step
            // reaches a later one.
            double? moveX;
            double? moveY;
            double? depth = null;
            double? width = null;
            double? height = null;
            double? offset = null;
            double? extent = null;
            double? feed = null;

            // X positions are scaled by numberScale, unitScale and numberHeight, while Y positions
            // are scaled by unitScale only; for example, if the table returned 0.5 with
            // numberScale 1, unitScale 2 and numberHeight 10, moveX would be 0.5 × 1 × 2 × 10 =
            // 10.
            moveX = InterpreterRuntime.NumericConstants.ReadDouble(240556) * this.numberScale * this.unitScale * this.numberHeight;
            moveY = InterpreterRuntime.NumericConstants.ReadDouble(240564) * this.unitScale;
            // The first command sets only X and Y, so it places the tool before any depth or width
            // is given.
            InterpreterRuntime.MoveCommandWriter.Write(this, moveX, moveY, null, null, null, null, null, null, null, null, null, null, null, null);

            // The depth is negated so that a positive engravingDepth field becomes a move below
            // the reference plane.
            InterpreterRuntime.NullableAssigner.Assign(ref depth, -this.engravingDepth);
            InterpreterRuntime.NullableAssigner.Assign(ref width, this.totalNumberWidth);
            // depth and width sit in their own slots of the linear-move call, and X and Y are left
            // null for this step.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, depth, null, null, width, null, null, null);

            // Each of the three branch points compares engravingType with its own table entry, so
            // the choice between the two curve writers is made separately for each curve.
            if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(240572))
            {
                moveX = InterpreterRuntime.NumericConstants.ReadDouble(240576) * this.numberScale * this.unitScale * this.numberHeight;
                moveY = InterpreterRuntime.NumericConstants.ReadDouble(240584) * this.unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.ReadDouble(240592) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref extent, InterpreterRuntime.NumericConstants.ReadDouble(240600) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref height, this.NumberHeight);
                // offset is scaled by unitScale and numberHeight but not by numberScale, and
                // extent is scaled by unitScale alone. The last argument turns an integer from the
                // table into a flag, which is true for any nonzero value.
                InterpreterRuntime.CircularMoveWriter.Write(this, moveX, moveY, null, null, null, null, null, null, null, null, null, height, null, offset, extent, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(240608) != 0);
            }
            else
            {
                // This branch fills the same argument slots as the circular branch but reads a
                // different set of table entries and calls the arc writer.
                moveX = InterpreterRuntime.NumericConstants.ReadDouble(240612) * this.numberScale * this.unitScale * this.numberHeight;
                moveY = InterpreterRuntime.NumericConstants.ReadDouble(240620) * this.unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.ReadDouble(240628) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref extent, InterpreterRuntime.NumericConstants.ReadDouble(240636) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref height, this.NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, moveX, moveY, null, null, null, null, null, null, null, null, null, height, null, offset, extent, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(240644) != 0);
            }

            // The straight moves between the curves set X, Y and height only. The offset and
            // extent values left from the previous curve are not passed here, because those slots
            // are given null.
            moveX = InterpreterRuntime.NumericConstants.ReadDouble(240648) * this.numberScale * this.unitScale * this.numberHeight;
            moveY = InterpreterRuntime.NumericConstants.ReadDouble(240656) * this.unitScale;
            InterpreterRuntime.NullableAssigner.Assign(ref height, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, moveX, moveY, null, null, null, null, null, null, null, null, null, height, null, null, null);

            // The second curve works the same way as the first, with its own table entries for
            // position, offset, extent and flag.
            if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(240664))
            {
                moveX = InterpreterRuntime.NumericConstants.ReadDouble(240668) * this.numberScale * this.unitScale * this.numberHeight;
                moveY = InterpreterRuntime.NumericConstants.ReadDouble(240676) * this.unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.ReadDouble(240684) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref extent, InterpreterRuntime.NumericConstants.ReadDouble(240692) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref height, this.NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, moveX, moveY, null, null, null, null, null, null, null, null, null, height, null, offset, extent, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(240700) != 0);
            }
            else
            {
                moveX = InterpreterRuntime.NumericConstants.ReadDouble(240704) * this.numberScale * this.unitScale * this.numberHeight;
                moveY = InterpreterRuntime.NumericConstants.ReadDouble(240712) * this.unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.ReadDouble(240720) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref extent, InterpreterRuntime.NumericConstants.ReadDouble(240728) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref height, this.NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, moveX, moveY, null, null, null, null, null, null, null, null, null, height, null, offset, extent, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(240736) != 0);
            }

            // This is the last straight segment. It joins the second curve to the third and is
            // scaled in the same way as the earlier segment.
            moveX = InterpreterRuntime.NumericConstants.ReadDouble(240740) * this.numberScale * this.unitScale * this.numberHeight;
            moveY = InterpreterRuntime.NumericConstants.ReadDouble(240748) * this.unitScale;
            InterpreterRuntime.NullableAssigner.Assign(ref height, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, moveX, moveY, null, null, null, null, null, null, null, null, null, height, null, null, null);

            // The third curve has the same structure as the other two, and its branch condition
            // again reads its own table entry.
            if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(240756))
            {
                moveX = InterpreterRuntime.NumericConstants.ReadDouble(240760) * this.numberScale * this.unitScale * this.numberHeight;
                moveY = InterpreterRuntime.NumericConstants.ReadDouble(240768) * this.unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.ReadDouble(240776) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref extent, InterpreterRuntime.NumericConstants.ReadDouble(240784) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref height, this.NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, moveX, moveY, null, null, null, null, null, null, null, null, null, height, null, offset, extent, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(240792) != 0);
            }
            else
            {
                moveX = InterpreterRuntime.NumericConstants.ReadDouble(240796) * this.numberScale * this.unitScale * this.numberHeight;
                moveY = InterpreterRuntime.NumericConstants.ReadDouble(240804) * this.unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref offset, InterpreterRuntime.NumericConstants.ReadDouble(240812) * this.unitScale * this.numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref extent, InterpreterRuntime.NumericConstants.ReadDouble(240820) * this.unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref height, this.NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, moveX, moveY, null, null, null, null, null, null, null, null, null, height, null, offset, extent, null, null, null, InterpreterRuntime.NumericConstants.ReadInt32(240828) != 0);
            }

            // feed is only assigned here, so no earlier command in the sequence carries a feed
            // value.
            InterpreterRuntime.NullableAssigner.Assign(ref feed, this.FeedForPenetration);
            // The closing command passes only the feed, with X and Y left null, so it states the
            // penetration feed rather than a new position.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, feed, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
