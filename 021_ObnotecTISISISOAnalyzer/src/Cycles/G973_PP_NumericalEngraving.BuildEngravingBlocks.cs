/*
 * Sends a fixed sequence of writes through two shared singletons, in two groups. Each group starts
 * with two scaled values read from embedded data, then negated Depth with BaseHeight, then
 * feed-valued writes. State flows only through the local nullable depth and level, which are set
 * through Sentinel114.Assign before each call.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        #region Private methods
        private void BuildEngravingBlocks()
        {
            double? depth = null;
            double? level = null;

            // The first argument is scaled by DepthFactor, unitScale and numberHeight2, and the
            // second by unitScale alone. With all three factors 1 except numberHeight2 = 2, a read
            // value of 3 gives 6, while the second argument stays its read value.
            Singletons.InstanceHolder466.Write(this,
                    Singletons.EmbeddedDataReader.ReadDouble(148860) * DepthFactor * unitScale * numberHeight2,
                    Singletons.EmbeddedDataReader.ReadDouble(148868) * unitScale,
                    null, null, null, null, null, null, null, null, null, null, null, null);

            // Depth is negated before it is passed, and BaseHeight goes to level. In the
            // fifteen-argument Write they sit in the ninth and twelfth slots.
            Singletons.Sentinel114.Assign(ref depth, -Depth);
            Singletons.Sentinel114.Assign(ref level, BaseHeight);
            Singletons.SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, depth, null, null, level, null, null, null);

            // level is reassigned so this write carries feedForPenetration in the slot BaseHeight
            // used above; depth is not passed again.
            Singletons.Sentinel114.Assign(ref level, feedForPenetration);
            Singletons.SingletonHolder0444.Write(this,
                    Singletons.EmbeddedDataReader.ReadDouble(148876) * DepthFactor * unitScale * numberHeight2,
                    Singletons.EmbeddedDataReader.ReadDouble(148884) * unitScale,
                    null, null, null, null, null, null, null, null, null, level, null, null, null);

            Singletons.Sentinel114.Assign(ref level, feedForPenetration);
            Singletons.SingletonHolder0444.Write(this,
                    Singletons.EmbeddedDataReader.ReadDouble(148892) * DepthFactor * unitScale * numberHeight2,
                    Singletons.EmbeddedDataReader.ReadDouble(148900) * unitScale,
                    null, null, null, null, null, null, null, null, null, level, null, null, null);

            // PenetrationFeed goes into the third slot of the fourteen-argument Write, not the
            // twelfth slot that SingletonHolder0444 uses for feeds.
            Singletons.Sentinel114.Assign(ref level, PenetrationFeed);
            Singletons.InstanceHolder466.Write(this, null, null, level, null, null, null, null, null, null, null, null, null, null, null);

            // Resetting both locals gives the second group the same null starting state as the
            // first.
            depth = null;
            level = null;

            Singletons.InstanceHolder466.Write(this,
                    Singletons.EmbeddedDataReader.ReadDouble(148908) * DepthFactor * unitScale * numberHeight2,
                    Singletons.EmbeddedDataReader.ReadDouble(148916) * unitScale,
                    null, null, null, null, null, null, null, null, null, null, null, null);

            Singletons.Sentinel114.Assign(ref depth, -Depth);
            Singletons.Sentinel114.Assign(ref level, BaseHeight);
            Singletons.SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, depth, null, null, level, null, null, null);

            // This group has one feed write here, where the first group had two.
            Singletons.Sentinel114.Assign(ref level, feedForPenetration);
            Singletons.SingletonHolder0444.Write(this,
                    Singletons.EmbeddedDataReader.ReadDouble(148924) * DepthFactor * unitScale * numberHeight2,
                    Singletons.EmbeddedDataReader.ReadDouble(148932) * unitScale,
                    null, null, null, null, null, null, null, null, null, level, null, null, null);

            Singletons.Sentinel114.Assign(ref level, PenetrationFeed);
            Singletons.InstanceHolder466.Write(this, null, null, level, null, null, null, null, null, null, null, null, null, null, null);
        }

        #endregion
    }
}
