/*
 * Emits a fixed sequence of engraving passes. It reads pairs of values from embedded data at
 * offsets 151108 through 151180, eight apart, scales them, and hands them in a set order to two
 * writers, InstanceHolder466 and SingletonHolder0444. The first value of each pair is scaled by
 * DepthFactor, unitScale and numberHeight2, and the second by unitScale alone. Depth, base height
 * and feed fields are passed in other argument positions between these pairs.
 */
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
    {
        void EmitEngravingPasses()
        {
            // The first value of a pair is multiplied out directly. For example, a stored 0.5 with
            // DepthFactor 1, unitScale 2 and numberHeight2 10 gives 10.
            double? dFirst = EmbeddedDataReader.ReadDouble(151108) * DepthFactor * unitScale * numberHeight2;
            double? dSecond = null;
            double? dFeed = null;
            // dSecond and dFeed are declared once and reused, and Assign receives them by
            // reference, so it sees the value left from the previous step.
            Sentinel114.Assign(ref dSecond, EmbeddedDataReader.ReadDouble(151116) * unitScale);
            InstanceHolder466.Write(this, dFirst, null, null, null, null, dSecond, null, null, null, null, null, null, null, null);

            double? dDepth = null;
            double? dHeight = null;
            // Depth is negated before it is passed on.
            Sentinel114.Assign(ref dDepth, -Depth);
            Sentinel114.Assign(ref dHeight, BaseHeight);
            SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, dDepth, null, null, dHeight, null, null, null);

            dFirst = EmbeddedDataReader.ReadDouble(151124) * DepthFactor * unitScale * numberHeight2;
            Sentinel114.Assign(ref dSecond, EmbeddedDataReader.ReadDouble(151132) * unitScale);
            Sentinel114.Assign(ref dFeed, feedForPenetration);
            SingletonHolder0444.Write(this, dFirst, null, null, null, null, dSecond, null, null, null, null, null, dFeed, null, null, null);

            dFirst = EmbeddedDataReader.ReadDouble(151140) * DepthFactor * unitScale * numberHeight2;
            Sentinel114.Assign(ref dSecond, EmbeddedDataReader.ReadDouble(151148) * unitScale);
            Sentinel114.Assign(ref dFeed, feedForPenetration);
            SingletonHolder0444.Write(this, dFirst, null, null, null, null, dSecond, null, null, null, null, null, dFeed, null, null, null);

            // This write carries only a feed, PenetrationFeed, rather than the feedForPenetration
            // used in the moves just before it.
            Sentinel114.Assign(ref dFeed, PenetrationFeed);
            InstanceHolder466.Write(this, null, null, dFeed, null, null, null, null, null, null, null, null, null, null, null);

            dFirst = EmbeddedDataReader.ReadDouble(151156) * DepthFactor * unitScale * numberHeight2;
            Sentinel114.Assign(ref dSecond, EmbeddedDataReader.ReadDouble(151164) * unitScale);
            InstanceHolder466.Write(this, dFirst, null, null, null, null, dSecond, null, null, null, null, null, null, null, null);

            // Repeats the depth and base height write from the first group, which starts a second
            // run of moves.
            Sentinel114.Assign(ref dDepth, -Depth);
            Sentinel114.Assign(ref dHeight, BaseHeight);
            SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, dDepth, null, null, dHeight, null, null, null);

            dFirst = EmbeddedDataReader.ReadDouble(151172) * DepthFactor * unitScale * numberHeight2;
            Sentinel114.Assign(ref dSecond, EmbeddedDataReader.ReadDouble(151180) * unitScale);
            Sentinel114.Assign(ref dFeed, feedForPenetration);
            SingletonHolder0444.Write(this, dFirst, null, null, null, null, dSecond, null, null, null, null, null, dFeed, null, null, null);

            // Ends the second run with the same PenetrationFeed write that ended the first.
            Sentinel114.Assign(ref dFeed, PenetrationFeed);
            InstanceHolder466.Write(this, null, null, dFeed, null, null, null, null, null, null, null, null, null, null, null);
        }
    }
}
