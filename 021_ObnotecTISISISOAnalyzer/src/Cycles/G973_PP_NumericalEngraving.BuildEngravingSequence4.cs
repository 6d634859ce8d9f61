//****************************************************************************************
// ARCHIVO: G973_NumericalEngraving.WriteBlocks
//
// DESCRIPCIÓN:
// Grabado numérico 
//
// CONTENIDO:
// - Clase perteneciente a la función del control 
//****************************************************************************************
using Obnotec.ISIS.ISOAnalyzer.Data;
using System.Windows.Media.Media3D;
using System.Windows;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        #region Private Methods

        /// <summary>
        /// Emits one engraving stroke as a fixed chain of move blocks: a linear approach, a linear
        /// plunge to depth, three groups of curved moves with a linear move between groups, and a
        /// final linear retraction. Every coordinate comes from the runtime's numeric constant
        /// table times unitScale. Values that are also multiplied by numberHeight2 scale with
        /// character height, and the ones sent in the sixth argument position also pass through
        /// ScaleToWidth. Three checks of engravingType against table integers choose, group by
        /// group, whether ArcMoveWriter or CircularMoveWriter emits each curve. Five nullable
        /// locals are reused across all moves, so each call's meaning depends on the assignments
        /// just above it.
        /// </summary>
        private void BuildEngravingSequence4()
        {
            // These five locals are scratch slots, not named quantities: their role changes from
            // move to move, so read each Write call together with the assignments directly before
            // it. They start null, so a slot not yet assigned in this method is passed as null.
            double? value1 = null;
            double? value2 = null;
            double? value3 = null;
            double? value4 = null;
            double? value5 = null;

            // Aproximación inicial
            InterpreterRuntime.NullableAssigner.Assign(ref value1, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157932) * unitScale * numberHeight2));
            // value2 is scaled by unitScale only, while value1 also scales with numberHeight2 and
            // goes through ScaleToWidth.
            InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.ReadDouble(157940) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref value3, feedRate);
            // value4 has not been assigned yet, so its position receives null; feedRate travels in
            // value3.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, value2, null, null, value1, null, null, null, null, value4, value3, null, null, null);

            // Penetración
            InterpreterRuntime.NullableAssigner.Assign(ref value3, -Depth * DepthFactor);
            // BaseHeight is sent in the same argument position that carried feedRate in the
            // approach move.
            InterpreterRuntime.NullableAssigner.Assign(ref value2, BaseHeight);
            // Clearing value1 is required: it still holds the approach's width-scaled value, which
            // would otherwise be sent in the eleventh position of the plunge.
            value1 = null;
            // Only the depth position and BaseHeight's position are filled; the depth is negative
            // for positive inputs, e.g. Depth 0.2 and DepthFactor 1 give -0.2.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, value3, null, null, null, value1, value2, null, null, null);

            // Both branches emit three curved moves with the same argument layout. They differ in
            // their table constants and in writer order: Arc, Arc, Circular here versus Circular,
            // Circular, Arc in the else branch. The test is exact integer equality, so any other
            // engravingType falls to the else branch.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(157948))
            {
                // Example: with unitScale 1 and numberHeight2 4, this passes ScaleToWidth four
                // times the table constant; halving numberHeight2 halves the product before
                // ScaleToWidth sees it.
                InterpreterRuntime.NullableAssigner.Assign(ref value2, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157952) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.ReadDouble(157960) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.ReadDouble(157968) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.ReadDouble(157976) * unitScale);
                // feedForPenetration, not feedRate, drives every move from here up to the
                // retraction.
                InterpreterRuntime.NullableAssigner.Assign(ref value5, feedForPenetration);
                // Positions fifteen and sixteen carry the height-scaled and unitScale-only values.
                // The last argument is a table integer turned into a bool by comparing it with
                // zero.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, value3, null, null, value2, null, null, null, null, null, value5, null, null, value1, value4, null, null, InterpreterRuntime.NumericConstants.ReadInt32(157984) != 0);

                // The locals swap roles again, with value5 now the width-scaled value and value2
                // the feed, so the mapping must be taken from the Write call below, not from the
                // previous move.
                InterpreterRuntime.NullableAssigner.Assign(ref value5, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157988) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.ReadDouble(157996) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.ReadDouble(158004) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.ReadDouble(158012) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, value4, null, null, value5, null, null, null, null, null, value2, null, null, value1, value3, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158020) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref value2, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158024) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.ReadDouble(158032) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.ReadDouble(158040) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.ReadDouble(158048) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value5, feedForPenetration);
                // Same argument layout as the two arc calls above, but emitted through
                // CircularMoveWriter, with its own direction flag from the table.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, value3, null, null, value2, null, null, null, null, null, value5, null, null, value1, value4, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158056) != 0);
            }
            else
            {
                // Same layout as the matching branch, with its own set of table constants and a
                // Circular, Circular, Arc writer order.
                InterpreterRuntime.NullableAssigner.Assign(ref value5, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158060) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.ReadDouble(158068) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.ReadDouble(158076) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.ReadDouble(158084) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, value4, null, null, value5, null, null, null, null, null, value2, null, null, value1, value3, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158092) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref value2, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158096) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.ReadDouble(158104) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.ReadDouble(158112) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.ReadDouble(158120) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value5, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, value3, null, null, value2, null, null, null, null, null, value5, null, null, value1, value4, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158128) != 0);

                InterpreterRuntime.NullableAssigner.Assign(ref value5, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158132) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.ReadDouble(158140) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.ReadDouble(158148) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.ReadDouble(158156) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, feedForPenetration);
                // The branch ends with an arc, so both branches leave value4 holding a
                // unitScale-only value, which the linear move below must not inherit.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, value4, null, null, value5, null, null, null, null, null, value2, null, null, value1, value3, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158164) != 0);
            }

            InterpreterRuntime.NullableAssigner.Assign(ref value2, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158168) * unitScale * numberHeight2));
            InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.ReadDouble(158176) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref value1, feedForPenetration);
            // value4 is cleared because either branch left a curved move's value in it, which
            // would otherwise go into the linear move's eleventh position.
            value4 = null;
            // A linear link at feedForPenetration between the first and second curved groups,
            // using the same third and sixth positions as the approach.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, value3, null, null, value2, null, null, null, null, value4, value1, null, null, null);

            // The second group is a single curve: CircularMoveWriter when engravingType matches
            // the table integer, ArcMoveWriter otherwise.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(158184))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref value1, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158188) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.ReadDouble(158196) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.ReadDouble(158204) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.ReadDouble(158212) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value5, feedForPenetration);
                // Here value1 holds the width-scaled value and value2 the height-scaled one, the
                // reverse of their roles in the first group.
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, value3, null, null, value1, null, null, null, null, null, value5, null, null, value2, value4, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158220) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref value5, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158224) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.ReadDouble(158232) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, InterpreterRuntime.NumericConstants.ReadDouble(158240) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.ReadDouble(158248) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, feedForPenetration);
                // The else branch puts the feed in value1, so the linear move below reassigns
                // every local it sends.
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, value4, null, null, value5, null, null, null, null, null, value1, null, null, value2, value3, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158256) != 0);
            }

            InterpreterRuntime.NullableAssigner.Assign(ref value1, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158260) * unitScale * numberHeight2));
            InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.ReadDouble(158268) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref value2, feedForPenetration);
            // Cleared for the same reason as before: the preceding curve left a value in value4.
            value4 = null;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, value3, null, null, value1, null, null, null, null, value4, value2, null, null, null);

            // The third group follows the same rule as the second: one Circular move on a match,
            // one Arc move otherwise.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(158276))
            {
                InterpreterRuntime.NullableAssigner.Assign(ref value2, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158280) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.ReadDouble(158288) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.ReadDouble(158296) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.ReadDouble(158304) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value5, feedForPenetration);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, value3, null, null, value2, null, null, null, null, null, value5, null, null, value1, value4, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158312) != 0);
            }
            else
            {
                InterpreterRuntime.NullableAssigner.Assign(ref value5, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(158316) * unitScale * numberHeight2));
                InterpreterRuntime.NullableAssigner.Assign(ref value4, InterpreterRuntime.NumericConstants.ReadDouble(158324) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value1, InterpreterRuntime.NumericConstants.ReadDouble(158332) * unitScale * numberHeight2);
                InterpreterRuntime.NullableAssigner.Assign(ref value3, InterpreterRuntime.NumericConstants.ReadDouble(158340) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref value2, feedForPenetration);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, value4, null, null, value5, null, null, null, null, null, value2, null, null, value1, value3, null, null, InterpreterRuntime.NumericConstants.ReadInt32(158348) != 0);
            }

            // Retirada
            double? retractPosition = new double?(numberHeight);
            // The retraction goes back to feedRate, leaving feedForPenetration behind.
            InterpreterRuntime.NullableAssigner.Assign(ref value2, feedRate);
            // value3 still holds a unitScale value from the last curve and is cleared so that it
            // is not sent with the retraction.
            value3 = null;
            // retractPosition, built from numberHeight rather than numberHeight2, goes in the
            // first coordinate position, which no other move in this method fills; all other
            // coordinate positions are null.
            InterpreterRuntime.LinearMoveWriter.Write(this, retractPosition, null, null, null, null, null, null, null, null, null, value3, value2, null, null, null);
        }

        #endregion
    }
}
