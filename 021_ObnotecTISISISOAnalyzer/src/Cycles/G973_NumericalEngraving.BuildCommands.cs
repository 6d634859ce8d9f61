/*
 * Writes the tool path for one engraved figure as an ordered series of move commands, sent through
 * the interpreter runtime for this macro instance. BuildCommands starts with a positioning move
 * and a linear move to depth. It then writes three curved segments with a linear move between each
 * pair, and ends with a move that passes InitialValue. Each segment separately chooses
 * CircularMoveWriter or ArcMoveWriter by comparing engravingType with its own keyed constant. All
 * geometry comes from keyed values in InterpreterRuntime.NumericConstants, scaled by unitScale,
 * numberHeight, numberScale, engravingDepth, totalNumberWidth and NumberHeight, so these must be
 * set before the call.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// <class>G973_NumericalEngraving</class>
    /// </summary>    
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Method private functions
        /// <summary>
        /// Builds the machine movements of the engraving, using circular or arc moves depending on the type of engraving.
        /// </summary>
        private void BuildCommands()
        {
            // The nullable locals are reused as scratch slots for every Write below. Each one is
            // assigned before the call that reads it, so no value from one move carries into the
            // next.
            double? zApp = null;
            double? xApp = null;
            // The third argument's value is scaled by unitScale only, while the sixth argument's
            // value also passes through ScaleToHeight and is multiplied by numberHeight. Every
            // straight move below keeps this split.
            InterpreterRuntime.NullableAssigner.Assign(ref zApp, InterpreterRuntime.NumericConstants.ReadDouble(251820) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref xApp, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251828) * unitScale) * numberHeight);
            // Arguments are counted after this. Only the third and sixth are set, and every other
            // position is passed as null.
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, zApp, null, null, xApp, null, null, null, null, null, null, null, null);

            // The depth is negated and scaled. For example, engravingDepth 0.5 and numberScale 2
            // give -1.0, which goes into the seventh argument of the linear move, with
            // totalNumberWidth in the twelfth.
            InterpreterRuntime.NullableAssigner.Assign(ref xApp, -engravingDepth * numberScale);
            InterpreterRuntime.NullableAssigner.Assign(ref zApp, totalNumberWidth);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, xApp, null, null, null, null, zApp, null, null, null);

            double? fApp = null;
            double? fApp2 = null;
            double? fApp3 = null;

            // Begin - First segment
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(251836))
            {
                // The argument position, not the variable name, decides what a value means. Here
                // the third argument gets a unitScale value and the sixth a ScaleToHeight value.
                // The twelfth gets NumberHeight, the fifteenth a unitScale*numberHeight value and
                // the sixteenth another unitScale value. The final argument is a keyed integer
                // constant turned into a bool by the != 0 test.
                InterpreterRuntime.NullableAssigner.Assign(ref zApp, InterpreterRuntime.NumericConstants.ReadDouble(251840) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref xApp, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251848) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp, InterpreterRuntime.NumericConstants.ReadDouble(251856) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp2, InterpreterRuntime.NumericConstants.ReadDouble(251864) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp3, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, zApp, null, null, xApp, null, null, null, null, null, fApp3, null, null, fApp2, fApp, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(251872) != 0);
            }
            else
            {
                // The arc branch fills the same argument positions with the same kinds of value as
                // the circular branch, only through differently named locals, such as fApp3 for
                // the third argument and zApp for NumberHeight. Only the writer and the constant
                // keys differ.
                InterpreterRuntime.NullableAssigner.Assign(ref fApp3, InterpreterRuntime.NumericConstants.ReadDouble(251876) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp2, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251884) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp, InterpreterRuntime.NumericConstants.ReadDouble(251892) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref xApp, InterpreterRuntime.NumericConstants.ReadDouble(251900) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref zApp, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, fApp3, null, null, fApp2, null, null, null, null, null, zApp, null, null, xApp, fApp, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(251908) != 0);
            }
            // End - First segment

            InterpreterRuntime.NullableAssigner.Assign(ref zApp, InterpreterRuntime.NumericConstants.ReadDouble(251912) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref xApp, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251920) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref fApp, NumberHeight);
            // This straight link between the first and second segments is laid out like the
            // opening positioning move, plus NumberHeight in the twelfth argument.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, zApp, null, null, xApp, null, null, null, null, null, fApp, null, null, null);

            // Begin - Second segment
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(251928))
            {
                // The second segment repeats the first with its own constant keys. In this branch
                // fApp carries the third argument and zApp the sixteenth, the reverse of the first
                // segment's locals, but each position still gets the same kind of value.
                InterpreterRuntime.NullableAssigner.Assign(ref fApp, InterpreterRuntime.NumericConstants.ReadDouble(251932) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref xApp, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251940) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref zApp, InterpreterRuntime.NumericConstants.ReadDouble(251948) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp2, InterpreterRuntime.NumericConstants.ReadDouble(251956) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp3, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, fApp, null, null, xApp, null, null, null, null, null, fApp3, null, null, fApp2, zApp, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(251964) != 0);
            }
            else
            {
                // As in the first segment's arc branch, only the writer and keys change. Here zApp
                // feeds the sixteenth argument and fApp the twelfth, so the value kind per
                // position stays the same.
                InterpreterRuntime.NullableAssigner.Assign(ref fApp3, InterpreterRuntime.NumericConstants.ReadDouble(251968) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp2, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(251976) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref zApp, InterpreterRuntime.NumericConstants.ReadDouble(251984) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref xApp, InterpreterRuntime.NumericConstants.ReadDouble(251992) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, fApp3, null, null, fApp2, null, null, null, null, null, fApp, null, null, xApp, zApp, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(252000) != 0);
            }
            // End - Second segment

            InterpreterRuntime.NullableAssigner.Assign(ref fApp, InterpreterRuntime.NumericConstants.ReadDouble(252004) * unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref xApp, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(252012) * unitScale) * numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref zApp, NumberHeight);
            // This second straight link has the same layout as the first, with fApp in the third
            // argument and zApp holding NumberHeight in the twelfth. The variables are reassigned
            // here, so the second segment's values are not reused.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, fApp, null, null, xApp, null, null, null, null, null, zApp, null, null, null);

            // Begin - Third segment
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(252020))
            {
                // The third segment uses the same variable-to-argument layout as the first
                // segment, reading its own keyed constants for the branch test, the coordinates
                // and the final bool.
                InterpreterRuntime.NullableAssigner.Assign(ref zApp, InterpreterRuntime.NumericConstants.ReadDouble(252024) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref xApp, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(252032) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp, InterpreterRuntime.NumericConstants.ReadDouble(252040) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp2, InterpreterRuntime.NumericConstants.ReadDouble(252048) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp3, NumberHeight);
                InterpreterRuntime.CircularMoveWriter.Write(this, null, null, zApp, null, null, xApp, null, null, null, null, null, fApp3, null, null, fApp2, fApp, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(252056) != 0);
            }
            else
            {
                // After this curved move, the method writes its last command, a move that sets
                // only the first argument to InitialValue and leaves every other position null.
                InterpreterRuntime.NullableAssigner.Assign(ref fApp3, InterpreterRuntime.NumericConstants.ReadDouble(252060) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp2, ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(252068) * unitScale) * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref fApp, InterpreterRuntime.NumericConstants.ReadDouble(252076) * unitScale);
                InterpreterRuntime.NullableAssigner.Assign(ref xApp, InterpreterRuntime.NumericConstants.ReadDouble(252084) * unitScale * numberHeight);
                InterpreterRuntime.NullableAssigner.Assign(ref zApp, NumberHeight);
                InterpreterRuntime.ArcMoveWriter.Write(this, null, null, fApp3, null, null, fApp2, null, null, null, null, null, zApp, null, null, xApp, fApp, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(252092) != 0);
            }
            // End - Third segment

            InterpreterRuntime.MoveCommandWriter.Write(this, InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
        #endregion
    }
}
