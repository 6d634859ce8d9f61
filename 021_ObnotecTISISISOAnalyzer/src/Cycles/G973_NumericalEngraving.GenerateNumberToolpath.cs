/*
 * Emits the toolpath for one engraved number as a fixed series of move records written through
 * InterpreterRuntime writers. Coordinates come from numeric constants read by key and scaled by
 * the class fields. Two scratch nullables carry values into the fifteen positional slots of each
 * write, and null leaves a slot empty. The sequence runs twice: position, plunge, two strokes,
 * then a feed-only record.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;
using System.Windows;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase {

        /// <summary>
        /// Only class fields and runtime lookups feed this method, so its output depends on those
        /// fields being set before it is called.
        /// </summary>
        private void GenerateNumberToolpath() {
            // Scratch values reused across writes, with their roles swapped between the two
            // groups; each Assign must come before the write that reads it, or a stale value from
            // the previous record is passed.
            double? first = null;
            double? second = null;

            // Stroke positions scale by all three factors; for example, a read value of 0.5 with
            // numberScale 2, unitScale 1 and numberHeight 10 gives 10.
            double? start = InterpreterRuntime.NumericConstants.ReadDouble( 242476 ) * numberScale * unitScale * numberHeight;
            // This sixth-slot value is scaled by unitScale alone, not by numberScale or
            // numberHeight.
            InterpreterRuntime.NullableAssigner.Assign( ref first, InterpreterRuntime.NumericConstants.ReadDouble( 242484 ) * unitScale );
            InterpreterRuntime.MoveCommandWriter.Write( this, start, null, null,
                 null, null, first, null,
                 null, null, null, null, null,
                 null, null, null );

            // The negated engravingDepth goes in slot nine and totalNumberWidth in slot twelve.
            InterpreterRuntime.NullableAssigner.Assign( ref first, -engravingDepth );
            InterpreterRuntime.NullableAssigner.Assign( ref second, totalNumberWidth );
            InterpreterRuntime.LinearMoveWriter.Write( this, null, null, null,
                 null, null, null, null,
                 null, first, null, null, second,
                 null, null, null );

            double? strokeEnd = InterpreterRuntime.NumericConstants.ReadDouble( 242492 ) * numberScale * unitScale * numberHeight;
            InterpreterRuntime.NullableAssigner.Assign( ref second, InterpreterRuntime.NumericConstants.ReadDouble( 242500 ) * unitScale );
            // Here the unitScale-scaled value moves to second and NumberHeight takes slot twelve
            // through first, the reverse of the next stroke.
            InterpreterRuntime.NullableAssigner.Assign( ref first, NumberHeight );
            InterpreterRuntime.LinearMoveWriter.Write( this, strokeEnd, null, null,
                 null, null, second, null,
                 null, null, null, null, first,
                 null, null, null );

            strokeEnd = InterpreterRuntime.NumericConstants.ReadDouble( 242508 ) * numberScale * unitScale * numberHeight;
            InterpreterRuntime.NullableAssigner.Assign( ref first, InterpreterRuntime.NumericConstants.ReadDouble( 242516 ) * unitScale );
            InterpreterRuntime.NullableAssigner.Assign( ref second, NumberHeight );
            InterpreterRuntime.LinearMoveWriter.Write( this, strokeEnd, null, null,
                 null, null, first, null,
                 null, null, null, null, second,
                 null, null, null );

            // Only slot three is filled, so this record carries FeedForPenetration and no
            // coordinates.
            InterpreterRuntime.NullableAssigner.Assign( ref second, FeedForPenetration );
            InterpreterRuntime.MoveCommandWriter.Write( this, null, null, second,
                 null, null, null, null,
                 null, null, null, null, null,
                 null, null, null );

            // The second group repeats the first, with the constant keys advanced and first and
            // second trading roles.
            start = InterpreterRuntime.NumericConstants.ReadDouble( 242524 ) * numberScale * unitScale * numberHeight;
            InterpreterRuntime.NullableAssigner.Assign( ref second, InterpreterRuntime.NumericConstants.ReadDouble( 242532 ) * unitScale );
            InterpreterRuntime.MoveCommandWriter.Write( this, start, null, null,
                 null, null, second, null,
                 null, null, null, null, null,
                 null, null, null );

            InterpreterRuntime.NullableAssigner.Assign( ref second, -engravingDepth );
            InterpreterRuntime.NullableAssigner.Assign( ref first, totalNumberWidth );
            InterpreterRuntime.LinearMoveWriter.Write( this, null, null, null,
                 null, null, null, null,
                 null, second, null, null, first,
                 null, null, null );

            strokeEnd = InterpreterRuntime.NumericConstants.ReadDouble( 242540 ) * numberScale * unitScale * numberHeight;
            InterpreterRuntime.NullableAssigner.Assign( ref first, InterpreterRuntime.NumericConstants.ReadDouble( 242548 ) * unitScale );
            InterpreterRuntime.NullableAssigner.Assign( ref second, NumberHeight );
            InterpreterRuntime.LinearMoveWriter.Write( this, strokeEnd, null, null,
                 null, null, first, null,
                 null, null, null, null, second,
                 null, null, null );

            // The last record again sets only FeedForPenetration, closing the toolpath after the
            // second pair of strokes.
            InterpreterRuntime.NullableAssigner.Assign( ref second, FeedForPenetration );
            InterpreterRuntime.MoveCommandWriter.Write( this, null, null, second,
                 null, null, null, null,
                 null, null, null, null, null,
                 null, null, null );
        }
    }
}
