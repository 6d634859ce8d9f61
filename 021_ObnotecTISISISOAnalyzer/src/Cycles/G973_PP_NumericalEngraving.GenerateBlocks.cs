/*
 * Builds the engraving cycle's output by calling the static Write methods of several holder types.
 * Each call gets this instance followed by positional arguments, and a null leaves that slot
 * unset. Both methods read their constants from EmbeddedDataReader at fixed keys and combine them
 * with the instance's fields DepthFactor, unitScale, numberHeight2, feedForPenetration,
 * engravingType, Depth and BaseHeight. Neither method changes a field itself.
 */
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        //---------------------------------------------------------
        private void GenerateFirstBlock()
        {
            // The extra write happens only when PrimaryMode equals the embedded integer. Otherwise
            // the method goes straight to the three coordinates.
            if (PrimaryMode == EmbeddedDataReader.ReadInt32(147432))
                SelfHolder086.Write(this, EmbeddedDataReader.ReadDouble(147436));
            // All three coordinates come from embedded data rather than from fields, so this block
            // depends on the instance only through PrimaryMode and numberHeight.
            var x = EmbeddedDataReader.ReadDouble(147444);
            var y = EmbeddedDataReader.ReadDouble(147452);
            var z = EmbeddedDataReader.ReadDouble(147460);
            // The first and second values are passed in the order x, y, so the argument order here
            // matches the local declaration order.
            Larch.Write(this, null, x, y, z);
            // Only the slot after this is set, to numberHeight, and the thirteen slots after it
            // are null.
            InstanceHolder466.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);
        }
        //---------------------------------------------------------
        private void GenerateMainBlock()
        {
            // The first value scales an embedded constant by DepthFactor, unitScale and
            // numberHeight2, while the second is scaled by unitScale alone. For example, a
            // constant of 2 with DepthFactor 0.5, unitScale 1 and numberHeight2 3 gives 2 × 0.5 ×
            // 1 × 3 = 3.
            InstanceHolder466.Write(this, EmbeddedDataReader.ReadDouble(147468) * DepthFactor * unitScale * numberHeight2, EmbeddedDataReader.ReadDouble(147476) * unitScale,
                null, null, null, null, null, null, null, null, null, null, null, null);
            // Depth is negated before it is passed, and BaseHeight fills a later slot.
            SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, -Depth, null, null, BaseHeight, null, null, null);
            // engravingType picks SingletonHolder122 or InstanceHolder1153. Both branches use the
            // same argument layout and differ only in their embedded keys. The last argument turns
            // an embedded integer into a bool, where nonzero is true.
            if (engravingType == EmbeddedDataReader.ReadInt32(147484))
            {
                SingletonHolder122.Write(this, EmbeddedDataReader.ReadDouble(147488) * DepthFactor * unitScale * numberHeight2, EmbeddedDataReader.ReadDouble(147496) * unitScale,
                    null, null, null, null, null, null, null, null, null, feedForPenetration, null,
                    EmbeddedDataReader.ReadDouble(147504) * unitScale * numberHeight2, EmbeddedDataReader.ReadDouble(147512) * unitScale, null, null, null,
                    EmbeddedDataReader.ReadInt32(147520) != 0);
            }
            else
            {
                InstanceHolder1153.Write(this, EmbeddedDataReader.ReadDouble(147524) * DepthFactor * unitScale * numberHeight2, EmbeddedDataReader.ReadDouble(147532) * unitScale,
                    null, null, null, null, null, null, null, null, null, feedForPenetration, null,
                    EmbeddedDataReader.ReadDouble(147540) * unitScale * numberHeight2, EmbeddedDataReader.ReadDouble(147548) * unitScale, null, null, null,
                    EmbeddedDataReader.ReadInt32(147556) != 0);
            }
            // This write comes after the first choice and before the second. It scales its two
            // values the same way as the branch calls do.
            SingletonHolder0444.Write(this, EmbeddedDataReader.ReadDouble(147560) * DepthFactor * unitScale * numberHeight2, EmbeddedDataReader.ReadDouble(147568) * unitScale,
                null, null, null, null, null, null, null, null, null, feedForPenetration, null, null, null);
            // The test is the same as above but reads a different key, so this choice is made
            // separately from the first one.
            if (engravingType == EmbeddedDataReader.ReadInt32(147576))
            {
                SingletonHolder122.Write(this, EmbeddedDataReader.ReadDouble(147580) * DepthFactor * unitScale * numberHeight2, EmbeddedDataReader.ReadDouble(147588) * unitScale,
                    null, null, null, null, null, null, null, null, null, feedForPenetration, null,
                    EmbeddedDataReader.ReadDouble(147596) * unitScale * numberHeight2, EmbeddedDataReader.ReadDouble(147604) * unitScale, null, null, null,
                    EmbeddedDataReader.ReadInt32(147612) != 0);
            }
            else
            {
                InstanceHolder1153.Write(this, EmbeddedDataReader.ReadDouble(147616) * DepthFactor * unitScale * numberHeight2, EmbeddedDataReader.ReadDouble(147624) * unitScale,
                    null, null, null, null, null, null, null, null, null, feedForPenetration, null,
                    EmbeddedDataReader.ReadDouble(147632) * unitScale * numberHeight2, EmbeddedDataReader.ReadDouble(147640) * unitScale, null, null, null,
                    EmbeddedDataReader.ReadInt32(147648) != 0);
            }
            // This closing write mirrors the one between the two choices, using its own embedded
            // keys.
            SingletonHolder0444.Write(this, EmbeddedDataReader.ReadDouble(147652) * DepthFactor * unitScale * numberHeight2, EmbeddedDataReader.ReadDouble(147660) * unitScale,
                null, null, null, null, null, null, null, null, null, feedForPenetration, null, null, null);
            // Only PenetrationFeed is set, in the third slot. It is a different field from the
            // feedForPenetration used by the earlier writes.
            InstanceHolder466.Write(this, null, null, PenetrationFeed, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
