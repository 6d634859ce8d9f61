/*
 * Emits a fixed engraving path as a chain of writes through two holder objects. Each point comes
 * from a pair of stored values: the first is scaled by unitScale and numberHeight2 and goes in the
 * second argument slot, and the second is scaled by unitScale alone and goes in the third. An
 * opening write is followed by a depth write, four point writes at the penetration feed, and a
 * closing write with numberHeight in the first slot. The three locals are reused, so the order of
 * assignments decides what each slot receives.
 */
#region 命名空间
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Singletons;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// 数字雕刻
    /// </summary>
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        private void GenerateEngravingPath()
        {
            double? value1 = null;
            Sentinel114.Assign(ref value1, EmbeddedDataReader.ReadDouble(156380) * unitScale * numberHeight2);
            // value3 is not assigned until the third write, so the first two writes pass null in
            // its slot.
            double? value2 = null;
            Sentinel114.Assign(ref value2, EmbeddedDataReader.ReadDouble(156388) * unitScale);
            double? value3 = null;
            InstanceHolder466.Write(this, null, value1, value2, null, null, null, null, null, null, null, value3, null, null, null);

            // The scaled depth is negated, so Depth 2 with DepthFactor 0.5 gives -1. BaseHeight
            // goes in the twelfth slot, where the later writes pass the feed.
            Sentinel114.Assign(ref value2, -Depth * DepthFactor);
            Sentinel114.Assign(ref value1, BaseHeight);
            SingletonHolder0444.Write(this, null, null, null, null, null, null, value2, null, null, null, value3, value1, null, null, null);

            Sentinel114.Assign(ref value1, EmbeddedDataReader.ReadDouble(156396) * unitScale * numberHeight2);
            Sentinel114.Assign(ref value2, EmbeddedDataReader.ReadDouble(156404) * unitScale);
            Sentinel114.Assign(ref value3, feedForPenetration);
            SingletonHolder0444.Write(this, null, value1, value2, null, null, null, null, null, null, null, null, value3, null, null, null);

            // value1 and value3 swap roles here, but the coordinate still lands in the second slot
            // and the feed in the twelfth.
            Sentinel114.Assign(ref value3, EmbeddedDataReader.ReadDouble(156412) * unitScale * numberHeight2);
            Sentinel114.Assign(ref value2, EmbeddedDataReader.ReadDouble(156420) * unitScale);
            Sentinel114.Assign(ref value1, feedForPenetration);
            SingletonHolder0444.Write(this, null, value3, value2, null, null, null, null, null, null, null, null, value1, null, null, null);

            Sentinel114.Assign(ref value1, EmbeddedDataReader.ReadDouble(156428) * unitScale * numberHeight2);
            Sentinel114.Assign(ref value2, EmbeddedDataReader.ReadDouble(156436) * unitScale);
            Sentinel114.Assign(ref value3, feedForPenetration);
            SingletonHolder0444.Write(this, null, value1, value2, null, null, null, null, null, null, null, null, value3, null, null, null);

            Sentinel114.Assign(ref value3, EmbeddedDataReader.ReadDouble(156444) * unitScale * numberHeight2);
            Sentinel114.Assign(ref value2, EmbeddedDataReader.ReadDouble(156452) * unitScale);
            Sentinel114.Assign(ref value1, feedForPenetration);
            SingletonHolder0444.Write(this, null, value3, value2, null, null, null, null, null, null, null, null, value1, null, null, null);

            InstanceHolder466.Write(this, new double?(numberHeight), null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
