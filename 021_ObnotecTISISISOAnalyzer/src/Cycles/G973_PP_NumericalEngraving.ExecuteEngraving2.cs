/*
 * Builds one fixed tool path as an ordered series of motion commands, each sent through a writer
 * on InterpreterRuntime with this macro as its source. Every position is a stored constant read by
 * key from NumericConstants and then scaled by fields of the instance. engravingType decides, at
 * two points in the path, whether ArcMoveWriter or CircularMoveWriter emits the curved segment.
 * The calls run strictly in sequence, so reordering them changes the shape that gets cut.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Clase que implementa la función G973
    /// </summary>
    public partial class G973_PP_NumericalEngraving : Macros.MacroFunctionBase
    {
        /// <summary>
        /// All inputs come from fields of the partial class, so those fields must be set before
        /// this is called. Its only shown effect is the commands it writes.
        /// </summary>
        private void ExecuteEngraving2()
        {
            // Worked example with made-up inputs: a stored value of 0.5, DepthFactor 1, unitScale
            // 2 and numberHeight2 3 give a first coordinate of 0.5 × 1 × 2 × 3 = 3. The sixth
            // argument skips both factors and is just the stored value times unitScale.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(150584) * DepthFactor * unitScale * numberHeight2,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(150592) * unitScale,
                null, null, null, null, null, null, null, null);

            // Only two slots are filled here: -Depth and BaseHeight. Because of the sign, a
            // positive Depth produces a negative coordinate.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                null, null, null, null, null, null, null, null,
                -Depth,
                null, null,
                BaseHeight,
                null, null, null);

            // Every cutting segment from here on passes feedForPenetration in the same slot, so
            // this one field sets the feed for the whole path.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(150600) * DepthFactor * unitScale * numberHeight2,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(150608) * unitScale,
                null, null, null, null, null,
                feedForPenetration,
                null, null, null);

            // The comparison value is read from its own key at each switch. When engravingType
            // matches it, ArcMoveWriter gets the segment; otherwise CircularMoveWriter receives
            // the same argument layout built from different keys.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(150616))
            {
                // Two extra values follow the end point: one scaled by unitScale and
                // numberHeight2, and one scaled by unitScale only. The trailing flag is true for
                // any non-zero stored integer.
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(150620) * DepthFactor * unitScale * numberHeight2,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(150628) * unitScale,
                    null, null, null, null, null,
                    feedForPenetration,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(150636) * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.ReadDouble(150644) * unitScale,
                    null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(150652) != 0);
            }
            else
            {
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(150656) * DepthFactor * unitScale * numberHeight2,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(150664) * unitScale,
                    null, null, null, null, null,
                    feedForPenetration,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(150672) * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.ReadDouble(150680) * unitScale,
                    null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(150688) != 0);
            }

            // This straight segment joins the two curved segments, using its own pair of keys for
            // the end point.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(150692) * DepthFactor * unitScale * numberHeight2,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(150700) * unitScale,
                null, null, null, null, null,
                feedForPenetration,
                null, null, null);

            // This second switch reads its comparison value from a separate key, so the two curved
            // segments can go through different writers.
            if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(150708))
            {
                InterpreterRuntime.ArcMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(150712) * DepthFactor * unitScale * numberHeight2,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(150720) * unitScale,
                    null, null, null, null, null,
                    feedForPenetration,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(150728) * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.ReadDouble(150736) * unitScale,
                    null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(150744) != 0);
            }
            else
            {
                InterpreterRuntime.CircularMoveWriter.Write(this,
                    InterpreterRuntime.NumericConstants.ReadDouble(150748) * DepthFactor * unitScale * numberHeight2,
                    null, null, null, null,
                    InterpreterRuntime.NumericConstants.ReadDouble(150756) * unitScale,
                    null, null, null, null, null,
                    feedForPenetration,
                    null,
                    InterpreterRuntime.NumericConstants.ReadDouble(150764) * unitScale * numberHeight2,
                    InterpreterRuntime.NumericConstants.ReadDouble(150772) * unitScale,
                    null, null, null,
                    InterpreterRuntime.NumericConstants.ReadInt32(150780) != 0);
            }

            // These three linear moves close the path with the same scaling and feed as the
            // earlier cuts.
            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(150784) * DepthFactor * unitScale * numberHeight2,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(150792) * unitScale,
                null, null, null, null, null,
                feedForPenetration,
                null, null, null);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(150800) * DepthFactor * unitScale * numberHeight2,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(150808) * unitScale,
                null, null, null, null, null,
                feedForPenetration,
                null, null, null);

            InterpreterRuntime.LinearMoveWriter.Write(this,
                InterpreterRuntime.NumericConstants.ReadDouble(150816) * DepthFactor * unitScale * numberHeight2,
                null, null, null, null,
                InterpreterRuntime.NumericConstants.ReadDouble(150824) * unitScale,
                null, null, null, null, null,
                feedForPenetration,
                null, null, null);

            // The final write sets no coordinates, only PenetrationFeed in its third slot. It is a
            // separate field from the feedForPenetration used by the cuts above.
            InterpreterRuntime.MoveCommandWriter.Write(this,
                null, null,
                PenetrationFeed,
                null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
