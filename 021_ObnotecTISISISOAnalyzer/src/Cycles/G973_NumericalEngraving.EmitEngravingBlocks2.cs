/*
 * Emits a fixed engraving path as block writes whose coordinates come from stored doubles read at
 * offsets 8 apart, from 251492 to 251564. Each group opens with an InstanceHolder466 write of a
 * start point. It continues with a SingletonHolder0444 write carrying the negated depth and
 * totalNumberWidth, then one or two SingletonHolder0444 point writes carrying NumberHeight. It
 * closes with an InstanceHolder466 write of InitialValue. The three nullable locals are reused as
 * argument holders, so only their position in each call matters, not their names.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        private void EmitEngravingBlocks2()
        {
            double? first = null;
            Singletons.Sentinel114.Assign(ref first, Singletons.EmbeddedDataReader.ReadDouble(251492) * unitScale);
            double? second = null;
            Singletons.Sentinel114.Assign(ref second, ScaleToHeight(Singletons.EmbeddedDataReader.ReadDouble(251500) * unitScale) * numberHeight);
            double? third = null;

            Singletons.InstanceHolder466.Write(this, null, null, first, null, null, second,
                null, null, null, null, null, null, null, null);

            // The depth is negated and scaled by numberScale; e.g. engravingDepth 0.2 with
            // numberScale 1 gives -0.2 in the seventh argument.
            Singletons.Sentinel114.Assign(ref second, -engravingDepth * numberScale);
            Singletons.Sentinel114.Assign(ref first, totalNumberWidth);
            Singletons.SingletonHolder0444.Write(this, null, null, null, null, null, null, second,
                null, null, null, null, first, null, null, null);

            Singletons.Sentinel114.Assign(ref first, Singletons.EmbeddedDataReader.ReadDouble(251508) * unitScale);
            Singletons.Sentinel114.Assign(ref second, ScaleToHeight(Singletons.EmbeddedDataReader.ReadDouble(251516) * unitScale) * numberHeight);
            Singletons.Sentinel114.Assign(ref third, NumberHeight);
            Singletons.SingletonHolder0444.Write(this, null, null, first, null, null, second,
                null, null, null, null, null, third, null, null, null);

            // Here third holds the X value and first holds NumberHeight; the call below places
            // them in the same argument positions as the previous point write.
            Singletons.Sentinel114.Assign(ref third, Singletons.EmbeddedDataReader.ReadDouble(251524) * unitScale);
            Singletons.Sentinel114.Assign(ref second, ScaleToHeight(Singletons.EmbeddedDataReader.ReadDouble(251532) * unitScale) * numberHeight);
            Singletons.Sentinel114.Assign(ref first, NumberHeight);
            Singletons.SingletonHolder0444.Write(this, null, null, third, null, null, second,
                null, null, null, null, null, first, null, null, null);

            Singletons.InstanceHolder466.Write(this, InitialValue, null, null, null, null, null,
                null, null, null, null, null, null, null, null);
            // first and third are cleared before the second group, which repeats the start, depth
            // and point pattern with the next stored offsets but has only one point write.
            first = null;

            Singletons.Sentinel114.Assign(ref first, Singletons.EmbeddedDataReader.ReadDouble(251540) * unitScale);
            Singletons.Sentinel114.Assign(ref second, ScaleToHeight(Singletons.EmbeddedDataReader.ReadDouble(251548) * unitScale) * numberHeight);
            third = null;
            Singletons.InstanceHolder466.Write(this, null, null, first, null, null, second,
                null, null, null, null, null, null, null, null);

            Singletons.Sentinel114.Assign(ref second, -engravingDepth * numberScale);
            Singletons.Sentinel114.Assign(ref first, totalNumberWidth);
            Singletons.SingletonHolder0444.Write(this, null, null, null, null, null, null, second,
                null, null, null, null, first, null, null, null);

            Singletons.Sentinel114.Assign(ref first, Singletons.EmbeddedDataReader.ReadDouble(251556) * unitScale);
            Singletons.Sentinel114.Assign(ref second, ScaleToHeight(Singletons.EmbeddedDataReader.ReadDouble(251564) * unitScale) * numberHeight);
            Singletons.Sentinel114.Assign(ref third, NumberHeight);
            Singletons.SingletonHolder0444.Write(this, null, null, first, null, null, second,
                null, null, null, null, null, third, null, null, null);

            Singletons.InstanceHolder466.Write(this, InitialValue, null, null, null, null, null,
                null, null, null, null, null, null, null, null);
        }
    }
}
