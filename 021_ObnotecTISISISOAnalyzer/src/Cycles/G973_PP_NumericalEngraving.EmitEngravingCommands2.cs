/*
 * Builds a sequence of Write calls for the engraving by reading stored doubles and ints from
 * EmbeddedDataReader at fixed keys, scaling them, and passing them to several ServiceLocator
 * holders. Coordinates are scaled by DepthFactor, unitScale and numberHeight2, while offsets and
 * the second center value are scaled by unitScale alone. Three times the method compares
 * engravingType with a stored int to pick one of two Write targets, and the two targets take the
 * same argument layout. Its only effect comes through the order and arguments of these calls.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Interprets a macro for ISO compilation
    /// </summary>
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Emits the line and arc moves of the engraving
        /// </summary>
        private void EmitEngravingCommands2()
        {
            // These locals are reassigned before every Write call that uses them, so each call
            // sees only the values computed just above it.
            double? coordinate;
            double? offset;
            double? centerFirst;
            double? centerSecond;
            double? feed;

            // With a stored 0.5, DepthFactor 1, unitScale 1 and numberHeight2 10, coordinate
            // becomes 5, while the offset on the next line is just its stored value times
            // unitScale.
            coordinate = ServiceLocator.EmbeddedDataReader.ReadDouble(150832) * DepthFactor * unitScale * numberHeight2;
            offset = ServiceLocator.EmbeddedDataReader.ReadDouble(150840) * unitScale;
            // Only the coordinate and offset positions are filled here, with no feed, unlike the
            // later SingletonHolder0444 writes.
            ServiceLocator.InstanceHolder466.Write(this, coordinate, null, null, null, null, offset, null, null, null, null, null, null, null, null);

            // The negated Depth and BaseHeight go in positions that no coordinate or offset
            // shares, so this call carries neither.
            double? depth = -Depth;
            double? baseHeight = BaseHeight;
            ServiceLocator.SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, depth, null, null, baseHeight, null, null, null);

            // Each of the three comparisons reads its own stored key, so each branch is decided
            // independently of the others.
            if (engravingType == ServiceLocator.EmbeddedDataReader.ReadInt32(150848))
            {
                coordinate = ServiceLocator.EmbeddedDataReader.ReadDouble(150852) * DepthFactor * unitScale * numberHeight2;
                offset = ServiceLocator.EmbeddedDataReader.ReadDouble(150860) * unitScale;
                // centerFirst is scaled by numberHeight2 but not by DepthFactor, while
                // centerSecond, like the offset, uses unitScale only.
                centerFirst = ServiceLocator.EmbeddedDataReader.ReadDouble(150868) * unitScale * numberHeight2;
                centerSecond = ServiceLocator.EmbeddedDataReader.ReadDouble(150876) * unitScale;
                feed = feedForPenetration;
                // The final argument turns a stored int into a flag: any nonzero value gives true,
                // zero gives false.
                ServiceLocator.SingletonHolder122.Write(this, coordinate, null, null, null, null, offset, null, null, null, null, null, feed, null, centerFirst, centerSecond, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(150884) != 0);
            }
            else
            {
                coordinate = ServiceLocator.EmbeddedDataReader.ReadDouble(150888) * DepthFactor * unitScale * numberHeight2;
                offset = ServiceLocator.EmbeddedDataReader.ReadDouble(150896) * unitScale;
                centerFirst = ServiceLocator.EmbeddedDataReader.ReadDouble(150904) * unitScale * numberHeight2;
                centerSecond = ServiceLocator.EmbeddedDataReader.ReadDouble(150912) * unitScale;
                feed = feedForPenetration;
                // Same argument layout as the SingletonHolder122 branch, with different stored
                // keys; only the target holder and the read values differ.
                ServiceLocator.InstanceHolder1153.Write(this, coordinate, null, null, null, null, offset, null, null, null, null, null, feed, null, centerFirst, centerSecond, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(150920) != 0);
            }

            // A SingletonHolder0444 write separates each pair of branched writes, reusing
            // feedForPenetration as its feed.
            coordinate = ServiceLocator.EmbeddedDataReader.ReadDouble(150924) * DepthFactor * unitScale * numberHeight2;
            offset = ServiceLocator.EmbeddedDataReader.ReadDouble(150932) * unitScale;
            feed = feedForPenetration;
            // This call has no center values or flag, only coordinate, offset and feed.
            ServiceLocator.SingletonHolder0444.Write(this, coordinate, null, null, null, null, offset, null, null, null, null, null, feed, null, null, null);

            // Second branched write, following the same pattern with its own block of keys.
            if (engravingType == ServiceLocator.EmbeddedDataReader.ReadInt32(150940))
            {
                coordinate = ServiceLocator.EmbeddedDataReader.ReadDouble(150944) * DepthFactor * unitScale * numberHeight2;
                offset = ServiceLocator.EmbeddedDataReader.ReadDouble(150952) * unitScale;
                centerFirst = ServiceLocator.EmbeddedDataReader.ReadDouble(150960) * unitScale * numberHeight2;
                centerSecond = ServiceLocator.EmbeddedDataReader.ReadDouble(150968) * unitScale;
                feed = feedForPenetration;
                ServiceLocator.SingletonHolder122.Write(this, coordinate, null, null, null, null, offset, null, null, null, null, null, feed, null, centerFirst, centerSecond, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(150976) != 0);
            }
            else
            {
                coordinate = ServiceLocator.EmbeddedDataReader.ReadDouble(150980) * DepthFactor * unitScale * numberHeight2;
                offset = ServiceLocator.EmbeddedDataReader.ReadDouble(150988) * unitScale;
                centerFirst = ServiceLocator.EmbeddedDataReader.ReadDouble(150996) * unitScale * numberHeight2;
                centerSecond = ServiceLocator.EmbeddedDataReader.ReadDouble(151004) * unitScale;
                feed = feedForPenetration;
                ServiceLocator.InstanceHolder1153.Write(this, coordinate, null, null, null, null, offset, null, null, null, null, null, feed, null, centerFirst, centerSecond, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(151012) != 0);
            }

            // Third SingletonHolder0444 write, placed between the second and third branched
            // writes.
            coordinate = ServiceLocator.EmbeddedDataReader.ReadDouble(151016) * DepthFactor * unitScale * numberHeight2;
            offset = ServiceLocator.EmbeddedDataReader.ReadDouble(151024) * unitScale;
            feed = feedForPenetration;
            ServiceLocator.SingletonHolder0444.Write(this, coordinate, null, null, null, null, offset, null, null, null, null, null, feed, null, null, null);

            // Third and last branched write; after it only the feed write remains.
            if (engravingType == ServiceLocator.EmbeddedDataReader.ReadInt32(151032))
            {
                coordinate = ServiceLocator.EmbeddedDataReader.ReadDouble(151036) * DepthFactor * unitScale * numberHeight2;
                offset = ServiceLocator.EmbeddedDataReader.ReadDouble(151044) * unitScale;
                centerFirst = ServiceLocator.EmbeddedDataReader.ReadDouble(151052) * unitScale * numberHeight2;
                centerSecond = ServiceLocator.EmbeddedDataReader.ReadDouble(151060) * unitScale;
                feed = feedForPenetration;
                ServiceLocator.SingletonHolder122.Write(this, coordinate, null, null, null, null, offset, null, null, null, null, null, feed, null, centerFirst, centerSecond, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(151068) != 0);
            }
            else
            {
                coordinate = ServiceLocator.EmbeddedDataReader.ReadDouble(151072) * DepthFactor * unitScale * numberHeight2;
                offset = ServiceLocator.EmbeddedDataReader.ReadDouble(151080) * unitScale;
                centerFirst = ServiceLocator.EmbeddedDataReader.ReadDouble(151088) * unitScale * numberHeight2;
                centerSecond = ServiceLocator.EmbeddedDataReader.ReadDouble(151096) * unitScale;
                feed = feedForPenetration;
                ServiceLocator.InstanceHolder1153.Write(this, coordinate, null, null, null, null, offset, null, null, null, null, null, feed, null, centerFirst, centerSecond, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(151104) != 0);
            }

            // This uses PenetrationFeed, a different member from the feedForPenetration passed to
            // all earlier writes.
            feed = PenetrationFeed;
            // Only the third position is set, so this InstanceHolder466 call carries the feed and
            // no coordinate or offset, unlike the first call to the same holder.
            ServiceLocator.InstanceHolder466.Write(this, null, null, feed, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
