/*
 * Writes one fixed engraving path as motion blocks: a rapid approach, a linear plunge, four linear
 * strokes, and then a rapid return. The three nullable locals hZ, hC and hF are reused from block
 * to block, and each Write call reads the values assigned just before it. All heights and
 * positions come from constant keys scaled by unitScale and, where used, by ScaleToHeight and
 * numberHeight.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Genera los bloques de aproximación, penetración y trazos del grabado.
        /// </summary>
        private void EmitEngravingBlocks4()
        {
            double? hZ = null;
            InterpreterRuntime.NullableAssigner.Assign(ref hZ, InterpreterRuntime.NumericConstants.ReadDouble(252872) * this.unitScale);
            double? hC = null;
            // hC scales twice: first the constant by unitScale, then the ScaleToHeight result by
            // numberHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref hC, this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(252880) * this.unitScale) * this.numberHeight);
            // hF starts as null, and the approach move leaves its feed slot null anyway.
            double? hF = null;

            // Aproximación al punto de inicio
            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, hZ, null, null, hC, null, null, null, null, null, null, null, null);

            // Penetración a la profundidad de grabado
            InterpreterRuntime.NullableAssigner.Assign(ref hC, -this.engravingDepth * this.numberScale);
            // The plunge feed uses totalNumberWidth, while the later strokes use NumberHeight.
            InterpreterRuntime.NullableAssigner.Assign(ref hF, this.totalNumberWidth);
            // hC goes into the seventh argument here, not the sixth as in the other moves. For
            // example, engravingDepth 0.5 and numberScale 2 give -1.0.
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, hC, null, null, null, null, hF, null, null, null);

            // Trazos del grabado
            InterpreterRuntime.NullableAssigner.Assign(ref hZ, InterpreterRuntime.NumericConstants.ReadDouble(252888) * this.unitScale);
            // Each stroke recomputes hZ and hC from its own pair of constant keys, so the stroke
            // values do not depend on one another.
            InterpreterRuntime.NullableAssigner.Assign(ref hC, this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(252896) * this.unitScale) * this.numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref hF, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, hZ, null, null, hC, null, null, null, null, null, hF, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref hZ, InterpreterRuntime.NumericConstants.ReadDouble(252904) * this.unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref hC, this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(252912) * this.unitScale) * this.numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref hF, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, hZ, null, null, hC, null, null, null, null, null, hF, null, null, null);

            InterpreterRuntime.NullableAssigner.Assign(ref hZ, InterpreterRuntime.NumericConstants.ReadDouble(252920) * this.unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref hC, this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(252928) * this.unitScale) * this.numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref hF, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, hZ, null, null, hC, null, null, null, null, null, hF, null, null, null);

            // This fourth stroke ends the engraving, and the rapid return to InitialValue follows
            // it.
            InterpreterRuntime.NullableAssigner.Assign(ref hZ, InterpreterRuntime.NumericConstants.ReadDouble(252936) * this.unitScale);
            InterpreterRuntime.NullableAssigner.Assign(ref hC, this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(252944) * this.unitScale) * this.numberHeight);
            InterpreterRuntime.NullableAssigner.Assign(ref hF, this.NumberHeight);
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, hZ, null, null, hC, null, null, null, null, null, hF, null, null, null);

            // Retorno a la posición inicial
            InterpreterRuntime.MoveCommandWriter.Write(this, this.InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
