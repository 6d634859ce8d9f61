/*
 * Reads height and lateral values from embedded data and passes them, with feeds and depths,
 * through a fixed series of writes. The first InstanceHolder466 write is followed by one
 * SingletonHolder0444 write carrying the negated Depth and BaseHeight, then four
 * SingletonHolder0444 writes that each pair a height and lateral value with feedForPenetration. A
 * last InstanceHolder466 write carries PenetrationFeed. The lateral and feed locals are reused,
 * and Sentinel114.Assign is called on them again before each write that passes them.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		private void EmitEngravingMoves3()
		{
			// Height is an embedded value times DepthFactor, unitScale and numberHeight2; with
			// DepthFactor 1, unitScale 1 and numberHeight2 2, an embedded 0.5 gives 1.0.
			double? height = new double?(Singletons.EmbeddedDataReader.ReadDouble(151884) * this.DepthFactor * this.unitScale * this.numberHeight2);
			double? lateral = null;
			// Lateral is scaled by unitScale only, so numberHeight2 and DepthFactor leave it
			// unchanged.
			Singletons.Sentinel114.Assign(ref lateral, Singletons.EmbeddedDataReader.ReadDouble(151892) * this.unitScale);
			Singletons.InstanceHolder466.Write(this, height, null, null, null, null, lateral, null, null, null, null, null, null, null, null);

			double? start = null;
			double? baseHeight = null;
			// Depth is negated, so a Depth of 2 is passed as -2.
			Singletons.Sentinel114.Assign(ref start, -this.Depth);
			Singletons.Sentinel114.Assign(ref baseHeight, this.BaseHeight);
			// This write passes no height, lateral or feed, only start and baseHeight.
			Singletons.SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, start, null, null, baseHeight, null, null, null);

			double? feed = null;
			// Embedded offsets step by 8 and alternate height then lateral, from 151884 up to
			// 151956 across the five pairs.
			height = new double?(Singletons.EmbeddedDataReader.ReadDouble(151900) * this.DepthFactor * this.unitScale * this.numberHeight2);
			Singletons.Sentinel114.Assign(ref lateral, Singletons.EmbeddedDataReader.ReadDouble(151908) * this.unitScale);
			Singletons.Sentinel114.Assign(ref feed, this.feedForPenetration);
			Singletons.SingletonHolder0444.Write(this, height, null, null, null, null, lateral, null, null, null, null, null, feed, null, null, null);

			height = new double?(Singletons.EmbeddedDataReader.ReadDouble(151916) * this.DepthFactor * this.unitScale * this.numberHeight2);
			Singletons.Sentinel114.Assign(ref lateral, Singletons.EmbeddedDataReader.ReadDouble(151924) * this.unitScale);
			Singletons.Sentinel114.Assign(ref feed, this.feedForPenetration);
			Singletons.SingletonHolder0444.Write(this, height, null, null, null, null, lateral, null, null, null, null, null, feed, null, null, null);

			height = new double?(Singletons.EmbeddedDataReader.ReadDouble(151932) * this.DepthFactor * this.unitScale * this.numberHeight2);
			Singletons.Sentinel114.Assign(ref lateral, Singletons.EmbeddedDataReader.ReadDouble(151940) * this.unitScale);
			Singletons.Sentinel114.Assign(ref feed, this.feedForPenetration);
			Singletons.SingletonHolder0444.Write(this, height, null, null, null, null, lateral, null, null, null, null, null, feed, null, null, null);

			height = new double?(Singletons.EmbeddedDataReader.ReadDouble(151948) * this.DepthFactor * this.unitScale * this.numberHeight2);
			Singletons.Sentinel114.Assign(ref lateral, Singletons.EmbeddedDataReader.ReadDouble(151956) * this.unitScale);
			Singletons.Sentinel114.Assign(ref feed, this.feedForPenetration);
			Singletons.SingletonHolder0444.Write(this, height, null, null, null, null, lateral, null, null, null, null, null, feed, null, null, null);

			double? penetrationFeed = null;
			Singletons.Sentinel114.Assign(ref penetrationFeed, this.PenetrationFeed);
			// Passes only penetrationFeed, in the third argument, with the height and lateral
			// arguments left null.
			Singletons.InstanceHolder466.Write(this, null, null, penetrationFeed, null, null, null, null, null, null, null, null, null, null, null);
		}
	}
}
