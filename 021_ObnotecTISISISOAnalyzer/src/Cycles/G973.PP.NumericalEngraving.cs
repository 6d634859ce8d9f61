/*
 * Builds the tool path for single engraved strokes as a sequence of move commands passed through
 * the interpreter runtime. Each method does the same four things in order. It positions over a
 * start point, then plunges to minus Depth times DepthFactor, then cuts its elements at
 * feedForPenetration, and finally issues a move that carries numberHeight. The coordinates come
 * from stored numeric constants. X is scaled by unitScale and numberHeight2, while Y is scaled by
 * unitScale only. Both methods read instance members such as unitScale, numberHeight,
 * engravingType and the feeds, so these must hold their values before either method runs.
 */
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	public partial class G973_PP_NumericalEngraving : MacroFunctionBase
	{
		/// <summary>
		/// Engraves a stroke made of two straight segments.
		/// </summary>
		private void EngraveLineStroke()
		{
			// These locals start as null and are filled through NullableAssigner before each
			// writer call; any slot left null is passed to the writer as null.
			double? startX = null;
			double? startY = null;
			double? plungeDepth = null;
			double? plungeFeed = null;
			double? pointX = null;
			double? pointY = null;
			double? strokeFeed = null;

			// Positioning over the start point of the stroke
			InterpreterRuntime.NullableAssigner.Assign(ref startX, InterpreterRuntime.NumericConstants.GetDouble(154412) * unitScale * numberHeight2);
			// Y takes only unitScale, not numberHeight2. With unitScale 1 and numberHeight2 3, a
			// constant c gives X = 3c but Y = c.
			InterpreterRuntime.NullableAssigner.Assign(ref startY, InterpreterRuntime.NumericConstants.GetDouble(154420) * unitScale);
			// This positioning move carries X and Y only, with no depth and no feed, so it must
			// come before the plunge.
			InterpreterRuntime.MoveCommandWriter.Write(this, null, startX, startY, null, null, null, null, null, null, null, null, null, null, null);

			// Penetration to the engraving depth
			InterpreterRuntime.NullableAssigner.Assign(ref plungeDepth, -Depth * DepthFactor);
			// The plunge feed is taken from BaseHeight, whereas the cutting moves below use
			// feedForPenetration.
			InterpreterRuntime.NullableAssigner.Assign(ref plungeFeed, BaseHeight);
			// Only the depth slot and the feed slot are filled, so this move changes depth without
			// repeating X or Y. With Depth 0.5 and DepthFactor 2, the target is -1.0.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, plungeDepth, null, null, null, null, plungeFeed, null, null, null);

			// First segment
			InterpreterRuntime.NullableAssigner.Assign(ref pointX, InterpreterRuntime.NumericConstants.GetDouble(154428) * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref pointY, InterpreterRuntime.NumericConstants.GetDouble(154436) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref strokeFeed, feedForPenetration);
			// This segment starts where the plunge left the tool, so the plunge must come first
			// for it to cut at depth.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, pointX, pointY, null, null, null, null, null, null, null, null, strokeFeed, null, null, null);

			// Second segment
			InterpreterRuntime.NullableAssigner.Assign(ref pointX, InterpreterRuntime.NumericConstants.GetDouble(154444) * unitScale * numberHeight2);
			// pointX and pointY are reused from the first segment and overwritten here.
			InterpreterRuntime.NullableAssigner.Assign(ref pointY, InterpreterRuntime.NumericConstants.GetDouble(154452) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref strokeFeed, feedForPenetration);
			// This is the last cut of the stroke. The move after it passes numberHeight in the
			// slot ahead of the coordinates and leaves every coordinate null.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, pointX, pointY, null, null, null, null, null, null, null, null, strokeFeed, null, null, null);

			// Up tool
			InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);
		}

		/// <summary>
		/// Engraves a stroke made of an arc followed by two straight segments.
		/// </summary>
		private void EngraveArcStroke()
		{
			double? startX = null;
			double? startY = null;
			double? plungeDepth = null;
			double? plungeFeed = null;
			double? pointX = null;
			double? pointY = null;
			double? centerX = null;
			double? centerY = null;
			double? strokeFeed = null;

			// Positioning over the start point of the stroke
			InterpreterRuntime.NullableAssigner.Assign(ref startX, InterpreterRuntime.NumericConstants.GetDouble(154460) * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref startY, InterpreterRuntime.NumericConstants.GetDouble(154468) * unitScale);
			// This is the same approach as in EngraveLineStroke, but it reads its own set of
			// constants.
			InterpreterRuntime.MoveCommandWriter.Write(this, null, startX, startY, null, null, null, null, null, null, null, null, null, null, null);

			// Penetration to the engraving depth
			InterpreterRuntime.NullableAssigner.Assign(ref plungeDepth, -Depth * DepthFactor);
			InterpreterRuntime.NullableAssigner.Assign(ref plungeFeed, BaseHeight);
			// This plunge mirrors the line stroke: the target is minus Depth times DepthFactor and
			// the feed is BaseHeight.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, null, null, null, null, null, plungeDepth, null, null, null, null, plungeFeed, null, null, null);

			// Arc element, its form depends on the engraving type
			if (engravingType == InterpreterRuntime.NumericConstants.GetInt(154476))
			{
				// This branch is taken only when engravingType equals the stored integer constant.
				// Any other value goes to the else branch, which uses different constants and a
				// different writer.
				InterpreterRuntime.NullableAssigner.Assign(ref pointX, InterpreterRuntime.NumericConstants.GetDouble(154480) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref pointY, InterpreterRuntime.NumericConstants.GetDouble(154488) * unitScale);
				// The centre is scaled the same way as the end point, X by unitScale times
				// numberHeight2 and Y by unitScale, so the arc keeps its place within the scaled
				// glyph.
				InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.GetDouble(154496) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.GetDouble(154504) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref strokeFeed, feedForPenetration);
				// The last argument becomes true when its stored constant is non-zero and false
				// when it is zero.
				InterpreterRuntime.CircularMoveWriter.Write(this, null, pointX, pointY, null, null, null, null, null, null, null, null, strokeFeed, null, null, centerX, centerY, null, null,
					InterpreterRuntime.NumericConstants.GetInt(154512) != 0);
			}
			else
			{
				InterpreterRuntime.NullableAssigner.Assign(ref pointX, InterpreterRuntime.NumericConstants.GetDouble(154516) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref pointY, InterpreterRuntime.NumericConstants.GetDouble(154524) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref centerX, InterpreterRuntime.NumericConstants.GetDouble(154532) * unitScale * numberHeight2);
				InterpreterRuntime.NullableAssigner.Assign(ref centerY, InterpreterRuntime.NumericConstants.GetDouble(154540) * unitScale);
				InterpreterRuntime.NullableAssigner.Assign(ref strokeFeed, feedForPenetration);
				// ArcMoveWriter takes the same argument layout as CircularMoveWriter, including
				// the centre pair and the final flag, which here comes from a separate constant.
				InterpreterRuntime.ArcMoveWriter.Write(this, null, pointX, pointY, null, null, null, null, null, null, null, null, strokeFeed, null, null, centerX, centerY, null, null,
					InterpreterRuntime.NumericConstants.GetInt(154548) != 0);
			}

			// First segment
			InterpreterRuntime.NullableAssigner.Assign(ref pointX, InterpreterRuntime.NumericConstants.GetDouble(154552) * unitScale * numberHeight2);
			// Both segments begin at the end point of the arc, whichever branch ran.
			InterpreterRuntime.NullableAssigner.Assign(ref pointY, InterpreterRuntime.NumericConstants.GetDouble(154560) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref strokeFeed, feedForPenetration);
			InterpreterRuntime.LinearMoveWriter.Write(this, null, pointX, pointY, null, null, null, null, null, null, null, null, strokeFeed, null, null, null);

			// Second segment
			InterpreterRuntime.NullableAssigner.Assign(ref pointX, InterpreterRuntime.NumericConstants.GetDouble(154568) * unitScale * numberHeight2);
			InterpreterRuntime.NullableAssigner.Assign(ref pointY, InterpreterRuntime.NumericConstants.GetDouble(154576) * unitScale);
			InterpreterRuntime.NullableAssigner.Assign(ref strokeFeed, feedForPenetration);
			// This segment ends the stroke. The move after it carries numberHeight, as in
			// EngraveLineStroke.
			InterpreterRuntime.LinearMoveWriter.Write(this, null, pointX, pointY, null, null, null, null, null, null, null, null, strokeFeed, null, null, null);

			// Up tool
			InterpreterRuntime.MoveCommandWriter.Write(this, numberHeight, null, null, null, null, null, null, null, null, null, null, null, null, null);
		}
	}
}
