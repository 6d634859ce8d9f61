/*
 * Makes a fixed series of Write calls on several ServiceLocator holders, each passing this and a
 * long list of mostly null nullable arguments. Coordinates are read from EmbeddedDataReader at
 * fixed offsets and scaled by unitScale; the first coordinate of each pair is also scaled by
 * DepthFactor and numberHeight2. Twice the sequence branches on engravingType to choose between
 * InstanceHolder1153 and SingletonHolder122 for a write that also carries an arc offset, an arc
 * radius and a flag. Local nullable values are set through Sentinel114.Assign by reference before
 * being passed on.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.Interpolator;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        /// <summary>
        /// Takes no arguments and returns nothing, so its whole effect comes through the Write
        /// calls. It reads the instance fields unitScale, DepthFactor, numberHeight2, Depth,
        /// BaseHeight, feedForPenetration, PenetrationFeed and engravingType.
        /// </summary>
        private void GenerateEngravingBlocks()
        {
            // The first argument multiplies its stored value by DepthFactor * unitScale *
            // numberHeight2, and the second by unitScale only. For example, with DepthFactor 2,
            // unitScale 1 and numberHeight2 3, the first stored value is multiplied by 6 while the
            // second is used as read. Every later leading pair follows the same pattern.
            ServiceLocator.InstanceHolder466.Write(this,
                ServiceLocator.EmbeddedDataReader.ReadDouble(148336) * DepthFactor * unitScale * numberHeight2,
                ServiceLocator.EmbeddedDataReader.ReadDouble(148344) * unitScale,
                null, null, null, null, null, null, null, null, null,
                null, null, null);

            // Depth is passed negated, so a positive Depth field gives a negative value in the
            // ninth argument slot of the write below, while BaseHeight goes unchanged into the
            // twelfth slot.
            double? depth = null;
            ServiceLocator.Sentinel114.Assign(ref depth, -Depth);
            double? height = null;
            ServiceLocator.Sentinel114.Assign(ref height, BaseHeight);
            // No leading coordinates are passed here; only the depth and height slots are filled.
            ServiceLocator.SingletonHolder0444.Write(this,
                null, null, null, null, null, null, null, null, depth, null, null, height,
                null, null, null);

            // feed is one local reused by every later write, and it is passed through Assign from
            // feedForPenetration again before each write rather than being set once.
            double? feed = null;
            ServiceLocator.Sentinel114.Assign(ref feed, feedForPenetration);
            ServiceLocator.SingletonHolder0444.Write(this,
                ServiceLocator.EmbeddedDataReader.ReadDouble(148352) * DepthFactor * unitScale * numberHeight2,
                ServiceLocator.EmbeddedDataReader.ReadDouble(148360) * unitScale,
                null, null, null, null, null, null, null, null, null, feed,
                null, null, null);

            // arcOffset and arcRadius are declared outside both branch blocks and are reassigned
            // inside the second branch pair, so each arc write gets the values set just before it.
            double? arcOffset = null;
            double? arcRadius = null;

            // Each branch compares engravingType with its own stored integer. A match picks
            // InstanceHolder1153 and any other value picks SingletonHolder122, and both paths fill
            // the same argument slots from different offsets.
            if (engravingType == ServiceLocator.EmbeddedDataReader.ReadInt32(148368))
            {
                // Unlike the write's first coordinate, the arc offset is scaled by unitScale and
                // numberHeight2 but not by DepthFactor; the radius is scaled by unitScale alone.
                ServiceLocator.Sentinel114.Assign(ref arcOffset, ServiceLocator.EmbeddedDataReader.ReadDouble(148388) * unitScale * numberHeight2);
                ServiceLocator.Sentinel114.Assign(ref arcRadius, ServiceLocator.EmbeddedDataReader.ReadDouble(148396) * unitScale);
                ServiceLocator.Sentinel114.Assign(ref feed, feedForPenetration);
                // The last argument is true when the stored integer is nonzero, so a stored 0
                // gives false and any other value, negative included, gives true.
                ServiceLocator.InstanceHolder1153.Write(this,
                    ServiceLocator.EmbeddedDataReader.ReadDouble(148372) * DepthFactor * unitScale * numberHeight2,
                    ServiceLocator.EmbeddedDataReader.ReadDouble(148380) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, arcOffset, arcRadius, null,
                    null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(148404) != 0);
            }
            else
            {
                ServiceLocator.Sentinel114.Assign(ref arcOffset, ServiceLocator.EmbeddedDataReader.ReadDouble(148424) * unitScale * numberHeight2);
                ServiceLocator.Sentinel114.Assign(ref arcRadius, ServiceLocator.EmbeddedDataReader.ReadDouble(148432) * unitScale);
                ServiceLocator.Sentinel114.Assign(ref feed, feedForPenetration);
                ServiceLocator.SingletonHolder122.Write(this,
                    ServiceLocator.EmbeddedDataReader.ReadDouble(148408) * DepthFactor * unitScale * numberHeight2,
                    ServiceLocator.EmbeddedDataReader.ReadDouble(148416) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, arcOffset, arcRadius, null,
                    null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(148440) != 0);
            }

            // Between the two arc writes comes a single SingletonHolder0444 write with its own
            // stored pair and the refreshed feed.
            ServiceLocator.Sentinel114.Assign(ref feed, feedForPenetration);
            ServiceLocator.SingletonHolder0444.Write(this,
                ServiceLocator.EmbeddedDataReader.ReadDouble(148444) * DepthFactor * unitScale * numberHeight2,
                ServiceLocator.EmbeddedDataReader.ReadDouble(148452) * unitScale,
                null, null, null, null, null, null, null, null, null, feed,
                null, null, null);

            // Repeats the first branch with later offsets. Its outcome can differ from the first
            // branch only if the two stored comparison integers differ.
            if (engravingType == ServiceLocator.EmbeddedDataReader.ReadInt32(148460))
            {
                ServiceLocator.Sentinel114.Assign(ref arcOffset, ServiceLocator.EmbeddedDataReader.ReadDouble(148480) * unitScale * numberHeight2);
                ServiceLocator.Sentinel114.Assign(ref arcRadius, ServiceLocator.EmbeddedDataReader.ReadDouble(148488) * unitScale);
                ServiceLocator.Sentinel114.Assign(ref feed, feedForPenetration);
                ServiceLocator.InstanceHolder1153.Write(this,
                    ServiceLocator.EmbeddedDataReader.ReadDouble(148464) * DepthFactor * unitScale * numberHeight2,
                    ServiceLocator.EmbeddedDataReader.ReadDouble(148472) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, arcOffset, arcRadius, null,
                    null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(148496) != 0);
            }
            else
            {
                ServiceLocator.Sentinel114.Assign(ref arcOffset, ServiceLocator.EmbeddedDataReader.ReadDouble(148516) * unitScale * numberHeight2);
                ServiceLocator.Sentinel114.Assign(ref arcRadius, ServiceLocator.EmbeddedDataReader.ReadDouble(148524) * unitScale);
                ServiceLocator.Sentinel114.Assign(ref feed, feedForPenetration);
                ServiceLocator.SingletonHolder122.Write(this,
                    ServiceLocator.EmbeddedDataReader.ReadDouble(148500) * DepthFactor * unitScale * numberHeight2,
                    ServiceLocator.EmbeddedDataReader.ReadDouble(148508) * unitScale,
                    null, null, null, null, null, null, null, null, null,
                    feed, null, arcOffset, arcRadius, null,
                    null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(148532) != 0);
            }

            // Three plain SingletonHolder0444 writes follow in a row, each reading its own offset
            // pair and refreshing feed from feedForPenetration.
            ServiceLocator.Sentinel114.Assign(ref feed, feedForPenetration);
            ServiceLocator.SingletonHolder0444.Write(this,
                ServiceLocator.EmbeddedDataReader.ReadDouble(148536) * DepthFactor * unitScale * numberHeight2,
                ServiceLocator.EmbeddedDataReader.ReadDouble(148544) * unitScale,
                null, null, null, null, null, null, null, null, null, feed,
                null, null, null);

            ServiceLocator.Sentinel114.Assign(ref feed, feedForPenetration);
            ServiceLocator.SingletonHolder0444.Write(this,
                ServiceLocator.EmbeddedDataReader.ReadDouble(148552) * DepthFactor * unitScale * numberHeight2,
                ServiceLocator.EmbeddedDataReader.ReadDouble(148560) * unitScale,
                null, null, null, null, null, null, null, null, null, feed,
                null, null, null);

            ServiceLocator.Sentinel114.Assign(ref feed, feedForPenetration);
            ServiceLocator.SingletonHolder0444.Write(this,
                ServiceLocator.EmbeddedDataReader.ReadDouble(148568) * DepthFactor * unitScale * numberHeight2,
                ServiceLocator.EmbeddedDataReader.ReadDouble(148576) * unitScale,
                null, null, null, null, null, null, null, null, null, feed,
                null, null, null);

            // The closing write uses PenetrationFeed, a different field from the
            // feedForPenetration used above. It fills only the third argument slot and leaves both
            // leading coordinates null.
            double? retract = null;
            ServiceLocator.Sentinel114.Assign(ref retract, PenetrationFeed);
            ServiceLocator.InstanceHolder466.Write(this,
                null, null, retract, null, null, null, null, null, null, null, null,
                null, null, null);
        }
    }
}
