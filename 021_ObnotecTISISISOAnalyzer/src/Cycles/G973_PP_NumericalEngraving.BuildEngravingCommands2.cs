/*
 * Emits the tool moves for a two-stroke numeric engraving by reading coordinates and flags from
 * embedded data at fixed, contiguous offsets. X values are scaled by DepthFactor, unitScale and
 * numberHeight2, while Y values are scaled by unitScale alone. Each stroke runs in the same order:
 * approach, plunge, a chain of moves, then retract. At four points in the chain, engravingType is
 * compared with a stored integer, and the result picks which writer and which block of data is
 * used. The calls run in the order written, so reordering them changes the emitted path.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	/// <summary>Cycle G973 - Numerical Engraving</summary>
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		/// <summary>
		/// Emits fifteen or so commands in a fixed order, two strokes of identical shape. The
		/// strokes differ only in their data offsets, which continue without gaps from 147840 to
		/// 148248.
		/// </summary>
		private void BuildEngravingCommands2()
		{
			//Approach
			double? x1 = ServiceLocator.EmbeddedDataReader.ReadDouble(147840) * DepthFactor * unitScale * numberHeight2;
			// Doubles are read 8 bytes apart, so this Y follows the X at 147840 directly.
			double? y1 = ServiceLocator.EmbeddedDataReader.ReadDouble(147848) * unitScale;
			ServiceLocator.InstanceHolder466.Write(this, x1, y1, null, null, null, null, null, null, null, null, null, null, null, null);

			//Plunge
			double? plunge2 = null;
			// The depth is passed negated, so a positive Depth of 3 reaches the writer as -3.
			ServiceLocator.Sentinel114.Assign(ref plunge2, -Depth);
			double? height2 = null;
			ServiceLocator.Sentinel114.Assign(ref height2, BaseHeight);
			// The ninth argument after this carries the plunge depth. BaseHeight goes in the
			// twelfth argument, which the following moves use for feedForPenetration.
			ServiceLocator.SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, plunge2, null, null, height2, null, null, null);

			// Points after the plunge carry X and Y in the first two arguments and feed in the
			// twelfth. The offsets keep advancing by 8 per double.
			double? x3 = ServiceLocator.EmbeddedDataReader.ReadDouble(147856) * DepthFactor * unitScale * numberHeight2;
			double? y3 = ServiceLocator.EmbeddedDataReader.ReadDouble(147864) * unitScale;
			double? feed3 = null;
			ServiceLocator.Sentinel114.Assign(ref feed3, feedForPenetration);
			ServiceLocator.SingletonHolder0444.Write(this, x3, y3, null, null, null, null, null, null, null, null, null, feed3, null, null, null);

			// The stored integer takes 4 bytes, so the next double starts at 147876 rather than
			// 147880.
			if (engravingType == ServiceLocator.EmbeddedDataReader.ReadInt32(147872))
			{
				double? x4 = ServiceLocator.EmbeddedDataReader.ReadDouble(147876) * DepthFactor * unitScale * numberHeight2;
				double? y4 = ServiceLocator.EmbeddedDataReader.ReadDouble(147884) * unitScale;
				double? arcParam4A = null;
				// The first extra parameter is scaled by numberHeight2 and unitScale but not by
				// DepthFactor, unlike the X coordinates.
				ServiceLocator.Sentinel114.Assign(ref arcParam4A, ServiceLocator.EmbeddedDataReader.ReadDouble(147892) * unitScale * numberHeight2);
				double? arcParam4B = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam4B, ServiceLocator.EmbeddedDataReader.ReadDouble(147900) * unitScale);
				double? feed4 = null;
				ServiceLocator.Sentinel114.Assign(ref feed4, feedForPenetration);
				// The last argument is true whenever the integer stored at 147908 is nonzero.
				ServiceLocator.SingletonHolder122.Write(this, x4, y4, null, null, null, null, null, null, null, null, null, feed4, null, arcParam4A, arcParam4B, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(147908) != 0);
			}
			else
			{
				// The else branch reads its own block from 147912 to 147944. Both variants are
				// stored one after the other, and the offsets that follow do not depend on which
				// branch runs.
				double? x4 = ServiceLocator.EmbeddedDataReader.ReadDouble(147912) * DepthFactor * unitScale * numberHeight2;
				double? y4 = ServiceLocator.EmbeddedDataReader.ReadDouble(147920) * unitScale;
				double? arcParam4A = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam4A, ServiceLocator.EmbeddedDataReader.ReadDouble(147928) * unitScale * numberHeight2);
				double? arcParam4B = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam4B, ServiceLocator.EmbeddedDataReader.ReadDouble(147936) * unitScale);
				double? feed4 = null;
				ServiceLocator.Sentinel114.Assign(ref feed4, feedForPenetration);
				// This call has the same argument layout as the other branch, with a different
				// writer.
				ServiceLocator.InstanceHolder1153.Write(this, x4, y4, null, null, null, null, null, null, null, null, null, feed4, null, arcParam4A, arcParam4B, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(147944) != 0);
			}

			// Reading resumes at 147948, which is 4 bytes past the flag at 147944 at the end of
			// the else block.
			double? x5 = ServiceLocator.EmbeddedDataReader.ReadDouble(147948) * DepthFactor * unitScale * numberHeight2;
			double? y5 = ServiceLocator.EmbeddedDataReader.ReadDouble(147956) * unitScale;
			double? feed5 = null;
			ServiceLocator.Sentinel114.Assign(ref feed5, feedForPenetration);
			ServiceLocator.SingletonHolder0444.Write(this, x5, y5, null, null, null, null, null, null, null, null, null, feed5, null, null, null);

			// The branch is chosen again against a separately stored integer, so consecutive
			// segments can take different branches.
			if (engravingType == ServiceLocator.EmbeddedDataReader.ReadInt32(147964))
			{
				double? x6 = ServiceLocator.EmbeddedDataReader.ReadDouble(147968) * DepthFactor * unitScale * numberHeight2;
				double? y6 = ServiceLocator.EmbeddedDataReader.ReadDouble(147976) * unitScale;
				double? arcParam6A = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam6A, ServiceLocator.EmbeddedDataReader.ReadDouble(147984) * unitScale * numberHeight2);
				double? arcParam6B = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam6B, ServiceLocator.EmbeddedDataReader.ReadDouble(147992) * unitScale);
				double? feed6 = null;
				ServiceLocator.Sentinel114.Assign(ref feed6, feedForPenetration);
				ServiceLocator.SingletonHolder122.Write(this, x6, y6, null, null, null, null, null, null, null, null, null, feed6, null, arcParam6A, arcParam6B, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(148000) != 0);
			}
			else
			{
				double? x6 = ServiceLocator.EmbeddedDataReader.ReadDouble(148004) * DepthFactor * unitScale * numberHeight2;
				double? y6 = ServiceLocator.EmbeddedDataReader.ReadDouble(148012) * unitScale;
				double? arcParam6A = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam6A, ServiceLocator.EmbeddedDataReader.ReadDouble(148020) * unitScale * numberHeight2);
				double? arcParam6B = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam6B, ServiceLocator.EmbeddedDataReader.ReadDouble(148028) * unitScale);
				double? feed6 = null;
				ServiceLocator.Sentinel114.Assign(ref feed6, feedForPenetration);
				// The last argument is true only when the integer at 148036 is nonzero.
				ServiceLocator.InstanceHolder1153.Write(this, x6, y6, null, null, null, null, null, null, null, null, null, feed6, null, arcParam6A, arcParam6B, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(148036) != 0);
			}

			// This is the last move of the first stroke before the tool leaves the work.
			double? x7 = ServiceLocator.EmbeddedDataReader.ReadDouble(148040) * DepthFactor * unitScale * numberHeight2;
			double? y7 = ServiceLocator.EmbeddedDataReader.ReadDouble(148048) * unitScale;
			double? feed7 = null;
			ServiceLocator.Sentinel114.Assign(ref feed7, feedForPenetration);
			ServiceLocator.SingletonHolder0444.Write(this, x7, y7, null, null, null, null, null, null, null, null, null, feed7, null, null, null);

			//Retract
			double? penetration8 = null;
			// The retract uses PenetrationFeed, a different member from the feedForPenetration
			// used by the cutting moves. It is passed in the third argument, with no X or Y.
			ServiceLocator.Sentinel114.Assign(ref penetration8, PenetrationFeed);
			ServiceLocator.InstanceHolder466.Write(this, null, null, penetration8, null, null, null, null, null, null, null, null, null, null, null);

			//Approach
			double? x9 = ServiceLocator.EmbeddedDataReader.ReadDouble(148056) * DepthFactor * unitScale * numberHeight2;
			double? y9 = ServiceLocator.EmbeddedDataReader.ReadDouble(148064) * unitScale;
			ServiceLocator.InstanceHolder466.Write(this, x9, y9, null, null, null, null, null, null, null, null, null, null, null, null);

			//Plunge
			double? plunge10 = null;
			// Each stroke uses the same Depth and BaseHeight, so both strokes cut to the same
			// level.
			ServiceLocator.Sentinel114.Assign(ref plunge10, -Depth);
			double? height10 = null;
			ServiceLocator.Sentinel114.Assign(ref height10, BaseHeight);
			ServiceLocator.SingletonHolder0444.Write(this, null, null, null, null, null, null, null, null, plunge10, null, null, height10, null, null, null);

			// The branch test reads its integer at 148072, right after the second approach's Y at
			// 148064.
			if (engravingType == ServiceLocator.EmbeddedDataReader.ReadInt32(148072))
			{
				double? x11 = ServiceLocator.EmbeddedDataReader.ReadDouble(148076) * DepthFactor * unitScale * numberHeight2;
				double? y11 = ServiceLocator.EmbeddedDataReader.ReadDouble(148084) * unitScale;
				double? arcParam11A = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam11A, ServiceLocator.EmbeddedDataReader.ReadDouble(148092) * unitScale * numberHeight2);
				double? arcParam11B = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam11B, ServiceLocator.EmbeddedDataReader.ReadDouble(148100) * unitScale);
				double? feed11 = null;
				ServiceLocator.Sentinel114.Assign(ref feed11, feedForPenetration);
				// The arc flag comes from the integer at 148108, the last value in this branch's
				// block.
				ServiceLocator.SingletonHolder122.Write(this, x11, y11, null, null, null, null, null, null, null, null, null, feed11, null, arcParam11A, arcParam11B, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(148108) != 0);
			}
			else
			{
				// The alternative block for this segment spans 148112 to 148144.
				double? x11 = ServiceLocator.EmbeddedDataReader.ReadDouble(148112) * DepthFactor * unitScale * numberHeight2;
				double? y11 = ServiceLocator.EmbeddedDataReader.ReadDouble(148120) * unitScale;
				double? arcParam11A = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam11A, ServiceLocator.EmbeddedDataReader.ReadDouble(148128) * unitScale * numberHeight2);
				double? arcParam11B = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam11B, ServiceLocator.EmbeddedDataReader.ReadDouble(148136) * unitScale);
				double? feed11 = null;
				ServiceLocator.Sentinel114.Assign(ref feed11, feedForPenetration);
				ServiceLocator.InstanceHolder1153.Write(this, x11, y11, null, null, null, null, null, null, null, null, null, feed11, null, arcParam11A, arcParam11B, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(148144) != 0);
			}

			// This point follows the else block's flag at 148144, since 148144 + 4 = 148148.
			double? x12 = ServiceLocator.EmbeddedDataReader.ReadDouble(148148) * DepthFactor * unitScale * numberHeight2;
			double? y12 = ServiceLocator.EmbeddedDataReader.ReadDouble(148156) * unitScale;
			double? feed12 = null;
			ServiceLocator.Sentinel114.Assign(ref feed12, feedForPenetration);
			ServiceLocator.SingletonHolder0444.Write(this, x12, y12, null, null, null, null, null, null, null, null, null, feed12, null, null, null);

			// The last branch choice in the method is read at 148164.
			if (engravingType == ServiceLocator.EmbeddedDataReader.ReadInt32(148164))
			{
				double? x13 = ServiceLocator.EmbeddedDataReader.ReadDouble(148168) * DepthFactor * unitScale * numberHeight2;
				double? y13 = ServiceLocator.EmbeddedDataReader.ReadDouble(148176) * unitScale;
				double? arcParam13A = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam13A, ServiceLocator.EmbeddedDataReader.ReadDouble(148184) * unitScale * numberHeight2);
				double? arcParam13B = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam13B, ServiceLocator.EmbeddedDataReader.ReadDouble(148192) * unitScale);
				double? feed13 = null;
				ServiceLocator.Sentinel114.Assign(ref feed13, feedForPenetration);
				ServiceLocator.SingletonHolder122.Write(this, x13, y13, null, null, null, null, null, null, null, null, null, feed13, null, arcParam13A, arcParam13B, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(148200) != 0);
			}
			else
			{
				// These are the alternative block's coordinates, read from 148204 onward.
				double? x13 = ServiceLocator.EmbeddedDataReader.ReadDouble(148204) * DepthFactor * unitScale * numberHeight2;
				double? y13 = ServiceLocator.EmbeddedDataReader.ReadDouble(148212) * unitScale;
				double? arcParam13A = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam13A, ServiceLocator.EmbeddedDataReader.ReadDouble(148220) * unitScale * numberHeight2);
				double? arcParam13B = null;
				ServiceLocator.Sentinel114.Assign(ref arcParam13B, ServiceLocator.EmbeddedDataReader.ReadDouble(148228) * unitScale);
				double? feed13 = null;
				ServiceLocator.Sentinel114.Assign(ref feed13, feedForPenetration);
				ServiceLocator.InstanceHolder1153.Write(this, x13, y13, null, null, null, null, null, null, null, null, null, feed13, null, arcParam13A, arcParam13B, null, null, null, ServiceLocator.EmbeddedDataReader.ReadInt32(148236) != 0);
			}

			// This is the final cutting point, and 148248 is the highest offset the method reads.
			double? x14 = ServiceLocator.EmbeddedDataReader.ReadDouble(148240) * DepthFactor * unitScale * numberHeight2;
			double? y14 = ServiceLocator.EmbeddedDataReader.ReadDouble(148248) * unitScale;
			double? feed14 = null;
			ServiceLocator.Sentinel114.Assign(ref feed14, feedForPenetration);
			ServiceLocator.SingletonHolder0444.Write(this, x14, y14, null, null, null, null, null, null, null, null, null, feed14, null, null, null);

			//Retract
			double? penetration15 = null;
			// The method closes with a retract, so the tool does not end at cutting depth after
			// the second stroke.
			ServiceLocator.Sentinel114.Assign(ref penetration15, PenetrationFeed);
			ServiceLocator.InstanceHolder466.Write(this, null, null, penetration15, null, null, null, null, null, null, null, null, null, null, null);
		}
	}
}
