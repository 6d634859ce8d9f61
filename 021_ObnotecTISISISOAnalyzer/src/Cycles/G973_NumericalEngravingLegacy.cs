/*
 * Emits the tool path for engraving one numeral as a fixed sequence of move commands: a
 * positioning move, a plunge, then alternating curved and straight segments, and finally a move
 * with InitialValue. RunNumericalEngraving reads each geometry value from NumericConstants by key
 * and scales it by unitScale. Alternate values are also multiplied by numberHeight. The values go
 * to the move writers by position. Five nullable locals act as reusable slots whose roles change
 * between calls, so the argument position, not the variable name, fixes what each value means.
 * engravingType picks which of two writer sequences runs in each curved section.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Assigner = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.NullableAssigner;
using NumericConstants = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.NumericConstants;
using MoveCommandWriter = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.MoveCommandWriter;
using LinearMoveWriter = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.LinearMoveWriter;
using ArcMoveWriter = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.ArcMoveWriter;
using CircularMoveWriter = Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime.CircularMoveWriter;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Describe la macrofunción de grabado numérico
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Methods
        /// <summary>
        /// Every writer receives this, and the calls run strictly in sequence, so moving a block
        /// changes the order of the emitted segments.
        /// </summary>
        private void RunNumericalEngraving()
        {
            // Slots start as null, so a slot not yet assigned reaches a writer the same way as the
            // literal null arguments do.
            double? first = null;
            // Example: with unitScale 2 and a stored value of 0.25, first becomes 0.5. Values like
            // this one are scaled by unitScale only, while their partners, as in the next line,
            // are also multiplied by numberHeight.
            Assigner.Assign(ref first, NumericConstants.ReadDouble(245408) * unitScale);
            double? second = null;
            Assigner.Assign(ref second, NumericConstants.ReadDouble(245416) * unitScale * numberHeight);
            double? third = null;
            double? fourth = null;
            // These three stay null until the first curved section fills them.
            double? fifth = null;

            // Posicionamiento al inicio del trazo
            MoveCommandWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, null, null, null);

            // Penetración
            Assigner.Assign(ref second, -engravingDepth * numberScale);
            // first is reused for totalNumberWidth, and second now holds a negative depth. For
            // example, engravingDepth 0.5 with numberScale 2 gives second = -1.0.
            Assigner.Assign(ref first, totalNumberWidth);
            // second goes in the seventh position and first in the twelfth, unlike the positioning
            // move, so the same variable feeds a different parameter here.
            LinearMoveWriter.Write(this, null, null, null, null, null, null, second, null, null, null, null, first, null, null, null);

            // Primer tramo curvo
            if (engravingType == NumericConstants.ReadInt32(245424))
            {
                // Each move reloads all five slots before writing. Its last argument is the
                // boolean formed by testing a stored integer against zero.
                Assigner.Assign(ref first, NumericConstants.ReadDouble(245428) * unitScale);
                Assigner.Assign(ref second, NumericConstants.ReadDouble(245436) * unitScale * numberHeight);
                Assigner.Assign(ref third, NumericConstants.ReadDouble(245444) * unitScale);
                Assigner.Assign(ref fourth, NumericConstants.ReadDouble(245452) * unitScale * numberHeight);
                // fifth takes the NumberHeight property, not the numberHeight field used in the
                // products above.
                Assigner.Assign(ref fifth, NumberHeight);
                ArcMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, fifth, null, null, fourth, third, null, null, NumericConstants.ReadInt32(245460) != 0);

                // The slots swap roles for this move: fifth and fourth take the coordinate pair
                // that first and second held for the previous move, and first takes NumberHeight,
                // to match the positions they are passed in below.
                Assigner.Assign(ref fifth, NumericConstants.ReadDouble(245464) * unitScale);
                Assigner.Assign(ref fourth, NumericConstants.ReadDouble(245472) * unitScale * numberHeight);
                Assigner.Assign(ref third, NumericConstants.ReadDouble(245480) * unitScale);
                Assigner.Assign(ref second, NumericConstants.ReadDouble(245488) * unitScale * numberHeight);
                Assigner.Assign(ref first, NumberHeight);
                ArcMoveWriter.Write(this, null, fourth, fifth, null, null, null, null, null, null, null, null, first, null, null, second, third, null, null, NumericConstants.ReadInt32(245496) != 0);

                Assigner.Assign(ref first, NumericConstants.ReadDouble(245500) * unitScale);
                Assigner.Assign(ref second, NumericConstants.ReadDouble(245508) * unitScale * numberHeight);
                Assigner.Assign(ref third, NumericConstants.ReadDouble(245516) * unitScale);
                Assigner.Assign(ref fourth, NumericConstants.ReadDouble(245524) * unitScale * numberHeight);
                Assigner.Assign(ref fifth, NumberHeight);
                // When engravingType matches, the section is two ArcMoveWriter moves and then a
                // CircularMoveWriter move.
                CircularMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, fifth, null, null, fourth, third, null, null, NumericConstants.ReadInt32(245532) != 0);
            }
            else
            {
                // When engravingType does not match, the section is two CircularMoveWriter moves
                // and then an ArcMoveWriter move, each with its own stored keys.
                Assigner.Assign(ref fifth, NumericConstants.ReadDouble(245536) * unitScale);
                Assigner.Assign(ref fourth, NumericConstants.ReadDouble(245544) * unitScale * numberHeight);
                Assigner.Assign(ref third, NumericConstants.ReadDouble(245552) * unitScale);
                Assigner.Assign(ref second, NumericConstants.ReadDouble(245560) * unitScale * numberHeight);
                Assigner.Assign(ref first, NumberHeight);
                // As at the second arc above, fourth and fifth fill the leading coordinate
                // positions and first carries NumberHeight.
                CircularMoveWriter.Write(this, null, fourth, fifth, null, null, null, null, null, null, null, null, first, null, null, second, third, null, null, NumericConstants.ReadInt32(245568) != 0);

                Assigner.Assign(ref first, NumericConstants.ReadDouble(245572) * unitScale);
                Assigner.Assign(ref second, NumericConstants.ReadDouble(245580) * unitScale * numberHeight);
                Assigner.Assign(ref third, NumericConstants.ReadDouble(245588) * unitScale);
                Assigner.Assign(ref fourth, NumericConstants.ReadDouble(245596) * unitScale * numberHeight);
                Assigner.Assign(ref fifth, NumberHeight);
                CircularMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, fifth, null, null, fourth, third, null, null, NumericConstants.ReadInt32(245604) != 0);

                Assigner.Assign(ref fifth, NumericConstants.ReadDouble(245608) * unitScale);
                Assigner.Assign(ref fourth, NumericConstants.ReadDouble(245616) * unitScale * numberHeight);
                Assigner.Assign(ref third, NumericConstants.ReadDouble(245624) * unitScale);
                Assigner.Assign(ref second, NumericConstants.ReadDouble(245632) * unitScale * numberHeight);
                Assigner.Assign(ref first, NumberHeight);
                ArcMoveWriter.Write(this, null, fourth, fifth, null, null, null, null, null, null, null, null, first, null, null, second, third, null, null, NumericConstants.ReadInt32(245640) != 0);
            }

            // Tramo recto intermedio
            Assigner.Assign(ref first, NumericConstants.ReadDouble(245644) * unitScale);
            // The straight segment reads only two stored values; third carries NumberHeight into
            // the twelfth position.
            Assigner.Assign(ref second, NumericConstants.ReadDouble(245652) * unitScale * numberHeight);
            Assigner.Assign(ref third, NumberHeight);
            // fourth still holds the value left by whichever branch ran, and this linear move
            // passes it in the eleventh position. Clearing it makes that position receive null.
            fourth = null;
            LinearMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, fourth, third, null, null, null);

            // Segundo tramo curvo
            if (engravingType == NumericConstants.ReadInt32(245660))
            {
                // This section writes one move per branch: a circular move when engravingType
                // matches, an arc move otherwise.
                Assigner.Assign(ref third, NumericConstants.ReadDouble(245664) * unitScale);
                Assigner.Assign(ref second, NumericConstants.ReadDouble(245672) * unitScale * numberHeight);
                Assigner.Assign(ref first, NumericConstants.ReadDouble(245680) * unitScale);
                Assigner.Assign(ref fourth, NumericConstants.ReadDouble(245688) * unitScale * numberHeight);
                Assigner.Assign(ref fifth, NumberHeight);
                // third took the first stored value here, so third, not first, is passed in the
                // third position, and first moves to the later coordinate position.
                CircularMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, null, fifth, null, null, fourth, first, null, null, NumericConstants.ReadInt32(245696) != 0);
            }
            else
            {
                Assigner.Assign(ref fifth, NumericConstants.ReadDouble(245700) * unitScale);
                Assigner.Assign(ref fourth, NumericConstants.ReadDouble(245708) * unitScale * numberHeight);
                Assigner.Assign(ref first, NumericConstants.ReadDouble(245716) * unitScale);
                Assigner.Assign(ref second, NumericConstants.ReadDouble(245724) * unitScale * numberHeight);
                Assigner.Assign(ref third, NumberHeight);
                // As in the other reversed-slot moves, fourth and fifth lead and third carries
                // NumberHeight.
                ArcMoveWriter.Write(this, null, fourth, fifth, null, null, null, null, null, null, null, null, third, null, null, second, first, null, null, NumericConstants.ReadInt32(245732) != 0);
            }

            // Segundo tramo recto
            Assigner.Assign(ref third, NumericConstants.ReadDouble(245736) * unitScale);
            // second and third hold the endpoint; first carries NumberHeight.
            Assigner.Assign(ref second, NumericConstants.ReadDouble(245744) * unitScale * numberHeight);
            Assigner.Assign(ref first, NumberHeight);
            // Cleared for the same reason as before the first straight segment: a branch above
            // left a value in fourth.
            fourth = null;
            LinearMoveWriter.Write(this, null, second, third, null, null, null, null, null, null, null, fourth, first, null, null, null);

            // Tramo curvo final
            if (engravingType == NumericConstants.ReadInt32(245752))
            {
                // The final section mirrors the second one: a single circular move if
                // engravingType matches, otherwise a single arc move.
                Assigner.Assign(ref first, NumericConstants.ReadDouble(245756) * unitScale);
                Assigner.Assign(ref second, NumericConstants.ReadDouble(245764) * unitScale * numberHeight);
                Assigner.Assign(ref third, NumericConstants.ReadDouble(245772) * unitScale);
                Assigner.Assign(ref fourth, NumericConstants.ReadDouble(245780) * unitScale * numberHeight);
                Assigner.Assign(ref fifth, NumberHeight);
                CircularMoveWriter.Write(this, null, second, first, null, null, null, null, null, null, null, null, fifth, null, null, fourth, third, null, null, NumericConstants.ReadInt32(245788) != 0);
            }
            else
            {
                Assigner.Assign(ref fifth, NumericConstants.ReadDouble(245792) * unitScale);
                Assigner.Assign(ref fourth, NumericConstants.ReadDouble(245800) * unitScale * numberHeight);
                Assigner.Assign(ref third, NumericConstants.ReadDouble(245808) * unitScale);
                Assigner.Assign(ref second, NumericConstants.ReadDouble(245816) * unitScale * numberHeight);
                Assigner.Assign(ref first, NumberHeight);
                // Same reversed slot layout as the other non-matching arc moves.
                ArcMoveWriter.Write(this, null, fourth, fifth, null, null, null, null, null, null, null, null, first, null, null, second, third, null, null, NumericConstants.ReadInt32(245824) != 0);
            }

            // Retorno a la posición inicial
            MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
        #endregion
    }
}
