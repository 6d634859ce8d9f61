/*
 * Emits a fixed run of seven writes, alternating between InstanceHolder466.Write and
 * SingletonHolder0444.Write. Their arguments come from doubles read at embedded-data offsets
 * 243080 through 243152, scaled by the instance's scale fields, plus engravingDepth,
 * totalNumberWidth, NumberHeight and FeedForPenetration. The two locals are reused from call to
 * call, so each call passes only the values assigned just before it.
 */
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  public partial class G973_NumericalEngraving : MacroFunctionBase
  {
    /// <summary>
    /// Offsets step by 8, the size of a double, and are read in pairs: the first of each pair is
    /// multiplied by numberScale, unitScale and numberHeight, the second by unitScale only.
    /// </summary>
    private void BuildEngravingMoves5()
    {
      double? first = null;
      double? second = null;

      // For example, a stored 0.5 with numberScale 2, unitScale 1 and numberHeight 10 gives 10 for
      // feed.
      double? feed = new double?(EmbeddedDataReader.ReadDouble(243080) * numberScale * unitScale * numberHeight);
      Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(243088) * unitScale);
      InstanceHolder466.Write(this, feed, null, null, null, null, first, null, null, null, null, null, null, null, null);

      // Depth is negated before it is passed, and totalNumberWidth goes in a later argument slot
      // of the same call.
      Sentinel114.Assign(ref first, -engravingDepth);
      Sentinel114.Assign(ref second, totalNumberWidth);
      SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, first, null, null, second, null, null, null);

      feed = new double?(EmbeddedDataReader.ReadDouble(243096) * numberScale * unitScale * numberHeight);
      Sentinel114.Assign(ref second, EmbeddedDataReader.ReadDouble(243104) * unitScale);
      // The locals swap roles compared with the next block, but each value still lands in the same
      // argument slot.
      Sentinel114.Assign(ref first, NumberHeight);
      SingletonHolder0444.Write(this, feed, null, null, null, null, second, null, null, null, null, null, first, null, null, null);

      feed = new double?(EmbeddedDataReader.ReadDouble(243112) * numberScale * unitScale * numberHeight);
      Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(243120) * unitScale);
      Sentinel114.Assign(ref second, NumberHeight);
      SingletonHolder0444.Write(this, feed, null, null, null, null, first, null, null, null, null, null, second, null, null, null);

      // Only the third argument slot is set in this call.
      Sentinel114.Assign(ref second, FeedForPenetration);
      first = null;
      InstanceHolder466.Write(this, null, null, second, null, null, null, null, null, null, null, null, null, null, null);

      feed = new double?(EmbeddedDataReader.ReadDouble(243128) * numberScale * unitScale * numberHeight);
      Sentinel114.Assign(ref second, EmbeddedDataReader.ReadDouble(243136) * unitScale);
      InstanceHolder466.Write(this, feed, null, null, null, null, second, null, null, null, null, null, null, null, null);

      // Repeats the depth and width write with the two locals swapped.
      Sentinel114.Assign(ref second, -engravingDepth);
      Sentinel114.Assign(ref first, totalNumberWidth);
      SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, second, null, null, first, null, null, null);

      feed = new double?(EmbeddedDataReader.ReadDouble(243144) * numberScale * unitScale * numberHeight);
      Sentinel114.Assign(ref first, EmbeddedDataReader.ReadDouble(243152) * unitScale);
      Sentinel114.Assign(ref second, NumberHeight);
      SingletonHolder0444.Write(this, feed, null, null, null, null, first, null, null, null, null, null, second, null, null, null);

      // The last write passes FeedForPenetration alone in the third slot, as the earlier call did.
      Sentinel114.Assign(ref second, FeedForPenetration);
      InstanceHolder466.Write(this, null, null, second, null, null, null, null, null, null, null, null, null, null, null);
    }
  }
}
