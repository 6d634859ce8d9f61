/*
 * Emits the command sequence for engraving a number by calling the runtime's move writers in a
 * fixed order. Each call passes this instance and a long list of mostly null arguments. Positions
 * come from values in the runtime's numeric constant table, scaled by the instance's number scale,
 * unit scale and number height fields. Both methods open with a move command and a linear move
 * that carries the depth and total width, and both close with a command that sets the penetration
 * feed. The mirrored variant adds one curved move, either circular or arc, chosen by engraving
 * type.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Macros;

    /// <summary>
    /// Engraving of a number
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Each scaled first argument is the table value × numberScale × unitScale × numberHeight,
        /// so a table value of 0.5 with scales 2 and 1 and a height of 10 gives 10. The partner
        /// argument is the table value × unitScale only, so it does not grow with the number's
        /// size.
        /// </summary>
        private void BuildEngravingPasses()
        {
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(241888) * this.numberScale * this.unitScale * this.numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(241896) * this.unitScale,
                null, null, null, null, null,
                null, null, null);

            // The engraving depth is passed negated, so a depth of 2 becomes -2. The same call
            // carries the total number width, and no scaled position is given.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                -this.engravingDepth,
                null, null,
                this.totalNumberWidth,
                null, null, null);

            // These two linear moves differ only in their table values. Both pass the NumberHeight
            // property in the same argument slot.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(241904) * this.numberScale * this.unitScale * this.numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(241912) * this.unitScale,
                null, null, null, null, null,
                this.NumberHeight,
                null, null, null);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(241920) * this.numberScale * this.unitScale * this.numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(241928) * this.unitScale,
                null, null, null, null, null,
                this.NumberHeight,
                null, null, null);

            // Only the penetration feed argument is set here. This call follows every move of the
            // pass.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null,
                this.FeedForPenetration,
                null, null, null, null, null, null, null, null,
                null, null, null);
        }

        /// <summary>
        /// Uses the same frame as BuildEngravingPasses but reads its own table values. It inserts
        /// one curved move between the depth move and the two closing linear moves.
        /// </summary>
        private void BuildMirroredEngravingPasses()
        {
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(241936) * this.numberScale * this.unitScale * this.numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(241944) * this.unitScale,
                null, null, null, null, null,
                null, null, null);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                -this.engravingDepth,
                null, null,
                this.totalNumberWidth,
                null, null, null);

            // If engravingType equals the integer read from the table, the circular writer is
            // used. Any other value selects the arc writer.
            if (this.engravingType == InterpreterRuntime.NumericConstants.ReadInt32(241952))
            {
                // After the scaled position pair, the curved move takes a second pair. The first
                // value is scaled by unitScale and numberHeight but not numberScale, and the
                // second by unitScale only. The last argument is true when its table integer is
                // nonzero.
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(241956) * this.numberScale * this.unitScale * this.numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(241964) * this.unitScale,
                    null, null, null, null, null,
                    this.NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(241972) * this.unitScale * this.numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(241980) * this.unitScale,
                    null,
                    null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(241988) != 0);
            }
            else
            {
                // Same argument layout as the circular branch, but with its own table values, so
                // the geometry and the final flag can differ between the two branches.
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(241992) * this.numberScale * this.unitScale * this.numberHeight,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242000) * this.unitScale,
                    null, null, null, null, null,
                    this.NumberHeight,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(242008) * this.unitScale * this.numberHeight,
                    InterpreterRuntime.NumericConstants.ReadDouble(242016) * this.unitScale,
                    null,
                    null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(242024) != 0);
            }

            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242028) * this.numberScale * this.unitScale * this.numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242036) * this.unitScale,
                null, null, null, null, null,
                this.NumberHeight,
                null, null, null);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(242044) * this.numberScale * this.unitScale * this.numberHeight,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(242052) * this.unitScale,
                null, null, null, null, null,
                this.NumberHeight,
                null, null, null);

            // Ends the mirrored pass the same way BuildEngravingPasses ends, by setting the
            // penetration feed.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null,
                this.FeedForPenetration,
                null, null, null, null, null, null, null, null,
                null, null, null);
        }
    }
}
