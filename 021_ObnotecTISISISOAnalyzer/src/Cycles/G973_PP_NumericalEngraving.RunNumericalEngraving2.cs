/*
 * Emits one fixed engraving pattern for G973_PP_NumericalEngraving as two strokes written one
 * after the other, each ending in a retract. Every target point comes from a stored constant read
 * from InterpreterRuntime.NumericConstants and is multiplied by unitScale; values bound for x and
 * centerI are also multiplied by numberHeight2, and x alone then goes through ScaleToWidth. Six
 * nullable locals hold the current targets and are refilled before each write. At each curved
 * segment engravingType decides whether CircularMoveWriter or ArcMoveWriter emits it, and the
 * steps must stay in this order because each move starts where the previous one ended.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	/// <summary>
	/// User macro function.
	/// </summary>
	/// <seealso cref="MacroFunctionBase" />
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		/// <summary>
		/// Writes the linear and circular moves of this engraving pattern.
		/// </summary>
		private void RunNumericalEngraving2()
		{
			// The locals keep their last value between writes, but the calls pass a literal null
			// in any slot a move does not use, so a value kept from an earlier step (such as z
			// after a plunge) is not sent again.
			double? x = null;
			double? y = null;
			double? z = null;
			double? feed = null;
			double? centerI = null;
			double? centerJ = null;

			// Approach the first point
			InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156832) * unitScale * numberHeight2));
			// y is scaled only by unitScale, not by numberHeight2 or ScaleToWidth, so only the
			// horizontal extent follows the number size settings; for example a stored 0.5 with
			// unitScale 1 and numberHeight2 10 gives x = ScaleToWidth(5) but y = 0.5.
			InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(156840) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
			// Argument positions matter: y goes in the third slot and x in the sixth, so swapping
			// them would send each value to the other axis.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, null);

			// Plunge to depth
			InterpreterRuntime.NullableAssigner.Assign(ref z, -Depth * DepthFactor);
			// The plunge write sends only z and feed, so the tool goes down at the point reached
			// by the approach; the feed value for this step is taken from BaseHeight.
			InterpreterRuntime.NullableAssigner.Assign(ref feed, BaseHeight);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, z, null, null, null, null, feed, null, null, null);

			// From here the cutting moves of the first stroke use feedForPenetration; each one
			// starts at the end point of the write before it.
			InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156848) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(156856) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, null);

			// engravingType is compared with a stored integer; on a match the curve goes to
			// CircularMoveWriter, otherwise to ArcMoveWriter, and each branch reads its own end
			// point and centre keys, so the two branches can produce different shapes.
			if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(156864))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156868) * unitScale * numberHeight2));
				InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(156876) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerI, InterpreterRuntime.NumericConstants.ReadDouble(156884) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerJ, InterpreterRuntime.NumericConstants.ReadDouble(156892) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				// centerI is scaled like x but without ScaleToWidth, and centerJ like y; the last
				// argument is true for any nonzero stored integer and false only for zero.
				InterpreterRuntime.CircularMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, centerI, centerJ, null, null, InterpreterRuntime.NumericConstants.ReadInt32(156900) != 0);
			}
			else
			{
				// Same set of values as the matching branch, but read from separate keys and
				// handed to ArcMoveWriter, whose argument layout here mirrors
				// CircularMoveWriter's.
				InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156904) * unitScale * numberHeight2));
				InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(156912) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerI, InterpreterRuntime.NumericConstants.ReadDouble(156920) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerJ, InterpreterRuntime.NumericConstants.ReadDouble(156928) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, centerI, centerJ, null, null, InterpreterRuntime.NumericConstants.ReadInt32(156936) != 0);
			}

			// Straight segment joining the first curve to the second; it starts at whichever end
			// point the chosen branch wrote.
			InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156940) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(156948) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, null);

			// Second curved segment of the first stroke, again routed by engravingType against its
			// own stored comparison value.
			if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(156956))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156960) * unitScale * numberHeight2));
				InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(156968) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerI, InterpreterRuntime.NumericConstants.ReadDouble(156976) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerJ, InterpreterRuntime.NumericConstants.ReadDouble(156984) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				InterpreterRuntime.CircularMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, centerI, centerJ, null, null, InterpreterRuntime.NumericConstants.ReadInt32(156992) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(156996) * unitScale * numberHeight2));
				InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(157004) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerI, InterpreterRuntime.NumericConstants.ReadDouble(157012) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerJ, InterpreterRuntime.NumericConstants.ReadDouble(157020) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, centerI, centerJ, null, null, InterpreterRuntime.NumericConstants.ReadInt32(157028) != 0);
			}

			// Last straight cut of the first stroke, written before the retract while the tool is
			// still at depth.
			InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157032) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(157040) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, null);

			// Retract
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
			// The retract passes numberHeight in the second slot and null for x, y and z, so apart
			// from feedRate only that value is given for this move.
			InterpreterRuntime.LinearMoveWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);

			// Moves to the start of the second stroke at feedRate after the retract, so it is not
			// written at feedForPenetration.
			InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157048) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(157056) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, null);

			// Plunge to depth
			InterpreterRuntime.NullableAssigner.Assign(ref z, -Depth * DepthFactor);
			// Repeats the first plunge: z is recomputed from Depth and DepthFactor and the feed
			// again comes from BaseHeight, so changes to those fields affect both strokes equally.
			InterpreterRuntime.NullableAssigner.Assign(ref feed, BaseHeight);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, z, null, null, null, null, feed, null, null, null);

			// Unlike the first stroke, the second begins with a curve right after the plunge, with
			// no straight cut in between.
			if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(157064))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157068) * unitScale * numberHeight2));
				InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(157076) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerI, InterpreterRuntime.NumericConstants.ReadDouble(157084) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerJ, InterpreterRuntime.NumericConstants.ReadDouble(157092) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				InterpreterRuntime.CircularMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, centerI, centerJ, null, null, InterpreterRuntime.NumericConstants.ReadInt32(157100) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157104) * unitScale * numberHeight2));
				InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(157112) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerI, InterpreterRuntime.NumericConstants.ReadDouble(157120) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerJ, InterpreterRuntime.NumericConstants.ReadDouble(157128) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, centerI, centerJ, null, null, InterpreterRuntime.NumericConstants.ReadInt32(157136) != 0);
			}

			// Straight segment between the two curves of the second stroke, at feedForPenetration.
			InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157140) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(157148) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, null);

			// Second curve of the second stroke, chosen by engravingType against its own stored
			// comparison value in the same way as the other three curves.
			if (engravingType == InterpreterRuntime.NumericConstants.ReadInt32(157156))
			{
				InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157160) * unitScale * numberHeight2));
				InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(157168) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerI, InterpreterRuntime.NumericConstants.ReadDouble(157176) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerJ, InterpreterRuntime.NumericConstants.ReadDouble(157184) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				InterpreterRuntime.CircularMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, centerI, centerJ, null, null, InterpreterRuntime.NumericConstants.ReadInt32(157192) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157196) * unitScale * numberHeight2));
				InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(157204) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerI, InterpreterRuntime.NumericConstants.ReadDouble(157212) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerJ, InterpreterRuntime.NumericConstants.ReadDouble(157220) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
				InterpreterRuntime.ArcMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, centerI, centerJ, null, null, InterpreterRuntime.NumericConstants.ReadInt32(157228) != 0);
			}

			// Final cut of the pattern; its end point is where the tool stands when the retract
			// below is written.
			InterpreterRuntime.NullableAssigner.Assign(ref x, ScaleToWidth(InterpreterRuntime.NumericConstants.ReadDouble(157232) * unitScale * numberHeight2));
			InterpreterRuntime.NullableAssigner.Assign(ref y, InterpreterRuntime.NumericConstants.ReadDouble(157240) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, y, null, null, x, null, null, null, null, null, feed, null, null, null);

			// Retract
			InterpreterRuntime.NullableAssigner.Assign(ref feed, feedRate);
			// Closing retract, identical to the first one, so the method finishes with the same
			// retract state as after the first stroke.
			InterpreterRuntime.LinearMoveWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, feed, null, null, null);
		}
	}
}
