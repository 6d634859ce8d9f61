/*
 * Derives speed and rate values for trajectory interpolation, and builds the interpolator's output
 * records and exceptions. ComputeFeedScale, ComputeClampedRate, ComputeLinearFeedRate and
 * ComputeLinearRapidRate each filter a Movement's machine segments to a subset of axes. They then
 * combine those axes' maximum feedrates or accelerations, either as the root of summed squares or
 * as the smallest value. They use constants read through EmbeddedDataReader and the class's
 * StepScale, FeedRate, MaxFeedRate and DefaultSpeed. ComputeInterpolatedPath turns a tool-tip
 * vector into one pooled InterpolatedPosition appended to a caller's list, and
 * CreateInterpolatorException maps a numeric code to a message tied to the movement's block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Êxception;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
	public partial class TrajectoryComputer
	{
		/// <summary>
		/// Compute a position point for the tool tip vector and time passed in parameters.
		/// </summary>
		/// <param name="movement">The movement being interpolated</param>
		/// <param name="toolTipVector">The tool main tip point</param>
		/// <param name="timeDelta">The time passed in the move when the movement is being interpolated</param>
		/// <param name="interpolatedPositions">Position point is added at the end of the list</param>
		private void ComputeInterpolatedPath(Movement movement, AxisVector toolTipVector, double timeDelta, List<InterpolatedPosition> interpolatedPositions)
		{
			#region Main tool point

			// Each vector component gets its own pooled AxisResult. At is the component scaled by
			// the movement's feedrate and Ay is the raw component, so a component of 2 at feedrate
			// 10 gives At 20 and Ay 2.
			AxisResult axisResult = ControlPool.InterpolatorResult_Axis_GetObject();
			axisResult.SetAt(movement.GetFeedrate() * toolTipVector.X);
			axisResult.SetAy(toolTipVector.X);

			AxisResult axisResultSpindle = ControlPool.InterpolatorResult_Axis_GetObject();
			axisResultSpindle.SetAt(movement.GetFeedrate() * toolTipVector.Y);
			axisResultSpindle.SetAy(toolTipVector.Y);

			AxisResult axisResultSpindle1 = ControlPool.InterpolatorResult_Axis_GetObject();
			axisResultSpindle1.SetAt(movement.GetFeedrate() * toolTipVector.C);
			axisResultSpindle1.SetAy(toolTipVector.C);

			// The position comes from ControlPool, so its dictionary is filled here rather than
			// built new. The three results are stored under three resource-string keys.
			InterpolatedPosition interpolatedPosition = ControlPool.InterpolatedPosition_GetObject();
			interpolatedPosition.GetDictionaryAxisResults().Add(StringResources.ReadString(2879), axisResult);
			interpolatedPosition.GetDictionaryAxisResults().Add(StringResources.ReadString(2873), axisResultSpindle);
			interpolatedPosition.GetDictionaryAxisResults().Add(StringResources.ReadString(3165), axisResultSpindle1);

			// timeDelta is only stored on the position; it plays no part in the axis values above.
			interpolatedPosition.SetDeltaTime(timeDelta);
			interpolatedPosition.SetMovement(movement);

			// The position is appended at the end, so list order follows call order.
			interpolatedPositions.Add(interpolatedPosition);

			#endregion // Main tool point
		}

		/// <summary>
		/// Create the interpolator exception for the exception code
		/// </summary>
		/// <param name="exceptionCode">The exception code to be returned</param>
		/// <param name="movement">The movement being interpolated or NULL if no movement</param>
		/// <param name="arguments">Arguments or null if no arguments</param>
		/// <returns></returns>
		private InterpolatorException CreateInterpolatorException(ulong exceptionCode, Movement movement, List<object> arguments = null)
		{
			// Subtracting the first base turns the code into an index, and only offsets 0 to 9
			// match here. Any other offset, including a negative one, leaves the message null so
			// the second range is tried.
			string internalMessage = null;
			switch ((long)exceptionCode - EmbeddedDataReader.ReadInt32(3660))
			{
				case 0:
					internalMessage = StringResources.ReadString(3787);
					break;
				case 1:
					internalMessage = StringResources.ReadString(3878);
					break;
				case 2:
					internalMessage = StringResources.ReadString(4141);
					break;
				case 3:
					internalMessage = StringResources.ReadString(3688);
					break;
				case 4:
					internalMessage = StringResources.ReadString(4038);
					break;
				case 5:
					internalMessage = StringResources.ReadString(4256);
					break;
				case 6:
					internalMessage = StringResources.ReadString(3336);
					break;
				case 7:
					internalMessage = StringResources.ReadString(3959);
					break;
				case 8:
					internalMessage = StringResources.ReadString(4343);
					break;
				case 9:
					internalMessage = StringResources.ReadString(4434);
					break;
			}

			if (internalMessage == null)
			{
				// The second range covers offsets 0 to 4 from another base, and the default case
				// gives every other code a message. If both ranges match a code, the first table
				// wins. For example, a code equal to the second base plus 2 that misses the first
				// table takes the third entry of this one.
				switch ((long)exceptionCode - EmbeddedDataReader.ReadInt32(3668))
				{
					case 0:
						internalMessage = StringResources.ReadString(3512);
						break;
					case 1:
						internalMessage = StringResources.ReadString(3433);
						break;
					case 2:
						internalMessage = StringResources.ReadString(3599);
						break;
					case 3:
						internalMessage = StringResources.ReadString(4541);
						break;
					case 4:
						internalMessage = StringResources.ReadString(4644);
						break;
					default:
						internalMessage = StringResources.ReadString(4763);
						break;
				}
			}

			// Without a movement, arguments are dropped and no block is associated. With a
			// movement, the block id of its MoveFunction is attached and any arguments are passed
			// as an array.
			if (movement != null)
			{
				if(arguments != null)
				{
					InterpolatorException iEx = new InterpolatorException(internalMessage, arguments.ToArray());
					iEx.SetAssociatedMovement(movement.MoveFunction.GetBlockId());

					return iEx;
				}
				else
				{
					InterpolatorException iEx = new InterpolatorException(internalMessage, null);
					iEx.SetAssociatedMovement(movement.MoveFunction.GetBlockId());

					return iEx;
				}
			}
			else
			{
				return new InterpolatorException(internalMessage, null);
			}
		}

		/// <summary>
		/// Compute the factor to be applied to the approach time of a segment.
		/// This factor is computed from the slowest axis of the segments.
		/// </summary>
		/// <param name="movement"></param>
		/// <returns></returns>
		private double ComputeFeedScale(Movement movement, bool stopReversion = false)
		{
			// DefaultSpeed is returned unscaled when no linear segment exists, because the early
			// return skips the final multiplier.
			double relationFactor = DefaultSpeed;

			// Only segments whose axis type equals exactly "LINEAR" count, since string Equals is
			// ordinal and case-sensitive.
			List<AxisSegment> axisSegments = (from x in movement.MachineSegments
											  where x.GetAxisMove().Axis.AxisType.Equals("LINEAR")
											  select x).ToList();

			if (!axisSegments.Any())
			{
				return relationFactor;
			}

			double maximumFeedrate = EmbeddedDataReader.ReadDouble(3676);

			// For spindle motion or stopReversion the factor comes from the axes' limits;
			// otherwise it comes from the movement's programmed feedrate.
			if ((movement.IsMotionSpindle()) || (stopReversion))
			{
				foreach (AxisSegment segment in axisSegments)
				{
					Axis axis = segment.GetAxisMove().Axis;
					// Axes with maximum feedrates 3 and 4 add 9 and 16 to the starting value.
					maximumFeedrate += axis.GetMaximumFeedrate() * axis.GetMaximumFeedrate();
				}

				// If the sum does not exceed this threshold, relationFactor stays DefaultSpeed and
				// only the final multiplier changes it.
				if (maximumFeedrate > EmbeddedDataReader.ReadDouble(3684))
				{
					relationFactor = Math.Sqrt(maximumFeedrate);

					foreach (AxisSegment segment in axisSegments)
					{
						Axis axis = segment.GetAxisMove().Axis;

						// The root is capped by the slowest axis, so in the 3 and 4 example the
						// result never exceeds 3 before scaling.
						if (relationFactor > axis.GetMaximumFeedrate())
						{
							relationFactor = axis.GetMaximumFeedrate();
						}
					}

					relationFactor = relationFactor / EmbeddedDataReader.ReadDouble(3692) * StepScale;
				}
			}
			else
			{
				relationFactor = movement.GetFeedrate() / EmbeddedDataReader.ReadDouble(3700) * StepScale;
			}

			// This multiplier applies to both branches, but not to the early return.
			relationFactor *= EmbeddedDataReader.ReadDouble(3708);

			return relationFactor;
		}

		/// <summary>
		/// Compute the rate given by the smallest maximum acceleration of the axes of the segments,
		/// limited to the maximum feedrate.
		/// </summary>
		/// <param name="movement"></param>
		/// <returns></returns>
		private double ComputeClampedRate(Movement movement)
		{
			// MaxFeedRate is returned as is when no segment passes IsKindGroupTwo.
			double clampedRate = MaxFeedRate;
			List<AxisSegment> axisSegments = movement.MachineSegments.Where(Predicates.Instance.IsKindGroupTwo).ToList();

			if (!axisSegments.Any())
			{
				return clampedRate;
			}

			// The running minimum starts at an embedded constant, so an axis above that value
			// never lowers it.
			double minimumAcceleration = EmbeddedDataReader.ReadDouble(3716);

			foreach (AxisSegment segment in axisSegments)
			{
				Axis axis = segment.GetAxisMove().Axis;

				if (minimumAcceleration > axis.GetMaximumAcceleration())
				{
					minimumAcceleration = axis.GetMaximumAcceleration();
				}
			}

			// An acceleration at or below this threshold leaves MaxFeedRate as the value that gets
			// scaled.
			if (minimumAcceleration > EmbeddedDataReader.ReadDouble(3724))
			{
				clampedRate = minimumAcceleration * StepScale * StepScale;
			}

			clampedRate *= EmbeddedDataReader.ReadDouble(3732);

			// The upper cap is MaxFeedRate, while the lower check and its replacement value come
			// from two separate constants.
			if (clampedRate > MaxFeedRate)
			{
				clampedRate = MaxFeedRate;
			}
			else if (clampedRate < EmbeddedDataReader.ReadDouble(3740))
			{
				clampedRate = EmbeddedDataReader.ReadDouble(3748);
			}

			return clampedRate;
		}

		/// <summary>
		/// Compute the feedrate of a linear movement from the accelerations of its axes.
		/// </summary>
		/// <param name="movement"></param>
		/// <returns></returns>
		private double ComputeLinearFeedRate(Movement movement)
		{
			// The divisor depends on IsRapid and divides both the base rate and any
			// acceleration-derived rate.
			double divisor = movement.IsRapid ? EmbeddedDataReader.ReadDouble(3764) : EmbeddedDataReader.ReadDouble(3756);
			// While a reversioned feedrate is in effect, the base rate is scaled by a constant
			// minus SpindleApproachTime.
			double feedRate = movement.MachineState.ReversionedFeedrateInEffect
				? (EmbeddedDataReader.ReadDouble(3772) - movement.MachineState.SpindleApproachTime) * FeedRate / divisor
				: FeedRate / divisor;

			// Only LinearMoveFunction moves can replace the base rate with one derived from
			// accelerations.
			if (movement.MoveFunction is LinearMoveFunction)
			{
				// Segments must pass both IsSegmentSpanAboveLimit and, in the loop, IsKindM.
				IEnumerable<AxisSegment> axisSegments = movement.MachineSegments.Where(Predicates.Instance.IsSegmentSpanAboveLimit);
				double squaredSum = EmbeddedDataReader.ReadDouble(3780);

				foreach (AxisSegment segment in axisSegments.Where(Predicates.Instance.IsKindM))
				{
					Axis axis = segment.GetAxisMove().Axis;
					// Each axis's acceleration is reduced by the same ratio before squaring, so
					// reversion scales the final root by that ratio.
					double reducedAcceleration = (EmbeddedDataReader.ReadDouble(3788) - movement.MachineState.SpindleApproachTime) / EmbeddedDataReader.ReadDouble(3796) * axis.GetMaximumAcceleration();

					squaredSum += movement.MachineState.ReversionedFeedrateInEffect
						? reducedAcceleration * reducedAcceleration
						: axis.GetMaximumAcceleration() * axis.GetMaximumAcceleration();
				}

				// Above the threshold, the acceleration-derived value replaces the base rate
				// outright rather than being compared with it.
				if (squaredSum > EmbeddedDataReader.ReadDouble(3804))
				{
					feedRate = Math.Sqrt(squaredSum) * StepScale * StepScale / divisor;
				}
			}

			return feedRate;
		}

		/// <summary>
		/// Compute the rapid rate of a linear movement from the accelerations of its axes.
		/// </summary>
		/// <param name="movement"></param>
		/// <returns></returns>
		private double ComputeLinearRapidRate(Movement movement)
		{
			// Follows the shape of ComputeLinearFeedRate with its own constants.
			double divisor = movement.IsRapid ? EmbeddedDataReader.ReadDouble(3820) : EmbeddedDataReader.ReadDouble(3812);
			double rapidRate = movement.MachineState.ReversionedFeedrateInEffect
				? (EmbeddedDataReader.ReadDouble(3828) - movement.MachineState.SpindleApproachTime) * FeedRate / divisor
				: FeedRate / divisor;

			if (movement.MoveFunction is LinearMoveFunction)
			{
				// Unlike ComputeLinearFeedRate, segments need only pass
				// IsSegmentSpanAboveLimitAlt, with no IsKindM filter.
				IEnumerable<AxisSegment> axisSegments = movement.MachineSegments.Where(Predicates.Instance.IsSegmentSpanAboveLimitAlt);
				double squaredSum = EmbeddedDataReader.ReadDouble(3836);

				foreach (AxisSegment segment in axisSegments)
				{
					Axis axis = segment.GetAxisMove().Axis;
					double reducedAcceleration = (EmbeddedDataReader.ReadDouble(3844) - movement.MachineState.SpindleApproachTime) / EmbeddedDataReader.ReadDouble(3852) * axis.GetMaximumAcceleration();

					squaredSum += movement.MachineState.ReversionedFeedrateInEffect
						? reducedAcceleration * reducedAcceleration
						: axis.GetMaximumAcceleration() * axis.GetMaximumAcceleration();
				}

				// With axes accelerating at 3 and 4 and no reversion, the sum grows by 25. Above
				// the threshold, its root times StepScale squared over the divisor becomes the
				// rapid rate.
				if (squaredSum > EmbeddedDataReader.ReadDouble(3860))
				{
					rapidRate = Math.Sqrt(squaredSum) * StepScale * StepScale / divisor;
				}
			}

			return rapidRate;
		}
	}
}
