/*
 * Builds two fixed sequences of moves for the numeric engraving macro, each written through the
 * interpreter runtime's move writers with this instance as the target. Coordinates come from
 * NumericConstants scaled by unitScale; the sixth-slot coordinate is also passed through
 * ScaleToWidth and multiplied by numberHeight2. Both passes run a move at feedRate, a move
 * carrying -Depth * DepthFactor, moves at feedForPenetration, then a closing move with
 * numberHeight. A few nullable locals are reused from move to move, so each must be reassigned or
 * cleared before it is passed again.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Writes five linear moves in a fixed order, filling only the third, sixth, seventh and
        /// twelfth value slots plus the first slot of the closing move.
        /// </summary>
        private void BuildFirstPass()
        {
            G973_PP_NumericalEngraving macroNumericalEngraving = this; //Grabado numérico
            double? valueA = null;
            // For example, if the constant read is 2 and unitScale is 25.4, valueA becomes 50.8.
            // The null initialisation is needed because the assigner takes the local by ref.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(158932) * unitScale);
            double? valueB = null;
            // This coordinate depends on both ScaleToWidth and numberHeight2, while valueA depends
            // only on unitScale.
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158940) * unitScale) * numberHeight2);
            double? valueC = null;
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, feedRate);
            InterpreterRuntime.LinearMoveWriter.Write(macroNumericalEngraving, null, null, valueA, null, null, valueB,
                null, null, null, null, null, valueC, null, null, null);

            G973_PP_NumericalEngraving macroNumericalEngraving2 = this; //Grabado numérico
            // With Depth 0.3 and DepthFactor 1, valueC is -0.3 and goes in the seventh slot.
            // valueB now holds BaseHeight in the twelfth slot, where the first move passed
            // feedRate.
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, BaseHeight);
            // This move does not pass valueA, and the next move reassigns every local it passes.
            valueA = null;
            InterpreterRuntime.LinearMoveWriter.Write(macroNumericalEngraving2, null, null, null, null, null, null,
                valueC, null, null, null, null, valueB, null, null, null);

            G973_PP_NumericalEngraving macroNumericalEngraving3 = this; //Grabado numérico
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(158948) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158956) * unitScale) * numberHeight2);
            // The locals swap roles from here: valueB and valueC hold the coordinates and valueA
            // the feed, so a name does not keep one meaning across moves.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(macroNumericalEngraving3, null, null, valueB, null, null, valueC,
                null, null, null, null, null, valueA, null, null, null);

            G973_PP_NumericalEngraving macroNumericalEngraving4 = this;
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(158964) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158972) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(macroNumericalEngraving4, null, null, valueA, null, null, valueC,
                null, null, null, null, null, valueB, null, null, null);

            G973_PP_NumericalEngraving macroNumericalEngraving5 = this;
            // The closing move fills only the first slot, with numberHeight, and the twelfth, with
            // feedRate. All coordinate slots stay null.
            double? height = numberHeight;
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, feedRate);
            InterpreterRuntime.LinearMoveWriter.Write(macroNumericalEngraving5, height, null, null, null, null, null,
                null, null, null, null, null, valueB, null, null, null);
        }

        /// <summary>
        /// Follows the same outline as BuildFirstPass, with two differences: its linear moves also
        /// pass valueD in the eleventh slot, and the third move is a circular or arc move.
        /// </summary>
        private void BuildSecondPass()
        {
            G973_PP_NumericalEngraving macroNumericalEngraving = this; //Grabado numérico
            double? valueA = null;
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(158980) * unitScale);
            double? valueB = null;
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158988) * unitScale) * numberHeight2);
            double? valueC = null;
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, feedRate);
            // valueD stays null until the branch below fills it, so the first two moves pass null
            // in the eleventh slot.
            double? valueD = null;
            InterpreterRuntime.LinearMoveWriter.Write(macroNumericalEngraving, null, null, valueA, null, null, valueB,
                null, null, null, null, valueD, valueC, null, null, null);

            G973_PP_NumericalEngraving macroNumericalEngraving2 = this; //Grabado numérico
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, -Depth * DepthFactor);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, BaseHeight);
            // Unlike the first pass, this move passes valueA in the eleventh slot. Clearing it
            // keeps the first move's coordinate out of that slot.
            valueA = null;
            InterpreterRuntime.LinearMoveWriter.Write(macroNumericalEngraving2, null, null, null, null, null, null,
                valueC, null, null, null, valueA, valueB, null, null, null);

            double? valueE = null;
            // Only an engravingType equal to this constant takes the CircularMoveWriter path.
            // Every other value, including unexpected ones, goes to ArcMoveWriter.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(158996))
            {
                G973_PP_NumericalEngraving macroNumericalEngraving3 = this;// Gabado especial
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(159000) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159008) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(159016) * unitScale);
                // This value is multiplied by unitScale and numberHeight2 but, unlike the
                // sixth-slot coordinate, is not passed through ScaleToWidth.
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, InterpreterRuntime.NumericConstants.ReadDouble(159024) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, feedForPenetration);
                // Both writers get the same layout: coordinates in slots three and six, feed in
                // twelve, extra values in fifteen and sixteen, then a flag. The flag is true when
                // its constant is non-zero. Only the local names differ between the branches.
                InterpreterRuntime.CircularMoveWriter.Write(macroNumericalEngraving3, null, null, valueB, null, null, valueC,
                    null, null, null, null, null, valueE, null, null, valueD, valueA, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(159032) != 0);
            }
            else
            {
                G973_PP_NumericalEngraving macroNumericalEngraving3 = this;// Gabado especial
                InterpreterRuntime.NullableAssigner.Assign(ref valueE, InterpreterRuntime.NumericConstants.ReadDouble(159036) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueD, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159044) * unitScale) * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(159052) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref valueC, InterpreterRuntime.NumericConstants.ReadDouble(159060) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref valueB, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(macroNumericalEngraving3, null, null, valueE, null, null, valueD,
                    null, null, null, null, null, valueB, null, null, valueC, valueA, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(159068) != 0);
            }

            G973_PP_NumericalEngraving macroNumericalEngraving4 = this;
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, InterpreterRuntime.NumericConstants.ReadDouble(159072) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159080) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, feedForPenetration);
            // Either branch leaves valueD holding a scaled value. Resetting it keeps that value
            // out of the eleventh slot of the next two linear moves.
            valueD = null;
            InterpreterRuntime.LinearMoveWriter.Write(macroNumericalEngraving4, null, null, valueB, null, null, valueC,
                null, null, null, null, valueD, valueA, null, null, null);

            G973_PP_NumericalEngraving macroNumericalEngraving5 = this;
            // valueD is still null from the reset above, and valueB is reused here as the feed.
            InterpreterRuntime.NullableAssigner.Assign(ref valueA, InterpreterRuntime.NumericConstants.ReadDouble(159088) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref valueC, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(159096) * unitScale) * numberHeight2);
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, feedForPenetration);
            InterpreterRuntime.LinearMoveWriter.Write(macroNumericalEngraving5, null, null, valueA, null, null, valueC,
                null, null, null, null, valueD, valueB, null, null, null);

            G973_PP_NumericalEngraving macroNumericalEngraving6 = this;
            // As in the first pass, the closing move passes only numberHeight and feedRate.
            double? height = numberHeight;
            InterpreterRuntime.NullableAssigner.Assign(ref valueB, feedRate);
            InterpreterRuntime.LinearMoveWriter.Write(macroNumericalEngraving6, height, null, null, null, null, null,
                null, null, null, null, null, valueB, null, null, null);
        }
    }
}
