/*
 * Emits the motion blocks for an engraving in two groups. Each group starts with a move-command
 * block to a point built from a pair of constants, follows it with linear-move blocks, and ends
 * with a move-command block that carries InitialValue. Each point multiplies its first constant by
 * unitScale and numberHeight and passes it through ScaleToHeight, while the second constant is
 * multiplied only by unitScale. The blocks are written in call order, so reordering the calls
 * changes the emitted program.
 */
using System.Windows;
using System.Windows.Media.Media3D;
using Obnotec.TISIS.ISOAnalyzer.Macros;

#pragma warning disable SA1118
#pragma warning disable SA1123
// disabled the "Code should not contain multiple blank lines in a row" message
#pragma warning disable SA1507
#pragma warning disable SA1515
// disabled the "missing file header" message
#pragma warning disable SA1633

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// G973 numerical engraving.
    /// </summary>
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        private void BuildEngravingBlocks2()
        {
            // Constant 249220 is multiplied by unitScale and numberHeight before ScaleToHeight,
            // but its partner 249228 at the next index is multiplied only by unitScale; every
            // later pair follows the same pattern.
            double? deltaX = this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(249220) * this.unitScale * this.numberHeight);
            double? deltaY = InterpreterRuntime.NumericConstants.ReadDouble(249228) * this.unitScale;

            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, deltaY, null, null, deltaX, null, null, null, null, null, null, null, null);

            // The depth term is negated and multiplied by numberScale, and totalNumberWidth goes
            // in a later argument than the point values do; for example, a depth of 0.2 with
            // numberScale 1.5 gives -0.3.
            deltaY = -this.engravingDepth * this.numberScale;
            deltaX = this.totalNumberWidth;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, deltaY, null, null, null, null, deltaX, null, null, null);

            deltaX = this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(249236) * this.unitScale * this.numberHeight);
            deltaY = InterpreterRuntime.NumericConstants.ReadDouble(249244) * this.unitScale;
            // NumberHeight fills the same later argument that totalNumberWidth filled in the block
            // before.
            double? value = this.NumberHeight;

            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, deltaY, null, null, deltaX, null, null, null, null, null, value, null, null, null);

            // The two locals swap roles here: value now carries the scaled point in the earlier
            // argument and deltaX carries NumberHeight in the later one, so this block has the
            // same layout as the one above.
            value = this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(249252) * this.unitScale * this.numberHeight);
            deltaY = InterpreterRuntime.NumericConstants.ReadDouble(249260) * this.unitScale;
            deltaX = this.NumberHeight;

            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, deltaY, null, null, value, null, null, null, null, null, deltaX, null, null, null);

            // InitialValue is passed in the first value argument with all others null, which
            // closes the first group before the second group starts at constant 249268.
            InterpreterRuntime.MoveCommandWriter.Write(this, this.InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);

            deltaX = this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(249268) * this.unitScale * this.numberHeight);
            deltaY = InterpreterRuntime.NumericConstants.ReadDouble(249276) * this.unitScale;

            InterpreterRuntime.MoveCommandWriter.Write(this, null, null, deltaY, null, null, deltaX, null, null, null, null, null, null, null, null);

            // The second group repeats the first, but only one point block follows this one before
            // the group closes.
            deltaY = -this.engravingDepth * this.numberScale;
            deltaX = this.totalNumberWidth;
            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, deltaY, null, null, null, null, deltaX, null, null, null);

            deltaX = this.ScaleToHeight(InterpreterRuntime.NumericConstants.ReadDouble(249284) * this.unitScale * this.numberHeight);
            deltaY = InterpreterRuntime.NumericConstants.ReadDouble(249292) * this.unitScale;
            value = this.NumberHeight;

            InterpreterRuntime.LinearMoveWriter.Write(this, null, null, deltaY, null, null, deltaX, null, null, null, null, null, value, null, null, null);

            // Ends the method with the same InitialValue block that closes the first group.
            InterpreterRuntime.MoveCommandWriter.Write(this, this.InitialValue, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
