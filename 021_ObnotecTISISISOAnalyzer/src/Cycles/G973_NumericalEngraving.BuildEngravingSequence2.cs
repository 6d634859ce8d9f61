/*
 * Builds a fixed, branch-free series of writes to two writers, each passing `this` and mostly null
 * arguments. The series runs as two similar passes. Each pass sets a point from a pair of embedded
 * doubles at offsets eight apart, then writes depth with a feed, then one or two more scaled
 * points. A final write in each pass sets only its third argument.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_NumericalEngraving : MacroFunctionBase
    {
        #region Private Methods

        private void BuildEngravingSequence2()
        {
            // The first value scales by numberScale, unitScale and numberHeight, and the second by
            // unitScale alone. For example, a read value of 0.5 with numberScale 2, unitScale 1
            // and numberHeight 3 gives 3.0.
            ServiceLocator.InstanceHolder466.Write(this,
                ServiceLocator.EmbeddedDataReader.ReadDouble(240832) * numberScale * unitScale * numberHeight,
                ServiceLocator.EmbeddedDataReader.ReadDouble(240840) * unitScale,
                null, null, null, null, null, null, null, null, null, null, null, null);

            // Both locals start as null, so any argument that Assign leaves unset is passed on as
            // null.
            double? depth = null;
            double? feed = null;
            ServiceLocator.Sentinel114.Assign(ref depth, -engravingDepth);
            ServiceLocator.Sentinel114.Assign(ref feed, totalNumberWidth);
            // Depth is negated engravingDepth, so a positive depth setting yields a negative value
            // here.
            ServiceLocator.SingletonHolder0444.Write(this,
                null, null, null, null, null, null, null, null,
                depth, null, null, feed, null, null, null);

            ServiceLocator.Sentinel114.Assign(ref feed, NumberHeight);
            // The feed is reassigned before each write instead of relying on the value from the
            // previous write.
            ServiceLocator.SingletonHolder0444.Write(this,
                ServiceLocator.EmbeddedDataReader.ReadDouble(240848) * numberScale * unitScale * numberHeight,
                ServiceLocator.EmbeddedDataReader.ReadDouble(240856) * unitScale,
                null, null, null, null, null, null, null, null, null,
                feed, null, null, null);

            ServiceLocator.Sentinel114.Assign(ref feed, NumberHeight);
            ServiceLocator.SingletonHolder0444.Write(this,
                ServiceLocator.EmbeddedDataReader.ReadDouble(240864) * numberScale * unitScale * numberHeight,
                ServiceLocator.EmbeddedDataReader.ReadDouble(240872) * unitScale,
                null, null, null, null, null, null, null, null, null,
                feed, null, null, null);

            // Only the third argument is set here; every other argument stays null.
            ServiceLocator.Sentinel114.Assign(ref feed, FeedForPenetration);
            ServiceLocator.InstanceHolder466.Write(this,
                null, null, feed,
                null, null, null, null, null, null, null, null,
                null, null, null);

            ServiceLocator.InstanceHolder466.Write(this,
                ServiceLocator.EmbeddedDataReader.ReadDouble(240880) * numberScale * unitScale * numberHeight,
                ServiceLocator.EmbeddedDataReader.ReadDouble(240888) * unitScale,
                null, null, null, null, null, null, null, null, null, null, null, null);

            // Both locals are reset to null before the second pass, so nothing from the first pass
            // carries over.
            depth = null;
            feed = null;
            ServiceLocator.Sentinel114.Assign(ref depth, -engravingDepth);
            ServiceLocator.Sentinel114.Assign(ref feed, totalNumberWidth);
            ServiceLocator.SingletonHolder0444.Write(this,
                null, null, null, null, null, null, null, null,
                depth, null, null, feed, null, null, null);

            ServiceLocator.Sentinel114.Assign(ref feed, NumberHeight);
            // The second pass has one scaled point after the depth write where the first pass has
            // two.
            ServiceLocator.SingletonHolder0444.Write(this,
                ServiceLocator.EmbeddedDataReader.ReadDouble(240896) * numberScale * unitScale * numberHeight,
                ServiceLocator.EmbeddedDataReader.ReadDouble(240904) * unitScale,
                null, null, null, null, null, null, null, null, null,
                feed, null, null, null);

            ServiceLocator.Sentinel114.Assign(ref feed, FeedForPenetration);
            ServiceLocator.InstanceHolder466.Write(this,
                null, null, feed,
                null, null, null, null, null, null, null, null,
                null, null, null);
        }

        #endregion
    }
}
