/*
 * For each locking in the result, walks that locking's positions on its axis and on its other axis
 * together, in time order from the locking's start to its end. Wherever an axis position and an
 * other-axis position fall at the same time, the other-axis position is shifted. Where only an
 * axis position falls, a new other-axis position is built. In both cases the amount is the axis
 * position's X minus the definition offset. Problems are added to result.Exceptions instead of
 * being thrown, and the new positions are appended to the other axis's list in the shared
 * dictionary.
 */
using App.Holders;
using System;
using System.Collections.Generic;
using System.Linq;
using TISIS.Generator.Data;
using TISIS.Generator.Exception;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace TISIS.Generator
{
	public partial class Generator
	{
		/// <summary>
		/// Mutates both maxAxisPositions and the AxisPosition objects it holds, including their
		/// IsUsed flags and X/Y values.
		/// </summary>
		private void BuildAxisPositions(Data.GeneratorResult result, Dictionary<Axis, List<AxisPosition>> maxAxisPositions)
		{
			foreach (var locking in result.Lockings)
			{
				var axis = locking.Definition.Axis;
				var otherAxis = locking.Definition.OtherAxis;
				var currentTime = locking.StartTime;

				// The corrector number and both cursor indexes start from values read from
				// embedded resources, and every later cursor advance also adds a resource-read
				// step.
				var correctorNumber = EmbeddedResourceReader.ReadInt32(2108);
				var positionIndex = EmbeddedResourceReader.ReadInt32(2112);
				var otherPositionIndex = EmbeddedResourceReader.ReadInt32(2116);
				var newPositions = new List<AxisPosition>();

				// When the axis has no list, no walk happens, but the empty newPositions list
				// still reaches the append at the end, so the other axis key is created.
				if (maxAxisPositions.ContainsKey(axis))
				{
					var positions = maxAxisPositions[axis].Where(ap => ap.Locking == locking)
										.OrderBy(ap => ap.Target).ToArray();

					// The continue also skips the append at the end, so a locking with no axis
					// positions adds nothing to the other axis.
					if (positions.Length == 0)
					{
						var exception = new GeneratorException(EmbeddedStringReader.ReadString(1643), null);
						exception.LineNumber = locking.Block.Line.Number;
						exception.AddMovement(locking.Movement);
						result.Exceptions.Add(exception);
						continue;
					}

					var position = positions[positionIndex];
					positionIndex += EmbeddedResourceReader.ReadInt32(2120);
					AxisPosition otherPosition = null;

					position.IsUsed = EmbeddedResourceReader.ReadInt32(2124) != 0;

					var positionValue = position.Time;
					// Until a real other-axis position is found, its time is derived from EndTime;
					// the same form is used whenever either cursor runs past its array.
					var otherPositionValue = locking.EndTime + EmbeddedResourceReader.ReadDouble(2128);
					var offset = locking.Definition.Offset;
					var startX = locking.Definition.StartX;
					var startY = locking.Definition.StartY;

					AxisPosition[] otherPositions = null;
					CorrectorInformation correctorInformation = new CorrectorInformation();
					double increment;

					if (maxAxisPositions.ContainsKey(otherAxis))
					{
						// These positions are sorted by Target, so the walk visits them in time
						// order.
						otherPositions = maxAxisPositions[otherAxis].Where(ap => ap.Locking == locking).OrderBy(ap => ap.Target).ToArray();

						otherPosition = otherPositions.Length == 0 ? null : otherPositions[otherPositionIndex];
						otherPositionIndex += EmbeddedResourceReader.ReadInt32(2136);

						// This search covers every position on the other axis, not only this
						// locking's, and takes the latest Target before the locking's start; its
						// corrector data seeds the positions built later.
						var lastOtherPosition = maxAxisPositions[otherAxis].OrderBy(ap => ap.Target).LastOrDefault(ap => ap.Target < currentTime);

						if (lastOtherPosition != null)
						{
							lastOtherPosition.IsUsed = EmbeddedResourceReader.ReadInt32(2140) != 0;
							correctorNumber = lastOtherPosition.CorrectorNumber;
							correctorInformation = lastOtherPosition.CorrectorInformation;
						}

						if (otherPosition != null)
						{
							otherPosition.IsUsed = EmbeddedResourceReader.ReadInt32(2144) != 0;
							otherPositionValue = otherPosition.Time;
						}
					}

					// The walk always handles the earlier of the two pending times next, and it is
					// recomputed the same way at the end of each pass.
					currentTime = Math.Min(otherPositionValue, positionValue);
					increment = EmbeddedResourceReader.ReadDouble(2148);

					// An SLO conflict only records an exception; processing of this locking still
					// continues.
					if (result.SLOActivationActions.ContainsKey(axis) || result.SLOActivationActions.ContainsKey(otherAxis))
					{
						if (positions.Any(ap => ap.IsActive) || (otherPositions != null && otherPositions.Any(ap => ap.IsEnabled)))
						{
							var exception = new GeneratorException(EmbeddedStringReader.ReadString(1734), null);
							exception.LineNumber = locking.Block.Line.Number;
							exception.AddMovement(locking.Movement);
							result.Exceptions.Add(exception);
						}
					}

					// Each pass handles one of three cases: both times match the current time,
					// only the axis time matches, or only the other-axis time matches, each within
					// a resource-read tolerance.
					while (currentTime <= locking.EndTime)
					{
						// Both coincide: the existing other position is shifted. For example,
						// position.X 12 with offset 2 gives increment 10, so an other X of 5
						// becomes 15 when increasing.
						if (Math.Abs(positionValue - currentTime) < EmbeddedResourceReader.ReadDouble(2156)
							&& Math.Abs(otherPositionValue - currentTime) < EmbeddedResourceReader.ReadDouble(2164))
						{
							increment = position.X - offset;

							if (locking.Definition.IsIncreasing)
							{
								otherPosition.X = otherPosition.X + increment;
								otherPosition.Y = otherPosition.Y + increment;
							}
							else
							{
								otherPosition.X = otherPosition.X - increment;
								otherPosition.Y = otherPosition.Y - increment;
							}

							position = positionIndex < positions.Length ? positions[positionIndex] : null;

							if (position != null)
							{
								position.IsUsed = EmbeddedResourceReader.ReadInt32(2172) != 0;
								positionValue = position.Time;
								positionIndex += EmbeddedResourceReader.ReadInt32(2176);
							}
							else
							{
								positionValue = locking.EndTime + EmbeddedResourceReader.ReadDouble(2180);
							}

							// Advancing the other cursor also resets startX/startY from the new
							// other position's X and BaseY, which are the base values for
							// positions built in the next case.
							otherPosition = otherPositionIndex < otherPositions.Length ? otherPositions[otherPositionIndex] : null;

							if (otherPosition != null)
							{
								otherPosition.IsUsed = EmbeddedResourceReader.ReadInt32(2188) != 0;
								otherPositionValue = otherPosition.Time;
								startX = otherPosition.X;
								startY = otherPosition.BaseY;
								otherPositionIndex += EmbeddedResourceReader.ReadInt32(2192);
								correctorInformation = otherPosition.CorrectorInformation;
								correctorNumber = otherPosition.CorrectorNumber;
							}
							else
							{
								otherPositionValue = locking.EndTime + EmbeddedResourceReader.ReadDouble(2196);
							}
						}
						else if (Math.Abs(positionValue - currentTime) < EmbeddedResourceReader.ReadDouble(2204))
						{
							// Only the axis matches: a new other-axis position is built from
							// startX/startY. For example, startX 5 with increment 10 gives X -5
							// when decreasing.
							increment = position.X - offset;
							AxisPosition newPosition = new AxisPosition();
							newPosition.IsUsed = EmbeddedResourceReader.ReadInt32(2212) != 0;

							if (locking.Definition.IsIncreasing)
							{
								newPosition.X = startX + increment;
								newPosition.Y = startY + increment;
							}
							else
							{
								newPosition.X = startX - increment;
								newPosition.Y = startY - increment;
							}

							if (position.Movement is CircularMovement)
							{
								newPosition.Movement = new CircularMovement();
							}
							else
							{
								newPosition.Movement = new LinearMovement();
							}

							newPosition.Movement.Feed = position.Movement.Feed;
							position.Movement.CopyTo(newPosition.Movement);
							// Clearing AdditionalMovements after the copy means the new movement
							// does not carry the source's extra movements.
							newPosition.Movement.AdditionalMovements = null;
							newPosition.LengthUnits = position.LengthUnits;
							newPosition.Time = currentTime;
							// The tool and reference come from the current other position when one
							// exists; otherwise the tool comes from the axis position.
							newPosition.Tool = otherPosition != null ? otherPosition.Tool : position.Tool;
							newPosition.CorrectorNumber = correctorNumber;
							newPosition.CorrectorInformation = correctorInformation;

							if (otherPosition != null)
							{
								newPosition.Reference = otherPosition.Reference;
							}

							position = positionIndex < positions.Length ? positions[positionIndex] : null;

							if (position != null)
							{
								position.IsUsed = EmbeddedResourceReader.ReadInt32(2216) != 0;
								positionValue = position.Time;
								positionIndex += EmbeddedResourceReader.ReadInt32(2220);
							}
							else
							{
								positionValue = locking.EndTime + EmbeddedResourceReader.ReadDouble(2224);
							}

							newPositions.Add(newPosition);
						}
						else if (Math.Abs(otherPositionValue - currentTime) < EmbeddedResourceReader.ReadDouble(2232))
						{
							// Only the other axis matches: the shift reuses whatever increment was
							// last set, either by an earlier axis position or by the initial
							// resource-read value.
							if (locking.Definition.IsIncreasing)
							{
								otherPosition.X = otherPosition.X + increment;
								otherPosition.Y = otherPosition.Y + increment;
							}
							else
							{
								otherPosition.X = otherPosition.X - increment;
								otherPosition.Y = otherPosition.Y - increment;
							}

							otherPosition = otherPositionIndex < otherPositions.Length ? otherPositions[otherPositionIndex] : null;

							if (otherPosition != null)
							{
								otherPosition.IsUsed = EmbeddedResourceReader.ReadInt32(2240) != 0;
								otherPositionValue = otherPosition.Time;
								startX = otherPosition.X;
								startY = otherPosition.BaseY;
								otherPositionIndex += EmbeddedResourceReader.ReadInt32(2244);
								correctorInformation = otherPosition.CorrectorInformation;
								correctorNumber = otherPosition.CorrectorNumber;
							}
							else
							{
								otherPositionValue = locking.EndTime + EmbeddedResourceReader.ReadDouble(2248);
							}
						}

						currentTime = Math.Min(otherPositionValue, positionValue);
					}
				}

				// New positions are appended to the end of the list without sorting.
				if (maxAxisPositions.ContainsKey(otherAxis) == false)
				{
					maxAxisPositions.Add(otherAxis, new List<AxisPosition>());
				}

				maxAxisPositions[otherAxis].AddRange(newPositions);
			}
		}
	}
}
