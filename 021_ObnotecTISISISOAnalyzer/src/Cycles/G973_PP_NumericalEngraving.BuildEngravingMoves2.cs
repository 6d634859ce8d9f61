/*
 * Emits a fixed sequence of eight calls to SingletonHolder0444.Write, taking coordinates from
 * doubles read from embedded data at offsets 159520 through 159592, eight bytes apart. Each pair
 * is scaled by unitScale, and its second member is also passed through ScaleToWidth and multiplied
 * by numberHeight2. Coordinate moves alternate with depth steps at -Depth * DepthFactor and with
 * steps that carry numberHeight. A value's role comes from its argument position, not from the
 * local that holds it.
 */
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        #region Métodos privados

        /// <summary>
        /// Three locals are reused between calls, and the argument slot each one lands in decides
        /// its role. Swapping which local goes where without moving the slots changes the emitted
        /// moves.
        /// </summary>
        private void BuildEngravingMoves2()
        {
            double? first = null;
            double? second = null;
            double? third = null;

            // First move: offset 159520 fills the fourth argument and 159528 the seventh. feedRate
            // goes in the thirteenth slot.
            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(159520) * this.unitScale);
            Sentinel114.Assign(ref second, this.ScaleToWidth(EmbeddedDataReader.ReadDouble(159528) * this.unitScale) * this.numberHeight2);
            Sentinel114.Assign(ref third, this.feedRate);
            SingletonHolder0444.Write(this, null, null, first, null, null, second, null, null, null, null, null, third, null, null, null);

            // Depth step: -Depth * DepthFactor goes in the seventh slot, so Depth 2 with
            // DepthFactor 0.5 gives -1. BaseHeight goes in the twelfth slot, and first is cleared
            // so the eleventh slot is passed as null.
            Sentinel114.Assign(ref third, -this.Depth * this.DepthFactor);
            Sentinel114.Assign(ref second, this.BaseHeight);
            first = null;
            SingletonHolder0444.Write(this, null, null, null, null, null, null, third, null, null, null, first, second, null, null, null);

            Sentinel114.Assign(ref second, EmbeddedDataReader.ReadDouble(159536) * this.unitScale);
            Sentinel114.Assign(ref third, this.ScaleToWidth(EmbeddedDataReader.ReadDouble(159544) * this.unitScale) * this.numberHeight2);
            // This move and the next use feedForPenetration rather than feedRate.
            Sentinel114.Assign(ref first, this.feedForPenetration);
            SingletonHolder0444.Write(this, null, null, second, null, null, third, null, null, null, null, null, first, null, null, null);

            Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(159552) * this.unitScale);
            Sentinel114.Assign(ref third, this.ScaleToWidth(EmbeddedDataReader.ReadDouble(159560) * this.unitScale) * this.numberHeight2);
            Sentinel114.Assign(ref second, this.feedForPenetration);
            SingletonHolder0444.Write(this, null, null, first, null, null, third, null, null, null, null, null, second, null, null, null);

            // Only numberHeight, in the second argument, and feedRate, in the twelfth, are passed
            // here; the coordinate slots stay null.
            double? height = this.numberHeight;
            Sentinel114.Assign(ref second, this.feedRate);
            third = null;
            SingletonHolder0444.Write(this, height, null, null, null, null, null, null, null, null, null, third, second, null, null, null);

            // Second pass with the remaining offsets: a move at feedRate, a depth step, and a move
            // at feedForPenetration.
            Sentinel114.Assign(ref second, EmbeddedDataReader.ReadDouble(159568) * this.unitScale);
            Sentinel114.Assign(ref third, this.ScaleToWidth(EmbeddedDataReader.ReadDouble(159576) * this.unitScale) * this.numberHeight2);
            Sentinel114.Assign(ref first, this.feedRate);
            SingletonHolder0444.Write(this, null, null, second, null, null, third, null, null, null, null, null, first, null, null, null);

            Sentinel114.Assign(ref first, -this.Depth * this.DepthFactor);
            Sentinel114.Assign(ref third, this.BaseHeight);
            second = null;
            SingletonHolder0444.Write(this, null, null, null, null, null, null, first, null, null, null, second, third, null, null, null);

            Sentinel114.Assign(ref third, EmbeddedDataReader.ReadDouble(159584) * this.unitScale);
            Sentinel114.Assign(ref first, this.ScaleToWidth(EmbeddedDataReader.ReadDouble(159592) * this.unitScale) * this.numberHeight2);
            Sentinel114.Assign(ref second, this.feedForPenetration);
            SingletonHolder0444.Write(this, null, null, third, null, null, first, null, null, null, null, null, second, null, null, null);

            // The sequence ends on numberHeight at feedRate, as the first pass did.
            double? finalHeight = this.numberHeight;
            Sentinel114.Assign(ref second, this.feedRate);
            first = null;
            SingletonHolder0444.Write(this, finalHeight, null, null, null, null, null, null, null, null, null, first, second, null, null, null);
        }

        #endregion
    }
}
