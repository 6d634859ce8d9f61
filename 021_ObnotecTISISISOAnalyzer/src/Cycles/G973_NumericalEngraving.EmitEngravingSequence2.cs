/*
 * Emits one engraving sequence as moves: a positioning move to a start point, a plunge to the
 * negative engraving depth, four linear strokes, and a final move that carries only the
 * penetration feed. Coordinates come from a numeric constant table read by integer key. X is
 * scaled by numberScale, unitScale and numberHeight, while Z is scaled by unitScale alone.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : Macros.MacroFunctionBase
    {
        private void EmitEngravingSequence2()
        {
            double? plungeDepth = null;
            double? feed = null;

            var startX = InterpreterRuntime.NumericConstants.ReadDouble(241608) * numberScale * unitScale * numberHeight;
            var startZ = InterpreterRuntime.NumericConstants.ReadDouble(241616) * unitScale;
            InterpreterRuntime.MoveCommandWriter.Write(this, startX, startZ, null, null, null, null, null, null, null, null, null, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref plungeDepth, -engravingDepth);
            InterpreterRuntime.NullableAssigner.Assign(ref feed, totalNumberWidth);
            // The plunge fills only the depth and feed arguments and leaves X and Z null.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, null, null, plungeDepth, null, null, feed, null, null, null);

            // The key steps by 16 from 241624 to 241672, so four strokes are written. Each X is
            // read at the key and its Z partner at the key plus 8.
            for (var xKey = 241624; xKey <= 241672; xKey += 16)
            {
                var strokeX = InterpreterRuntime.NumericConstants.ReadDouble(xKey) * numberScale * unitScale * numberHeight;
                var strokeZ = InterpreterRuntime.NumericConstants.ReadDouble(xKey + 8) * unitScale;
                InterpreterRuntime.NullableAssigner.Assign(ref feed, NumberHeight);
                InterpreterRuntime.LinearMoveWriter.Write(this, strokeX, strokeZ, null, null, null, null, null, null, null, null, null, feed, null, null, null);
            }

            InterpreterRuntime.NullableAssigner.Assign(ref feed, FeedForPenetration);
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, feed, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
