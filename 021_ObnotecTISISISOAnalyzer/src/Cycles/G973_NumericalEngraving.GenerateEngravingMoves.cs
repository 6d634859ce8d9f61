/*
 * Emits a fixed toolpath as a chain of writer calls on this macro instance: a positioning move, a
 * move carrying the depth and total width, straight segments, and two curved segments whose writer
 * depends on engravingType, ending with a MoveCommandWriter call that passes InitialValue. Each
 * coordinate is a factor fetched from NumericConstants by key and scaled at call time, so the
 * shape stays fixed while its size follows unitScale, numberHeight and numberScale. Five nullable
 * locals are reassigned through NullableAssigner and reused from call to call, each set just
 * before the call that reads it.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    using MacroFunctionBase = Obnotec.TISIS.ISOAnalyzer.Macros.MacroFunctionBase;
    using NullableAssigner = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.NullableAssigner;
    using NumericConstants = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.NumericConstants;
    using MoveCommandWriter = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.MoveCommandWriter;
    using LinearMoveWriter = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.LinearMoveWriter;
    using ArcMoveWriter = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.ArcMoveWriter;
    using CircularMoveWriter = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.CircularMoveWriter;

    /// <summary> Numerical engraving. (TISIS) </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Methods

        /// <summary> Generates the engraving moves. (TISIS) </summary>
        private void GenerateEngravingMoves()
        {
            // The writers take the macro instance as their first argument; this local only names
            // the instance for those calls.
            G973_NumericalEngraving function = this;

            double? valueA = null;
            // The first coordinate of each pair is scaled by unitScale and numberHeight, the
            // second by unitScale alone, so numberHeight stretches the path along the first
            // coordinate only; with unitScale 2 and numberHeight 5 the looked-up factor is
            // multiplied by 10 here and by 2 on the next line.
            NullableAssigner.Assign(ref valueA, NumericConstants.GetDouble(247052) * this.unitScale * this.numberHeight);
            double? valueB = null;
            NullableAssigner.Assign(ref valueB, NumericConstants.GetDouble(247060) * this.unitScale);
            // Only the two scaled coordinates are set on this first move; every other argument
            // stays null.
            MoveCommandWriter.Write(function, null, valueA, valueB, null, null, null, null, null, null, null, null, null, null, null);

            // Depth is negated and scaled by numberScale, so an engravingDepth of 0.5 with
            // numberScale 2 gives -1; it goes in the eighth argument, while totalNumberWidth fills
            // the thirteenth, the position later calls fill with NumberHeight.
            NullableAssigner.Assign(ref valueB, -this.engravingDepth * this.numberScale);
            NullableAssigner.Assign(ref valueA, this.totalNumberWidth);
            LinearMoveWriter.Write(function, null, null, null, null, null, null, valueB, null, null, null, null, valueA, null, null, null);

            double? valueC = null;
            // Each straight segment follows one pattern: a scaled coordinate pair in the third and
            // fourth arguments plus NumberHeight in the thirteenth. That value is the NumberHeight
            // property, not the numberHeight field used in the scaling.
            NullableAssigner.Assign(ref valueA, NumericConstants.GetDouble(247068) * this.unitScale * this.numberHeight);
            NullableAssigner.Assign(ref valueB, NumericConstants.GetDouble(247076) * this.unitScale);
            NullableAssigner.Assign(ref valueC, this.NumberHeight);
            LinearMoveWriter.Write(function, null, valueA, valueB, null, null, null, null, null, null, null, null, valueC, null, null, null);

            double? valueD = null;
            double? valueE = null;
            // A match with the looked-up integer selects ArcMoveWriter for this curved segment,
            // and any other engravingType selects CircularMoveWriter; both branches fill the same
            // argument positions from different constant keys.
            if (this.engravingType == NumericConstants.GetInt(247084))
            {
                NullableAssigner.Assign(ref valueC, NumericConstants.GetDouble(247088) * this.unitScale * this.numberHeight);
                NullableAssigner.Assign(ref valueB, NumericConstants.GetDouble(247096) * this.unitScale);
                NullableAssigner.Assign(ref valueA, NumericConstants.GetDouble(247104) * this.unitScale * this.numberHeight);
                NullableAssigner.Assign(ref valueD, NumericConstants.GetDouble(247112) * this.unitScale);
                NullableAssigner.Assign(ref valueE, this.NumberHeight);
                // The third and fourth arguments get the end pair, the sixteenth and seventeenth a
                // second scaled pair, and the last a flag that is true when its looked-up integer
                // is nonzero.
                ArcMoveWriter.Write(function, null, valueC, valueB, null, null, null, null, null, null, null, null, valueE, null, null, valueA, valueD, null, null, NumericConstants.GetInt(247120) != 0);
            }
            else
            {
                NullableAssigner.Assign(ref valueE, NumericConstants.GetDouble(247124) * this.unitScale * this.numberHeight);
                NullableAssigner.Assign(ref valueD, NumericConstants.GetDouble(247132) * this.unitScale);
                NullableAssigner.Assign(ref valueA, NumericConstants.GetDouble(247140) * this.unitScale * this.numberHeight);
                NullableAssigner.Assign(ref valueB, NumericConstants.GetDouble(247148) * this.unitScale);
                NullableAssigner.Assign(ref valueC, this.NumberHeight);
                CircularMoveWriter.Write(function, null, valueE, valueD, null, null, null, null, null, null, null, null, valueC, null, null, valueA, valueB, null, null, NumericConstants.GetInt(247156) != 0);
            }

            // valueD is cleared here, and both branches below assign it again before it is read.
            valueD = null;
            NullableAssigner.Assign(ref valueC, NumericConstants.GetDouble(247160) * this.unitScale * this.numberHeight);
            NullableAssigner.Assign(ref valueB, NumericConstants.GetDouble(247168) * this.unitScale);
            NullableAssigner.Assign(ref valueA, this.NumberHeight);
            LinearMoveWriter.Write(function, null, valueC, valueB, null, null, null, null, null, null, null, null, valueA, null, null, null);

            // The second curved segment makes the same choice with its own key, so this comparison
            // need not agree with the earlier one.
            if (this.engravingType == NumericConstants.GetInt(247176))
            {
                NullableAssigner.Assign(ref valueA, NumericConstants.GetDouble(247180) * this.unitScale * this.numberHeight);
                NullableAssigner.Assign(ref valueB, NumericConstants.GetDouble(247188) * this.unitScale);
                NullableAssigner.Assign(ref valueC, NumericConstants.GetDouble(247196) * this.unitScale * this.numberHeight);
                NullableAssigner.Assign(ref valueD, NumericConstants.GetDouble(247204) * this.unitScale);
                NullableAssigner.Assign(ref valueE, this.NumberHeight);
                ArcMoveWriter.Write(function, null, valueA, valueB, null, null, null, null, null, null, null, null, valueE, null, null, valueC, valueD, null, null, NumericConstants.GetInt(247212) != 0);
            }
            else
            {
                NullableAssigner.Assign(ref valueE, NumericConstants.GetDouble(247216) * this.unitScale * this.numberHeight);
                NullableAssigner.Assign(ref valueD, NumericConstants.GetDouble(247224) * this.unitScale);
                NullableAssigner.Assign(ref valueC, NumericConstants.GetDouble(247232) * this.unitScale * this.numberHeight);
                NullableAssigner.Assign(ref valueB, NumericConstants.GetDouble(247240) * this.unitScale);
                NullableAssigner.Assign(ref valueA, this.NumberHeight);
                CircularMoveWriter.Write(function, null, valueE, valueD, null, null, null, null, null, null, null, null, valueA, null, null, valueC, valueB, null, null, NumericConstants.GetInt(247248) != 0);
            }

            // The closing straight segments swap which local holds which value, but each call
            // still gets the height-scaled coordinate third, the unit-scaled one fourth and
            // NumberHeight thirteenth.
            NullableAssigner.Assign(ref valueA, NumericConstants.GetDouble(247252) * this.unitScale * this.numberHeight);
            NullableAssigner.Assign(ref valueB, NumericConstants.GetDouble(247260) * this.unitScale);
            NullableAssigner.Assign(ref valueC, this.NumberHeight);
            LinearMoveWriter.Write(function, null, valueA, valueB, null, null, null, null, null, null, null, null, valueC, null, null, null);

            NullableAssigner.Assign(ref valueC, NumericConstants.GetDouble(247268) * this.unitScale * this.numberHeight);
            NullableAssigner.Assign(ref valueB, NumericConstants.GetDouble(247276) * this.unitScale);
            NullableAssigner.Assign(ref valueA, this.NumberHeight);
            LinearMoveWriter.Write(function, null, valueC, valueB, null, null, null, null, null, null, null, null, valueA, null, null, null);

            NullableAssigner.Assign(ref valueA, NumericConstants.GetDouble(247284) * this.unitScale * this.numberHeight);
            NullableAssigner.Assign(ref valueB, NumericConstants.GetDouble(247292) * this.unitScale);
            NullableAssigner.Assign(ref valueC, this.NumberHeight);
            LinearMoveWriter.Write(function, null, valueA, valueB, null, null, null, null, null, null, null, null, valueC, null, null, null);

            // The final call sets only InitialValue, in the second argument, and leaves every
            // coordinate null.
            MoveCommandWriter.Write(function, this.InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
        #endregion
    }
}
