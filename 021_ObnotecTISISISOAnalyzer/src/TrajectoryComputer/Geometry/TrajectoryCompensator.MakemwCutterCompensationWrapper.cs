/*
 * Builds a new movement list in which each source movement's in-plane points are shifted along an
 * offset direction. The shift is scaled by a length taken from the tool radius, and the join
 * between neighbouring offset pieces is resolved by extending, trimming, linking or inserting
 * arcs. The method reads one plane from the input to fix the AxisRotator axis selection, then
 * walks consecutive pairs of movements and appends one or more entries to trajectory for each
 * pair. trajectory, lastDirection and ZPrev persist across iterations, and many branches read,
 * rewrite or remove the tail of trajectory, so each pair depends on what earlier pairs produced. A
 * final pass re-ends the last entry at the last source point and chains every entry's segments to
 * the target of its predecessor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
	public partial class TrajectoryCompensator
	{
		/// <summary>
		/// _BindingWithArc chooses between inserted binding arcs and line intersections at joins.
		/// _Left together with each arc's direction selects the offset side. _Quadrant must lie in
		/// a read range, or the input comes back through Relay.Copy. _ToolRadius sets both r and
		/// lenVector. _Tolerance feeds only the InstanceHolder0324 call.
		/// </summary>
		public static List<Movement> MakemwCutterCompensationWrapper(IList<Movement> Movements, bool _BindingWithArc, bool _Left, int _Quadrant, double _ToolRadius, double _Tolerance)
		{
			// Inputs with fewer movements than a count read from embedded data are returned
			// through Relay.Copy at once, before any plane lookup or rotator is built.
			if (Movements.Count() < EmbeddedDataReader.ReadInt32(10812))
				return Relay.Copy(Movements);

			// trajectory is the result list, and its order is the output order; branches below
			// peek at, rewrite and remove its tail entries.
			List<Movement> trajectory = TokenHolder96.Create();
			// firstMovement, taken from the source at a read index, is emitted ahead of the first
			// shifted line when j is zero.
			Movement firstMovement = (Movement)MovementCaster.Apply(Sentinel47.Apply(Movements, EmbeddedDataReader.ReadInt32(10816)));
			double toolRadius = _ToolRadius;
			double lenVector = PenRack.Abs(toolRadius);
			// The InstanceHolder0324 call is skipped when lenVector equals a read value, and then
			// _Tolerance / lenVector is not evaluated; a tolerance of 0.01 with lenVector 2
			// subtracts 0.005 from the read constant.
			if (lenVector != EmbeddedDataReader.ReadDouble(10820))
				InstanceHolder0324.Invoke(EmbeddedDataReader.ReadDouble(10828) - _Tolerance / lenVector);
			// qselected keeps this read default for any plane value that none of the cases below
			// matches; it is passed to the rotator and to the crossing helpers.
			int qselected = EmbeddedDataReader.ReadInt32(10836);

			Vector planeNormal = InstanceHolder0052.Invoke(EmbeddedDataReader.ReadDouble(10840), EmbeddedDataReader.ReadDouble(10848), EmbeddedDataReader.ReadDouble(10856));
			// lastDirection carries the direction in which the last emitted piece leaves, from one
			// iteration to the next; the entry and exit constructions and the arc start radial
			// fall back on it when two points coincide.
			Vector lastDirection = SingletonHolder1006.Invoke();

			// The plane is read once, from the source movement at a read index rather than from
			// each pair, so the whole list is processed with one axis selection.
			EnumISOPlane plane = InstanceHolder0266.Apply(Sentinel47.Apply(Movements, EmbeddedDataReader.ReadInt32(10864)));
			int planeValue = (int)plane;
			// Plane values at or below a read bound go through the switch on their distance from a
			// read base. Offsets 0, 1 and 3 pick their own selection and offset 2 keeps the
			// default; any other offset gets a selection only when it equals one more read value.
			// Values above the bound are compared one by one with three read values.
			if (planeValue <= EmbeddedDataReader.ReadInt32(10868))
			{
				switch (planeValue - EmbeddedDataReader.ReadInt32(10872))
				{
					case 0:
						qselected = EmbeddedDataReader.ReadInt32(10892);
						break;
					case 1:
						qselected = EmbeddedDataReader.ReadInt32(10896);
						break;
					case 2:
						break;
					case 3:
						qselected = EmbeddedDataReader.ReadInt32(10900);
						break;
					default:
						if (planeValue == EmbeddedDataReader.ReadInt32(10876))
							qselected = EmbeddedDataReader.ReadInt32(10904);
						break;
				}
			}
			else if (planeValue == EmbeddedDataReader.ReadInt32(10880))
			{
				qselected = EmbeddedDataReader.ReadInt32(10908);
			}
			else if (planeValue == EmbeddedDataReader.ReadInt32(10884))
			{
				qselected = EmbeddedDataReader.ReadInt32(10912);
			}
			else if (planeValue == EmbeddedDataReader.ReadInt32(10888))
			{
				qselected = EmbeddedDataReader.ReadInt32(10916);
			}

			// rotator fixes, for the whole call, which axes ToVector, FromVector, GetArcCenter and
			// MatchesAxes work on.
			AxisRotator rotator = new AxisRotator(qselected);

			Int32 cIndex = _Quadrant;

			// A quadrant outside the read inclusive range gives the same Relay.Copy result as the
			// short-input exit.
			if (_Quadrant < EmbeddedDataReader.ReadInt32(10920) || _Quadrant > EmbeddedDataReader.ReadInt32(10924))
				return Relay.Copy(Movements);

			SelfInstanceHolder091.Invoke(cIndex);

			// previousTarget is used only by the final pass, where it seeds the chain of
			// ReorderSegments calls.
			AxisVector previousTarget = InstanceHolder0217.Invoke();
			// ZPrev records the in-plane point where the last join ended; only the join of a
			// trailing line with an offset arc reads it back, as the start of that line.
			Vector ZPrev = SingletonHolder1006.Invoke();

			// Each pass pairs currentMov at j with nextMov at j plus a read offset. It emits the
			// compensated form of nextMov, with currentMov supplying the start point mp0.
			for (int j = EmbeddedDataReader.ReadInt32(10932); j < Movements.Count() - EmbeddedDataReader.ReadInt32(11776); j += EmbeddedDataReader.ReadInt32(11772))
			{
				Movement currentMov = Sentinel47.Apply(Movements, j);
				Movement nextMov = Sentinel47.Apply(Movements, j + EmbeddedDataReader.ReadInt32(10936));

				// mp0 and mp1 are the full AxisVectors of the two movements, and XYmp0 and XYmp1
				// are what rotator.ToVector makes of them. All geometry below works on those
				// Vectors and returns to AxisVectors through FromVector, paired with a reference
				// AxisVector.
				AxisVector mp0 = AxisRotator.ComputeAxisVector(currentMov);
				AxisVector mp1 = AxisRotator.ComputeAxisVector(nextMov);

				Vector XYmp0 = rotator.ToVector(mp0);
				Vector XYmp1 = rotator.ToVector(mp1);

				// When InstanceHolder695 holds for the two in-plane points, nothing is offset. If
				// InstanceHolder255 also holds for the full AxisVectors, nextMov is emitted at the
				// previous output point combined with mp1; otherwise the pair adds nothing.
				if (InstanceHolder695.Invoke(XYmp0, XYmp1))
				{
					if (InstanceHolder255.Invoke(mp0, mp1))
					{
						AxisVector previousAxis;
						// At j zero trajectory has no earlier output for this pair, so the
						// reference point comes from the source list at a read index.
						if (j != 0)
							previousAxis = AxisRotator.ComputeAxisVector(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(10940)));
						else
							previousAxis = AxisRotator.ComputeAxisVector(Sentinel47.Apply(Movements, EmbeddedDataReader.ReadInt32(10944)));
						Vector previousVector = rotator.ToVector(previousAxis);
						AxisVector nextMp = rotator.FromVector(previousVector, mp1);
						Movement auxMov6 = (Movement)MovementCaster.Apply(nextMov);
						AxisRotator.NormalizeMovement(nextMp, ref auxMov6);
						SelfHolder0572.Add(trajectory, auxMov6);
					}
				}
				else
				{
					// r starts as toolRadius and is changed only in the circular branch; the line
					// branch shifts by lenVector.
					Double r = toolRadius;
					// axisv and index are filled by ref by the crossing helpers, and the code
					// takes the last entry of each as cutAxis and cutIndex.
					List<AxisVector> axisv = SelfHolder1112.Invoke();
					List<int> index = SingletonHolder082.Create();
					// direction and offsetDirection are computed for every pair, but only the line
					// branch uses them.
					Vector direction = SelfInstanceHolder101.Apply(InstanceHolder0653.Invoke(XYmp1, XYmp0));
					Vector offsetDirection = SelfInstanceHolder101.Apply(Kunzite.Invoke(planeNormal, direction));
					Vector pmo0;
					Vector pmo1;
					if (!(nextMov is CircularMovement))
					{
						// _Left matters only here in the line branch: right-hand compensation
						// passes offsetDirection through InstanceHolder903 with a read factor
						// before both end points are shifted, so the two sides differ only by that
						// factor.
						if (!_Left)
						{
							offsetDirection = InstanceHolder903.Invoke(offsetDirection, EmbeddedDataReader.ReadDouble(10948));
						}
						// pmo0 and pmo1 are the shifted start and end: each XYmp point is combined
						// through StaticHolder0702 with offsetDirection scaled by lenVector.
						// moveAxis and moveAxis1 turn them back into AxisVectors, using mp0 and
						// mp1 as references.
						pmo0 = StaticHolder0702.Invoke(XYmp0, InstanceHolder903.Invoke(offsetDirection, lenVector));
						pmo1 = StaticHolder0702.Invoke(XYmp1, InstanceHolder903.Invoke(offsetDirection, lenVector));
						AxisVector moveAxis = rotator.FromVector(pmo0, mp0);
						AxisVector moveAxis1 = rotator.FromVector(pmo1, mp1);
						// The first pair has nothing to join to. firstMovement is emitted, then
						// nextMov ending at the shifted end point, and lastDirection becomes the
						// normalized direction from XYmp0 to pmo1, ready for the first join.
						if (j == 0)
						{
							SelfHolder0572.Add(trajectory, firstMovement);
							Movement firstMove = (Movement)MovementCaster.Apply(nextMov);
							AxisRotator.NormalizeMovement(moveAxis1, ref firstMove);
							SelfHolder0572.Add(trajectory, firstMove);
							lastDirection = SelfInstanceHolder101.Apply(InstanceHolder0653.Invoke(pmo1, XYmp0));
						}
						else
						{
							// lastIsArc and lastVector describe the tail of trajectory before this
							// pair adds anything; the cut branch reads them again after removing
							// entries.
							bool lastIsArc = Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(10956)) is CircularMovement;
							AxisVector lastAxis = AxisRotator.ComputeAxisVector(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(10960)));
							Vector lastVector = rotator.ToVector(lastAxis);
							LineSegment segment = LineSegmentFactory.Invoke(pmo0, pmo1);
							InstanceHolder0243.Invoke(pmo0, planeNormal);
							// If the shifted start already meets the last output point under
							// InstanceHolder695, the join needs no repair, and nextMov is emitted
							// from moveAxis to moveAxis1.
							if (InstanceHolder695.Invoke(pmo0, lastVector))
							{
								Movement auxMov2 = (Movement)MovementCaster.Apply(nextMov);
								AxisRotator.ReorderSegments(moveAxis, ref auxMov2);
								AxisRotator.NormalizeMovement(moveAxis1, ref auxMov2);
								ZPrev = lastVector;
								SelfHolder0572.Add(trajectory, auxMov2);
							}
							else if (InstanceHolder913.Invoke(segment, trajectory, qselected, ref axisv, ref index))
							{
								int cutIndex = SelfHolder1182.ValueAt(index, index.Count() - EmbeddedDataReader.ReadInt32(10968));
								AxisVector cutAxis = Holder122.Apply(axisv, axisv.Count() - EmbeddedDataReader.ReadInt32(10972));
								Vector cutPoint = rotator.ToVector(cutAxis);
								// lastDirection is refreshed, from the cut point towards pmo1,
								// only when SingletonHolder0405 holds for those two points;
								// otherwise the previous direction is kept.
								if (SingletonHolder0405.Invoke(cutPoint, pmo1))
								{
									lastDirection = SelfInstanceHolder101.Apply(InstanceHolder0653.Invoke(pmo1, cutPoint));
								}
								// The cut is used only when cutIndex lies strictly between a read
								// lower bound and the trajectory count; otherwise this pair emits
								// nothing further.
								if (cutIndex > EmbeddedDataReader.ReadInt32(10976) && cutIndex < trajectory.Count())
								{
									if (cutIndex < trajectory.Count() - EmbeddedDataReader.ReadInt32(10980))
									{
										if (trajectory.Count() > EmbeddedDataReader.ReadInt32(10984))
										{
											// removeCount is fixed before the loop. With 10
											// entries and cutIndex 4 it is 6 minus a read offset,
											// and that many removals are then made from the tail,
											// one per step.
											for (int removeCount = trajectory.Count() - cutIndex - EmbeddedDataReader.ReadInt32(10988), k = EmbeddedDataReader.ReadInt32(10992); k < removeCount; k += EmbeddedDataReader.ReadInt32(11000))
											{
												SingletonHolder35.Apply(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(10996));
											}
										}
									}
									// After trimming, the tail is read again, so the join works on
									// the entry that now ends at the crossing.
									lastAxis = AxisRotator.ComputeAxisVector(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11004)));
									lastVector = rotator.ToVector(lastAxis);
									lastIsArc = Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11008)) is CircularMovement;
									// A trailing arc is handled here: it is shortened to the cut
									// when SingletonHolder0405 holds for its end and the cut
									// point, and linked directly otherwise. A trailing line takes
									// the else branch.
									if (lastIsArc)
									{
										double lastRadius = SingletonHolder0362.Apply((CircularMovement)Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11012)));
										if (SingletonHolder0405.Invoke(lastVector, cutPoint))
										{
											// On the last pair, if XYmp1 is within lastRadius of
											// the trailing arc's center, a closing move runs from
											// the arc end to the unshifted mp1. The iteration then
											// ends without the lastDirection update.
											if (j == Movements.Count() - EmbeddedDataReader.ReadInt32(11016))
											{
												AxisVector centerAxis = rotator.GetArcCenter((CircularMovement)Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11020)));
												Vector center = rotator.ToVector(centerAxis);
												Vector toEnd = InstanceHolder0653.Invoke(center, XYmp1);
												double distance = SingletonHolder0662.Apply(toEnd);
												if (distance <= lastRadius)
												{
													Movement closingMove = (Movement)MovementCaster.Apply(nextMov);
													AxisRotator.ReorderSegments(lastAxis, ref closingMove);
													AxisRotator.NormalizeMovement(mp1, ref closingMove);
													SelfHolder0572.Add(trajectory, closingMove);
													continue;
												}
												Sextant.Apply(toEnd);
												if (lastRadius < distance)
												{
													// Two candidate points are built from XYmp1, by
													// rotating toEnd about planeNormal by angle and by
													// angle times a read factor. Each is placed
													// lastRadius divided by
													// InstanceHolder0603.Invert(angle) away; for
													// lastRadius 3 and distance 5, BufferHolder receives
													// 0.6.
													double angle = BufferHolder.Invoke(lastRadius / distance);
													Vector tangent1 = SelfInstanceHolder101.Apply(InstanceHolder355.Invoke(planeNormal, toEnd, angle));
													Vector tangent2 = SelfInstanceHolder101.Apply(InstanceHolder355.Invoke(planeNormal, toEnd, angle * EmbeddedDataReader.ReadDouble(11024)));
													Vector candidate1 = StaticHolder0702.Invoke(XYmp1, InstanceHolder903.Invoke(tangent1, lastRadius / InstanceHolder0603.Invert(angle)));
													Vector candidate2 = StaticHolder0702.Invoke(XYmp1, InstanceHolder903.Invoke(tangent2, lastRadius / InstanceHolder0603.Invert(angle)));
													bool lastIsCounter = (int)InstanceHolder0753.Apply((CircularMovement)Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11032))) == EmbeddedDataReader.ReadInt32(11036);
													bool firstOnArc = InstanceHolder885.Invoke(candidate1, center, pmo0, pmo1, planeNormal, lastIsCounter, (int)DefaultHolder43.Apply((CircularMovement)Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11040))) == EmbeddedDataReader.ReadInt32(11044));
													bool secondOnArc = InstanceHolder885.Invoke(candidate2, center, pmo0, pmo1, planeNormal, lastIsCounter, (int)DefaultHolder43.Apply((CircularMovement)Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11048))) == EmbeddedDataReader.ReadInt32(11052));
													// A candidate replaces cutPoint only if two checks
													// pass. InstanceHolder885 must place it on the
													// trailing arc. The arc tangent there, passed
													// through InstanceHolder903 when lastIsCounter is
													// false, must give an InstanceHolder08 value with
													// tangent1 below a read bound. candidate2 is checked
													// last, so it wins when both qualify.
													if (firstOnArc)
													{
														Vector radial1 = SelfInstanceHolder101.Apply(InstanceHolder0653.Invoke(candidate1, center));
														Vector arcTangent1 = Kunzite.Invoke(planeNormal, radial1);
														if (!lastIsCounter)
														{
															arcTangent1 = InstanceHolder903.Invoke(arcTangent1, EmbeddedDataReader.ReadDouble(11056));
														}
														if (InstanceHolder08.Invoke(arcTangent1, tangent1) < EmbeddedDataReader.ReadDouble(11064))
														{
															cutPoint = candidate1;
														}
													}
													if (secondOnArc)
													{
														Vector radial2 = SelfInstanceHolder101.Apply(InstanceHolder0653.Invoke(candidate2, center));
														Vector arcTangent2 = Kunzite.Invoke(planeNormal, radial2);
														if (!lastIsCounter)
														{
															arcTangent2 = InstanceHolder903.Invoke(arcTangent2, EmbeddedDataReader.ReadDouble(11072));
														}
														if (InstanceHolder08.Invoke(arcTangent2, tangent1) < EmbeddedDataReader.ReadDouble(11080))
														{
															cutPoint = candidate2;
														}
													}
												}
											}
											CircularMovement lastArc = (CircularMovement)Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11088));
											AxisVector arcEnd;
											// When mp0 and cutAxis do not match on rotator's axes,
											// the arc is ended at cutPoint using cutAxis's other
											// axes. A link then moves to cutPoint with mp0's other
											// axes, and the offset move starts where that link
											// ends.
											if (!rotator.MatchesAxes(mp0, cutAxis))
											{
												arcEnd = rotator.FromVector(cutPoint, cutAxis);
												AxisRotator.AdjustSegments(arcEnd, ref lastArc);
												Movement link = (Movement)MovementCaster.Apply(nextMov);
												AxisVector linkEnd = rotator.FromVector(cutPoint, mp0);
												AxisRotator.ReorderSegments(arcEnd, ref link);
												AxisRotator.NormalizeMovement(linkEnd, ref link);
												arcEnd = linkEnd;
												SelfHolder0572.Add(trajectory, link);
											}
											else
											{
												arcEnd = rotator.FromVector(cutPoint, mp0);
												AxisRotator.AdjustSegments(arcEnd, ref lastArc);
											}
											// Lantern2 applies Bluff of currentMov to the reshaped
											// arc; every branch that changes an existing entry
											// takes this same step.
											Lantern2.Apply(lastArc, Bluff.Apply(currentMov));
											ZPrev = cutPoint;
											Movement offsetMove = (Movement)MovementCaster.Apply(nextMov);
											AxisRotator.ReorderSegments(arcEnd, ref offsetMove);
											AxisRotator.NormalizeMovement(moveAxis1, ref offsetMove);
											SelfHolder0572.Add(trajectory, offsetMove);
										}
										else
										{
											// A trailing arc whose end already meets the cut point
											// is left alone. Only a link, when the axes differ,
											// and the offset move starting at cutPoint are added.
											AxisVector startAxis = rotator.FromVector(cutPoint, mp0);
											if (!rotator.MatchesAxes(mp0, cutAxis))
											{
												Movement link = (Movement)MovementCaster.Apply(nextMov);
												AxisRotator.ReorderSegments(cutAxis, ref link);
												AxisRotator.NormalizeMovement(startAxis, ref link);
												SelfHolder0572.Add(trajectory, link);
											}
											Movement offsetMove = (Movement)MovementCaster.Apply(nextMov);
											AxisRotator.ReorderSegments(startAxis, ref offsetMove);
											AxisRotator.NormalizeMovement(moveAxis1, ref offsetMove);
											SelfHolder0572.Add(trajectory, offsetMove);
											ZPrev = lastVector;
										}
									}
									else
									{
										// For a trailing line: if its end already meets cutPoint,
										// the line is kept and the offset move starts from
										// lastAxis. Otherwise the line is first cut short at
										// cutAxis and the link and offset move start from
										// cutPoint.
										AxisVector startAxis = rotator.FromVector(cutPoint, mp0);
										if (InstanceHolder695.Invoke(lastVector, cutPoint))
										{
											if (!rotator.MatchesAxes(mp0, cutAxis))
											{
												Movement link = (Movement)MovementCaster.Apply(nextMov);
												AxisRotator.ReorderSegments(cutAxis, ref link);
												AxisRotator.NormalizeMovement(startAxis, ref link);
												SelfHolder0572.Add(trajectory, link);
											}
											Movement offsetMove = (Movement)MovementCaster.Apply(nextMov);
											AxisRotator.ReorderSegments(lastAxis, ref offsetMove);
											AxisRotator.NormalizeMovement(moveAxis1, ref offsetMove);
											SelfHolder0572.Add(trajectory, offsetMove);
											ZPrev = lastVector;
										}
										else
										{
											Movement lastMove = Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11092));
											AxisRotator.NormalizeMovement(cutAxis, ref lastMove);
											Lantern2.Apply(lastMove, Bluff.Apply(currentMov));
											if (!rotator.MatchesAxes(mp0, cutAxis))
											{
												Movement link = (Movement)MovementCaster.Apply(nextMov);
												AxisRotator.ReorderSegments(cutAxis, ref link);
												AxisRotator.NormalizeMovement(startAxis, ref link);
												SelfHolder0572.Add(trajectory, link);
											}
											ZPrev = cutPoint;
											Movement offsetMove = (Movement)MovementCaster.Apply(nextMov);
											AxisRotator.ReorderSegments(startAxis, ref offsetMove);
											AxisRotator.NormalizeMovement(moveAxis1, ref offsetMove);
											SelfHolder0572.Add(trajectory, offsetMove);
										}
									}
								}
							}
							else if (lastIsArc)
							{
								LineSegment offsetSegment = LineSegmentFactory.Invoke(pmo0, pmo1);
								CircularMovement lastArc = (CircularMovement)MovementCaster.Apply(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11096)));
								AxisVector arcTargetAxis = AxisRotator.ComputeAxisVector(lastArc);
								AxisVector arcCenterAxis = rotator.GetArcCenter(lastArc);
								Vector arcCenter = rotator.ToVector(arcCenterAxis);
								Vector arcTarget = rotator.ToVector(arcTargetAxis);
								Vector nearestPoint = SingletonHolder1006.Invoke();
								double parameter = EmbeddedDataReader.ReadDouble(11100);
								// InstanceHolder876 returns centerDistance and fills parameter and
								// nearestPoint by ref; the read int argument is passed as a bool.
								double centerDistance = InstanceHolder876.Invoke(arcCenter, offsetSegment, EmbeddedDataReader.ReadInt32(11108) != 0, ref parameter, ref nearestPoint);
								Vector radial = InstanceHolder0653.Invoke(arcCenter, arcTarget);
								double arcRadius = SingletonHolder0362.Apply(lastArc);
								Sextant.Apply(radial);
								double angleToSegment = Wash.Invoke(radial, CodecHolder.Apply(segment));
								// With _BindingWithArc, an arc is inserted when centerDistance is
								// off arcRadius, or angleToSegment is off a read angle, by more
								// than a read tolerance. The arc starts at the trailing arc's
								// target, ends at moveAxis and has radius lenVector.
								if (_BindingWithArc && (PenRack.Abs(centerDistance - arcRadius) > EmbeddedDataReader.ReadDouble(11112) || PenRack.Abs(angleToSegment - EmbeddedDataReader.ReadDouble(11120)) > EmbeddedDataReader.ReadDouble(11128)))
								{
									CircularMovement bindingArc = (CircularMovement)MovementCaster.Apply(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11136)));
									AxisRotator.ReorderCircularSegments(arcTargetAxis, ref bindingArc);
									AxisRotator.AdjustSegments(moveAxis, ref bindingArc);
									Cove.Apply(bindingArc, lenVector);
									Lantern2.Apply(bindingArc, Bluff.Apply(currentMov));
									Vector arcRadial = SelfInstanceHolder101.Apply(InstanceHolder0653.Invoke(arcCenter, lastVector));
									// reversed flips the new arc's direction when the
									// InstanceHolder08 value of InstanceHolder0653(XYmp0,
									// lastVector) against arcRadial is below a read bound. The
									// default direction maps to one read value and any other
									// direction to the second.
									bool reversed = InstanceHolder08.Invoke(InstanceHolder0653.Invoke(XYmp0, lastVector), arcRadial) < EmbeddedDataReader.ReadDouble(11140);
									Vector arcTangent = SelfInstanceHolder101.Apply(Kunzite.Invoke(planeNormal, arcRadial));
									if (reversed)
									{
										StaticHolder0172.Apply(bindingArc, (EnumCircularDirection)(InstanceHolder0753.Apply(bindingArc) == default(EnumCircularDirection) ? EmbeddedDataReader.ReadInt32(11152) : EmbeddedDataReader.ReadInt32(11148)));
									}
									bool counterClockwise = (int)InstanceHolder0753.Apply(bindingArc) == EmbeddedDataReader.ReadInt32(11156);
									// InstanceHolder34 compares the arc tangent with the segment
									// direction to choose between the two read arc generation
									// types.
									bool majorArc = InstanceHolder34.Invoke(arcTangent, direction, planeNormal, counterClockwise);
									SelfHolder0182.Apply(bindingArc, (EnumArcGenerationType)(majorArc ? EmbeddedDataReader.ReadInt32(11164) : EmbeddedDataReader.ReadInt32(11160)));
									ZPrev = lastVector;
									SelfHolder0572.Add(trajectory, bindingArc);
								}
								else if (centerDistance < arcRadius)
								{
									// The trailing arc is trimmed where the offset segment crosses
									// its circle. InstanceHolder0083 receives arcRadius squared
									// minus centerDistance squared, so radius 5 and distance 3
									// give 16. The two crossings are nearestPoint moved by
									// halfChord both ways along CodecHolder of segment.
									double halfChord = InstanceHolder0083.Invoke(arcRadius * arcRadius - centerDistance * centerDistance);
									Vector crossing1 = StaticHolder0702.Invoke(nearestPoint, InstanceHolder903.Invoke(CodecHolder.Apply(segment), halfChord));
									Vector crossing2 = InstanceHolder0653.Invoke(nearestPoint, InstanceHolder903.Invoke(CodecHolder.Apply(segment), halfChord));
									// crossing1 is chosen when its distance from pmo0 is below
									// crossing2's distance from pmo1, and the trimmed arc is
									// re-ended there.
									Vector crossing = SingletonHolder0662.Apply(InstanceHolder0653.Invoke(crossing1, pmo0)) < SingletonHolder0662.Apply(InstanceHolder0653.Invoke(crossing2, pmo1)) ? crossing1 : crossing2;
									CircularMovement trimmedArc = (CircularMovement)Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11168));
									AxisRotator.AdjustSegments(rotator.FromVector(crossing, arcTargetAxis), ref trimmedArc);
									Lantern2.Apply(trimmedArc, Bluff.Apply(currentMov));
								}
								// This offset move is built by two NormalizeMovement calls,
								// moveAxis then moveAxis1, without ReorderSegments; ZPrev keeps
								// the last output point seen before this pair.
								Movement offsetMove = (Movement)MovementCaster.Apply(nextMov);
								AxisRotator.NormalizeMovement(moveAxis, ref offsetMove);
								AxisRotator.NormalizeMovement(moveAxis1, ref offsetMove);
								ZPrev = lastVector;
								SelfHolder0572.Add(trajectory, offsetMove);
							}
							else
							{
								// No crossing and a trailing line: arcStartPoint defaults to the
								// last output point and arcEndPoint to pmo0. The gap between them
								// is bridged either by an arc or by intersecting the two lines.
								Vector startPoint = XYmp0;
								AxisVector previousAxis = AxisRotator.ComputeAxisVector(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11172)));
								Vector previousPoint = rotator.ToVector(previousAxis);
								Vector arcEndPoint = pmo0;
								Vector arcStartPoint = lastVector;
								if (_BindingWithArc)
								{
									// bindingArc is a fresh CircularMovement that
									// InstanceHolder0972 fills from the last output entry before
									// its geometry is set.
									CircularMovement bindingArc = Holder81.Invoke();
									InstanceHolder0972.Apply(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11176)), bindingArc);
									// At the entry pair (j equal to a read value), the last output
									// move is re-ended at entryPoint. If toolRadius is below
									// entryLength, entryPoint is previousPoint plus
									// entryDirection, rotated by the BufferHolder angle (times a
									// read factor when _Left is false), scaled by toolRadius over
									// Invert(angle). For toolRadius 2 and entryLength 4,
									// BufferHolder gets 0.5. Otherwise entryPoint stays pmo0.
									if (j == EmbeddedDataReader.ReadInt32(11180))
									{
										Vector entryDirection;
										if (InstanceHolder695.Invoke(startPoint, previousPoint))
										{
											entryDirection = lastDirection;
										}
										else
										{
											entryDirection = InstanceHolder0653.Invoke(startPoint, previousPoint);
										}
										double entryLength = SingletonHolder0662.Apply(entryDirection);
										Sextant.Apply(entryDirection);
										Vector entryPoint = pmo0;
										if (toolRadius < entryLength)
										{
											double entryAngle = BufferHolder.Invoke(toolRadius / entryLength);
											entryDirection = SelfInstanceHolder101.Apply(InstanceHolder355.Invoke(planeNormal, entryDirection, _Left ? entryAngle : entryAngle * EmbeddedDataReader.ReadDouble(11184)));
											entryPoint = StaticHolder0702.Invoke(previousPoint, InstanceHolder903.Invoke(entryDirection, toolRadius / InstanceHolder0603.Invert(entryAngle)));
										}
										Movement entryMove = Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11192));
										AxisRotator.NormalizeMovement(rotator.FromVector(entryPoint, previousAxis), ref entryMove);
										lastVector = entryPoint;
									}
									// On the last pair an exit point replaces arcEndPoint and pmo1
									// is reset to the unshifted XYmp1. When XYmp0 and XYmp1
									// coincide under InstanceHolder695, the exit direction comes
									// from the nearest earlier pair of distinct output points.
									if (j == Movements.Count() - EmbeddedDataReader.ReadInt32(11196))
									{
										Vector exitDirection;
										if (InstanceHolder695.Invoke(XYmp0, XYmp1))
										{
											Vector segmentEnd = lastVector;
											Vector segmentStart = previousPoint;
											bool found = EmbeddedDataReader.ReadInt32(11200) != 0;
											// Walks trajectory backward from near its end,
											// comparing each entry's point with its predecessor's,
											// and stops at the first pair that InstanceHolder695
											// does not match.
											for (int k = trajectory.Count() - EmbeddedDataReader.ReadInt32(11204); k > EmbeddedDataReader.ReadInt32(11220); k -= EmbeddedDataReader.ReadInt32(11216))
											{
												AxisVector axisK = AxisRotator.ComputeAxisVector(Lagoon.Mask(trajectory, k));
												AxisVector axisPrev = AxisRotator.ComputeAxisVector(Lagoon.Mask(trajectory, k - EmbeddedDataReader.ReadInt32(11208)));
												segmentEnd = rotator.ToVector(axisK);
												segmentStart = rotator.ToVector(axisPrev);
												if (!InstanceHolder695.Invoke(segmentEnd, segmentStart))
												{
													found = EmbeddedDataReader.ReadInt32(11212) != 0;
													break;
												}
											}
											// If no distinct pair is found, this break leaves the
											// outer loop over movements, not just the search, and
											// control goes straight to the final pass.
											if (!found)
												break;
											exitDirection = SelfInstanceHolder101.Apply(InstanceHolder0653.Invoke(segmentEnd, segmentStart));
										}
										else
										{
											exitDirection = InstanceHolder0653.Invoke(XYmp0, XYmp1);
										}
										double exitLength = SingletonHolder0662.Apply(exitDirection);
										Sextant.Apply(exitDirection);
										Vector exitPoint = pmo0;
										// The exit point repeats the entry construction, but it
										// starts from XYmp1 and applies the read factor to the
										// angle when _Left is true rather than false.
										if (toolRadius < exitLength)
										{
											double exitAngle = BufferHolder.Invoke(toolRadius / exitLength);
											exitDirection = SelfInstanceHolder101.Apply(InstanceHolder355.Invoke(planeNormal, exitDirection, _Left ? exitAngle * EmbeddedDataReader.ReadDouble(11224) : exitAngle));
											exitPoint = StaticHolder0702.Invoke(XYmp1, InstanceHolder903.Invoke(exitDirection, toolRadius / InstanceHolder0603.Invert(exitAngle)));
										}
										arcEndPoint = exitPoint;
										pmo1 = XYmp1;
									}
									arcStartPoint = lastVector;
									// When the arc start and previousPoint coincide,
									// arcStartRadial is replaced by lastDirection instead of the
									// value built from those two points.
									Vector arcStartRadial = SelfInstanceHolder101.Apply(InstanceHolder0653.Invoke(arcStartPoint, previousPoint));
									if (InstanceHolder695.Invoke(arcStartPoint, previousPoint))
									{
										arcStartRadial = lastDirection;
									}
									Vector arcStartTangent = Kunzite.Invoke(planeNormal, arcStartRadial);
									Vector segmentDirection = direction;
									AxisVector arcEndAxis = rotator.FromVector(arcEndPoint, moveAxis);
									AxisRotator.ReorderCircularSegments(rotator.FromVector(arcStartPoint, lastAxis), ref bindingArc);
									AxisRotator.AdjustSegments(arcEndAxis, ref bindingArc);
									Lantern2.Apply(bindingArc, Bluff.Apply(currentMov));
									Cove.Apply(bindingArc, lenVector);
									// clockwise holds when the InstanceHolder08 value of
									// InstanceHolder0653(arcEndPoint, arcStartPoint) against the
									// start tangent is below a read bound. It feeds
									// InstanceHolder34 and sets the arc's circular direction.
									bool clockwise = InstanceHolder08.Invoke(InstanceHolder0653.Invoke(arcEndPoint, arcStartPoint), arcStartTangent) < EmbeddedDataReader.ReadDouble(11232);
									bool majorArc = InstanceHolder34.Invoke(arcStartRadial, segmentDirection, planeNormal, clockwise);
									SelfHolder0182.Apply(bindingArc, (EnumArcGenerationType)(majorArc ? EmbeddedDataReader.ReadInt32(11244) : EmbeddedDataReader.ReadInt32(11240)));
									StaticHolder0172.Apply(bindingArc, (EnumCircularDirection)(clockwise ? EmbeddedDataReader.ReadInt32(11252) : EmbeddedDataReader.ReadInt32(11248)));
									ZPrev = arcEndPoint;
									// InstanceHolder0905 checks the new arc against earlier
									// output. On a crossing the tail after cutIndex is removed,
									// the last entry is re-ended at cutAxis, a link is added if
									// the axes differ, and the arc is restarted from cutAxis.
									if (InstanceHolder0905.Invoke(startPoint, arcStartPoint, arcEndPoint, qselected, AxisRotator.GetCircularArcVector(bindingArc), (clockwise ? 1 : 0) == EmbeddedDataReader.ReadInt32(11256), trajectory, ref axisv, ref index))
									{
										AxisVector cutAxis = Holder122.Apply(axisv, axisv.Count() - EmbeddedDataReader.ReadInt32(11260));
										Vector cutPoint = rotator.ToVector(cutAxis);
										int cutIndex = SelfHolder1182.ValueAt(index, index.Count() - EmbeddedDataReader.ReadInt32(11264));
										// Removal happens only when cutIndex is below the count
										// minus a read offset and the count exceeds a read
										// minimum.
										if (cutIndex < trajectory.Count() - EmbeddedDataReader.ReadInt32(11268) && trajectory.Count() > EmbeddedDataReader.ReadInt32(11272))
										{
											for (int removeCount = trajectory.Count() - cutIndex - EmbeddedDataReader.ReadInt32(11276), k = EmbeddedDataReader.ReadInt32(11280); k < removeCount; k += EmbeddedDataReader.ReadInt32(11288))
											{
												SingletonHolder35.Apply(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11284));
											}
										}
										Movement cutMove = Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11292));
										AxisRotator.NormalizeMovement(cutAxis, ref cutMove);
										if (!rotator.MatchesAxes(mp0, cutAxis))
										{
											Movement link = (Movement)MovementCaster.Apply(bindingArc);
											AxisVector linkEnd = rotator.FromVector(cutPoint, mp0);
											AxisRotator.ReorderSegments(cutAxis, ref link);
											AxisRotator.NormalizeMovement(linkEnd, ref link);
											SelfHolder0572.Add(trajectory, link);
										}
										AxisRotator.ReorderCircularSegments(cutAxis, ref bindingArc);
									}
									Movement offsetMove = (Movement)MovementCaster.Apply(nextMov);
									AxisRotator.ReorderSegments(arcEndAxis, ref offsetMove);
									AxisRotator.NormalizeMovement(moveAxis1, ref offsetMove);
									// bindingArc is always appended, but offsetMove only when the
									// arc's end target passes InstanceHolder255. On the last pair
									// it is checked against the last source movement's AxisVector,
									// otherwise against moveAxis1.
									SelfHolder0572.Add(trajectory, bindingArc);
									AxisVector arcEndTarget = AxisRotator.ComputeAxisVector(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11296)));
									if (j == Movements.Count() - EmbeddedDataReader.ReadInt32(11300))
									{
										AxisVector finalAxis = AxisRotator.ComputeAxisVector(Sentinel47.Apply(Movements, Movements.Count() - EmbeddedDataReader.ReadInt32(11304)));
										if (InstanceHolder255.Invoke(arcEndTarget, finalAxis))
										{
											SelfHolder0572.Add(trajectory, offsetMove);
										}
									}
									else if (InstanceHolder255.Invoke(arcEndTarget, moveAxis1))
									{
										SelfHolder0572.Add(trajectory, offsetMove);
									}
								}
								else
								{
									// Without binding arcs, previousLine (through arcStartPoint
									// along lastDirection) and offsetLine (through pmo0 towards
									// pmo1) are intersected; a result above a read count means
									// they meet.
									Line previousLine = Sentinel119.Invoke(arcStartPoint, SelfInstanceHolder101.Apply(lastDirection));
									Line offsetLine = Sentinel119.Invoke(pmo0, SelfInstanceHolder101.Apply(InstanceHolder0653.Invoke(pmo1, pmo0)));
									Vector intersection = SingletonHolder1006.Invoke();
									// When they meet, the last output move is re-ended at the
									// intersection. A link is added if lastAxis and mp0 differ on
									// rotator's axes, and the offset move runs from the
									// intersection to moveAxis1.
									if (InstanceHolder0084.Apply(previousLine, offsetLine, ref intersection) > EmbeddedDataReader.ReadInt32(11308))
									{
										Movement lastMove = Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11312));
										AxisVector intersectionAxis = rotator.FromVector(intersection, lastAxis);
										AxisRotator.NormalizeMovement(intersectionAxis, ref lastMove);
										Lantern2.Apply(lastMove, Bluff.Apply(currentMov));
										if (!rotator.MatchesAxes(lastAxis, mp0))
										{
											Movement link = (Movement)MovementCaster.Apply(currentMov);
											AxisRotator.ReorderSegments(intersectionAxis, ref link);
											intersectionAxis = rotator.FromVector(intersection, mp0);
											AxisRotator.NormalizeMovement(intersectionAxis, ref link);
											SelfHolder0572.Add(trajectory, link);
										}
										ZPrev = intersection;
										Movement offsetMove = (Movement)MovementCaster.Apply(nextMov);
										AxisRotator.ReorderSegments(intersectionAxis, ref offsetMove);
										AxisRotator.NormalizeMovement(moveAxis1, ref offsetMove);
										SelfHolder0572.Add(trajectory, offsetMove);
									}
									else
									{
										// When they do not meet, a link from lastAxis to moveAxis
										// is appended, followed by the offset move.
										Movement link = (Movement)MovementCaster.Apply(currentMov);
										AxisRotator.ReorderSegments(lastAxis, ref link);
										AxisRotator.NormalizeMovement(moveAxis, ref link);
										SelfHolder0572.Add(trajectory, link);
										Movement offsetMove = (Movement)MovementCaster.Apply(nextMov);
										AxisRotator.ReorderSegments(moveAxis, ref offsetMove);
										AxisRotator.NormalizeMovement(moveAxis1, ref offsetMove);
										SelfHolder0572.Add(trajectory, offsetMove);
										ZPrev = lastVector;
									}
								}
							}
							// lastDirection takes the segment direction only when
							// SingletonHolder0405 holds for the shifted end points; the paths that
							// end the iteration early skip this.
							if (SingletonHolder0405.Invoke(pmo0, pmo1))
							{
								lastDirection = direction;
							}
						}
					}
					else
					{
						// For a circular nextMov, two combinations (the counter direction with
						// _Left, or the other direction without it) scale r by a read factor and
						// take outside from a read value. The other two combinations keep r at
						// toolRadius and outside at its initial read value.
						bool nextIsCounter = (int)InstanceHolder0753.Apply((CircularMovement)nextMov) == EmbeddedDataReader.ReadInt32(11316);
						bool outside = EmbeddedDataReader.ReadInt32(11320) != 0;
						if (nextIsCounter)
						{
							if (_Left)
							{
								r *= EmbeddedDataReader.ReadDouble(11324);
								outside = EmbeddedDataReader.ReadInt32(11332) != 0;
							}
						}
						else if (!_Left)
						{
							r *= EmbeddedDataReader.ReadDouble(11336);
							outside = EmbeddedDataReader.ReadInt32(11344) != 0;
						}
						Vector arcStart = XYmp0;
						Vector arcEnd = XYmp1;
						AxisVector centerAxis = rotator.GetArcCenter((CircularMovement)nextMov);
						Vector center = rotator.ToVector(centerAxis);
						Vector startRadial = InstanceHolder0653.Invoke(arcStart, center);
						Vector endRadial = SelfInstanceHolder101.Apply(InstanceHolder0653.Invoke(arcEnd, center));
						double radius = SingletonHolder0362.Apply((CircularMovement)nextMov);
						Sextant.Apply(startRadial);
						// The offset arc is built unless PenRack.Abs(lenVector) exceeds the source
						// radius while r is below a read bound; in that case this pair adds
						// nothing.
						if (!(PenRack.Abs(lenVector) > radius) || !(r < EmbeddedDataReader.ReadDouble(11348)))
						{
							// The offset radius is r plus the source radius, so radius 10 and r 2
							// give 12. pmo0 and pmo1 are the center moved along the two radials by
							// that sum.
							r += radius;
							pmo0 = StaticHolder0702.Invoke(center, InstanceHolder903.Invoke(startRadial, r));
							pmo1 = StaticHolder0702.Invoke(center, InstanceHolder903.Invoke(endRadial, r));
							CircularMovement offsetArc = (CircularMovement)MovementCaster.Apply(nextMov);
							AxisVector offsetArcAxis = AxisRotator.ComputeAxisVector(offsetArc);
							Vector arcCenter = center;
							Vector endTangent = SelfInstanceHolder101.Apply(InstanceHolder0653.Invoke(pmo1, arcCenter));
							// endTangent is the end radial rotated about planeNormal by a read
							// angle times one of two read ints chosen by the arc direction.
							// lastDirection takes it, so the next join knows how this arc leaves.
							endTangent = InstanceHolder355.Invoke(planeNormal, endTangent, EmbeddedDataReader.ReadDouble(11356) * (InstanceHolder0753.Apply(offsetArc) == default(EnumCircularDirection) ? EmbeddedDataReader.ReadInt32(11368) : EmbeddedDataReader.ReadInt32(11364)));
							lastDirection = endTangent;
							// The first arc is reshaped rather than offset. Its center moves along
							// endRadial by shift, the start stays at mp0, and the end is placed
							// along endRadial at the new center's distance to XYmp0.
							if (j == 0)
							{
								double cosine = InstanceHolder08.Invoke(SelfInstanceHolder101.Apply(startRadial), SelfInstanceHolder101.Apply(endRadial));
								double shift;
								// Both shift formulas have the same form: lenVector times
								// (lenVector plus or minus a read multiple of radius) times a read
								// factor, over radius times (a read value minus cosine) plus or
								// minus lenVector. cosine is the InstanceHolder08 value of the
								// normalized radials; outside and inside differ only in those
								// signs.
								if (outside)
								{
									shift = lenVector * (lenVector + EmbeddedDataReader.ReadDouble(11380) * radius) * EmbeddedDataReader.ReadDouble(11388) / (radius * (EmbeddedDataReader.ReadDouble(11396) - cosine) + lenVector);
								}
								else
								{
									shift = lenVector * (lenVector - EmbeddedDataReader.ReadDouble(11404) * radius) * EmbeddedDataReader.ReadDouble(11412) / (radius * (EmbeddedDataReader.ReadDouble(11420) - cosine) - lenVector);
								}
								arcCenter = StaticHolder0702.Invoke(center, InstanceHolder903.Invoke(endRadial, shift));
								Vector toStart = InstanceHolder0653.Invoke(XYmp0, arcCenter);
								double startDistance = SingletonHolder0662.Apply(toStart);
								AxisRotator.ReorderCircularSegments(mp0, ref offsetArc);
								Vector arcEndPoint = StaticHolder0702.Invoke(arcCenter, InstanceHolder903.Invoke(endRadial, startDistance));
								AxisRotator.AdjustSegments(rotator.FromVector(arcEndPoint, mp1), ref offsetArc);
								endTangent = SelfInstanceHolder101.Apply(InstanceHolder0653.Invoke(arcEndPoint, arcCenter));
								bool counterClockwise = (int)InstanceHolder0753.Apply(offsetArc) == EmbeddedDataReader.ReadInt32(11428);
								lastDirection = InstanceHolder355.Invoke(planeNormal, endTangent, EmbeddedDataReader.ReadDouble(11432) * (counterClockwise ? EmbeddedDataReader.ReadInt32(11444) : EmbeddedDataReader.ReadInt32(11440)));
								// currentMov is emitted ahead of the reshaped first arc, as
								// firstMovement is in the line branch.
								SelfHolder0572.Add(trajectory, (Movement)MovementCaster.Apply(currentMov));
								Vector startTangent = SelfInstanceHolder101.Apply(Kunzite.Invoke(planeNormal, toStart));
								endTangent = SelfInstanceHolder101.Apply(Kunzite.Invoke(planeNormal, endTangent));
								// For counterclockwise arcs both tangents pass through
								// InstanceHolder903 with read factors before InstanceHolder34
								// picks the arc generation type.
								if (counterClockwise)
								{
									startTangent = InstanceHolder903.Invoke(startTangent, EmbeddedDataReader.ReadDouble(11448));
									endTangent = InstanceHolder903.Invoke(endTangent, EmbeddedDataReader.ReadDouble(11456));
								}
								bool majorArc = InstanceHolder34.Invoke(startTangent, endTangent, planeNormal, counterClockwise);
								SelfHolder0182.Apply(offsetArc, (EnumArcGenerationType)(majorArc ? EmbeddedDataReader.ReadInt32(11468) : EmbeddedDataReader.ReadInt32(11464)));
								SelfHolder0572.Add(trajectory, offsetArc);
							}
							else
							{
								// Later arcs get radius r and are re-ended at the offset points,
								// then joined to the existing output.
								Cove.Apply(offsetArc, r);
								AxisRotator.ReorderCircularSegments(rotator.FromVector(pmo0, mp0), ref offsetArc);
								AxisRotator.AdjustSegments(rotator.FromVector(pmo1, mp1), ref offsetArc);
								Vector arcVector = AxisRotator.GetCircularArcVector(offsetArc);
								AxisVector lastAxis = AxisRotator.ComputeAxisVector(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11472)));
								Vector lastVector = rotator.ToVector(lastAxis);
								// ZPrev takes the last output point here only when pmo0 meets it;
								// the paths below set it themselves.
								if (InstanceHolder695.Invoke(pmo0, lastVector))
								{
									ZPrev = lastVector;
								}
								// On a crossing with earlier output the tail is trimmed back to
								// cutIndex and the new last entry is shortened at cutAxis. A link
								// may be added, and the offset arc then starts at cutPoint.
								if (InstanceHolder0905.Invoke(arcCenter, pmo0, pmo1, qselected, arcVector, (int)InstanceHolder0753.Apply(offsetArc) == EmbeddedDataReader.ReadInt32(11476), trajectory, ref axisv, ref index))
								{
									AxisVector cutAxis = Holder122.Apply(axisv, axisv.Count() - EmbeddedDataReader.ReadInt32(11480));
									Vector cutPoint = rotator.ToVector(cutAxis);
									int cutIndex = SelfHolder1182.ValueAt(index, index.Count() - EmbeddedDataReader.ReadInt32(11484));
									if (cutIndex < trajectory.Count() - EmbeddedDataReader.ReadInt32(11488))
									{
										if (trajectory.Count() > EmbeddedDataReader.ReadInt32(11492))
										{
											for (int removeCount = trajectory.Count() - cutIndex - EmbeddedDataReader.ReadInt32(11496), k = EmbeddedDataReader.ReadInt32(11500); k < removeCount; k += EmbeddedDataReader.ReadInt32(11508))
											{
												SingletonHolder35.Apply(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11504));
											}
										}
									}
									AxisVector trimmedAxis = AxisRotator.ComputeAxisVector(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11512)));
									Vector trimmedPoint = rotator.ToVector(trimmedAxis);
									// A trailing arc is shortened only when SingletonHolder0405
									// holds for its end and the cut point; a trailing line is
									// always re-ended at cutAxis.
									if (Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11516)) is CircularMovement)
									{
										if (SingletonHolder0405.Invoke(trimmedPoint, cutPoint))
										{
											CircularMovement trimmedArc = (CircularMovement)Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11520));
											AxisRotator.AdjustSegments(cutAxis, ref trimmedArc);
											Lantern2.Apply(trimmedArc, Bluff.Apply(currentMov));
											if (!rotator.MatchesAxes(cutAxis, mp0))
											{
												// The link is a fresh movement from PolicyHolder,
												// given nextMov's data by InstanceHolder0972 and set
												// from cutAxis to cutPoint with mp0's other axes.
												Movement link = PolicyHolder.Invoke();
												InstanceHolder0972.Apply(nextMov, link);
												AxisRotator.ReorderSegments(cutAxis, ref link);
												AxisRotator.NormalizeMovement(rotator.FromVector(cutPoint, mp0), ref link);
												SelfHolder0572.Add(trajectory, link);
											}
										}
									}
									else
									{
										Movement trimmedMove = Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11524));
										AxisRotator.NormalizeMovement(cutAxis, ref trimmedMove);
										Lantern2.Apply(trimmedMove, Bluff.Apply(currentMov));
										if (!rotator.MatchesAxes(cutAxis, mp0))
										{
											Movement link = PolicyHolder.Invoke();
											InstanceHolder0972.Apply(nextMov, link);
											AxisRotator.ReorderSegments(cutAxis, ref link);
											AxisRotator.NormalizeMovement(rotator.FromVector(cutPoint, mp0), ref link);
											SelfHolder0572.Add(trajectory, link);
										}
									}
									trimmedAxis = AxisRotator.ComputeAxisVector(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11528)));
									ZPrev = rotator.ToVector(trimmedAxis);
									AxisRotator.ReorderCircularSegments(rotator.FromVector(cutPoint, offsetArcAxis), ref offsetArc);
									SelfHolder0572.Add(trajectory, offsetArc);
								}
								else
								{
									// No crossing: the join depends on whether the last output
									// entry is an arc or a line, and on _BindingWithArc.
									Movement lastMove = Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11532));
									AxisVector lastMoveAxis = AxisRotator.ComputeAxisVector(lastMove);
									if (lastMove is CircularMovement)
									{
										Vector lastCenter = rotator.ToVector(rotator.GetArcCenter((CircularMovement)lastMove));
										Vector lastEnd = rotator.ToVector(lastMoveAxis);
										Vector lastRadial = InstanceHolder0653.Invoke(lastEnd, lastCenter);
										Sextant.Apply(lastRadial);
										// lastLine runs from the trailing arc's center along its
										// end radial, and radialLine from the offset arc's center
										// along startRadial. A binding arc is considered when they
										// intersect, or when SelfHolder0782 of them match directly
										// or after PlanarLength.
										Line lastLine = Sentinel119.Invoke(lastCenter, lastRadial);
										Line radialLine = Sentinel119.Invoke(rotator.ToVector(rotator.GetArcCenter(offsetArc)), startRadial);
										Vector crossing = SingletonHolder1006.Invoke();
										if (_BindingWithArc)
										{
											if (InstanceHolder0084.Apply(lastLine, radialLine, ref crossing) > EmbeddedDataReader.ReadInt32(11536) || (InstanceHolder695.Invoke(SelfHolder0782.Apply(lastLine), SelfHolder0782.Apply(radialLine)) || InstanceHolder695.Invoke(SelfHolder0782.Apply(lastLine), PlanarLength.Invoke(SelfHolder0782.Apply(radialLine)))))
											{
												double lastDistance = SingletonHolder0662.Apply(InstanceHolder0653.Invoke(crossing, lastEnd));
												double arcDistance = SingletonHolder0662.Apply(InstanceHolder0653.Invoke(crossing, rotator.ToVector(AxisRotator.ReadAxisVector(offsetArc))));
												// The binding arc is inserted only when lastDistance
												// and arcDistance differ by less than a read
												// tolerance; it runs from lastEnd to pmo0 with
												// radius lenVector.
												if (PenRack.Abs(lastDistance - arcDistance) < EmbeddedDataReader.ReadDouble(11540))
												{
													CircularMovement bindingArc = (CircularMovement)MovementCaster.Apply(lastMove);
													AxisRotator.ReorderCircularSegments(rotator.FromVector(lastEnd, lastMoveAxis), ref bindingArc);
													AxisRotator.AdjustSegments(rotator.FromVector(pmo0, lastMoveAxis), ref bindingArc);
													Cove.Apply(bindingArc, lenVector);
													// The arc's direction is set to the value opposite
													// the trailing arc's when the InstanceHolder08 value
													// of InstanceHolder0653(crossing, lastEnd) with
													// SelfHolder0782 of lastLine exceeds a read bound;
													// otherwise no direction is set here.
													if (InstanceHolder08.Invoke(InstanceHolder0653.Invoke(crossing, lastEnd), SelfHolder0782.Apply(lastLine)) > EmbeddedDataReader.ReadDouble(11548))
													{
														StaticHolder0172.Apply(bindingArc, (EnumCircularDirection)(InstanceHolder0753.Apply((CircularMovement)lastMove) == default(EnumCircularDirection) ? EmbeddedDataReader.ReadInt32(11560) : EmbeddedDataReader.ReadInt32(11556)));
													}
													AxisVector bindingCenter = rotator.GetArcCenter(bindingArc);
													// A crossing of this binding arc with earlier output
													// gets the same handling as in the line join: tail
													// removal, re-ending at cutAxis, an optional link
													// and an arc restart from cutAxis.
													if (InstanceHolder0905.Invoke(rotator.ToVector(bindingCenter), lastEnd, pmo0, qselected, AxisRotator.GetCircularArcVector(bindingArc), (int)InstanceHolder0753.Apply(bindingArc) == EmbeddedDataReader.ReadInt32(11564), trajectory, ref axisv, ref index))
													{
														AxisVector cutAxis = Holder122.Apply(axisv, axisv.Count() - EmbeddedDataReader.ReadInt32(11568));
														Vector cutPoint = rotator.ToVector(cutAxis);
														int cutIndex = SelfHolder1182.ValueAt(index, index.Count() - EmbeddedDataReader.ReadInt32(11572));
														if (cutIndex < trajectory.Count() - EmbeddedDataReader.ReadInt32(11576))
														{
															if (trajectory.Count() > EmbeddedDataReader.ReadInt32(11580))
															{
																for (int removeCount = trajectory.Count() - cutIndex - EmbeddedDataReader.ReadInt32(11584), k = EmbeddedDataReader.ReadInt32(11588); k < removeCount; k += EmbeddedDataReader.ReadInt32(11596))
																{
																	SingletonHolder35.Apply(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11592));
																}
															}
														}
														Movement cutMove = Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11600));
														AxisRotator.NormalizeMovement(cutAxis, ref cutMove);
														if (!rotator.MatchesAxes(mp0, cutAxis))
														{
															Movement link = (Movement)MovementCaster.Apply(cutMove);
															AxisVector linkEnd = rotator.FromVector(cutPoint, mp0);
															AxisRotator.ReorderSegments(cutAxis, ref link);
															AxisRotator.NormalizeMovement(linkEnd, ref link);
															SelfHolder0572.Add(trajectory, link);
														}
														AxisRotator.ReorderCircularSegments(cutAxis, ref bindingArc);
													}
													// lastSign and arcSign take the rotation for each
													// tangent from its arc's direction, and
													// InstanceHolder34 compares the two tangents to
													// choose the binding arc's generation type.
													double lastSign = EmbeddedDataReader.ReadDouble(11604) * (InstanceHolder0753.Apply((CircularMovement)lastMove) == default(EnumCircularDirection) ? EmbeddedDataReader.ReadInt32(11616) : EmbeddedDataReader.ReadInt32(11612));
													double arcSign = EmbeddedDataReader.ReadDouble(11620) * (InstanceHolder0753.Apply(offsetArc) == default(EnumCircularDirection) ? EmbeddedDataReader.ReadInt32(11632) : EmbeddedDataReader.ReadInt32(11628));
													Vector lastTangent = InstanceHolder355.Invoke(planeNormal, lastRadial, lastSign);
													Vector arcTangent = InstanceHolder355.Invoke(planeNormal, startRadial, arcSign);
													bool majorArc = InstanceHolder34.Invoke(lastTangent, arcTangent, planeNormal, (int)InstanceHolder0753.Apply(bindingArc) == EmbeddedDataReader.ReadInt32(11636));
													SelfHolder0182.Apply(bindingArc, (EnumArcGenerationType)(majorArc ? EmbeddedDataReader.ReadInt32(11644) : EmbeddedDataReader.ReadInt32(11640)));
													SelfHolder0572.Add(trajectory, bindingArc);
													ZPrev = pmo0;
												}
												else
												{
													// When the distances disagree, the output is left as
													// it is and ZPrev records the trailing arc's end.
													ZPrev = lastEnd;
												}
											}
											else
											{
												ZPrev = lastEnd;
											}
										}
										else
										{
											// Without binding arcs, InstanceHolder955 intersects
											// the two circles. With exactly the read count of
											// crossings, both arcs are cut at the crossing that
											// the distance comparison to lastEnd selects.
											double lastRadius = SingletonHolder0662.Apply(InstanceHolder0653.Invoke(lastCenter, lastEnd));
											double offsetRadius = SingletonHolder0662.Apply(InstanceHolder0653.Invoke(arcCenter, pmo0));
											List<Vector> crossings = InstanceHolder955.Invoke(lastCenter, lastRadius, arcCenter, offsetRadius, arcVector);
											if (crossings.Count() == EmbeddedDataReader.ReadInt32(11648))
											{
												crossing = SingletonHolder0662.Apply(InstanceHolder0653.Invoke(Holder113.Apply(crossings, EmbeddedDataReader.ReadInt32(11652)), lastEnd)) < SingletonHolder0662.Apply(InstanceHolder0653.Invoke(Holder113.Apply(crossings, EmbeddedDataReader.ReadInt32(11656)), lastEnd)) ? Holder113.Apply(crossings, EmbeddedDataReader.ReadInt32(11664)) : Holder113.Apply(crossings, EmbeddedDataReader.ReadInt32(11660));
												CircularMovement lastArc = (CircularMovement)lastMove;
												AxisRotator.AdjustSegments(rotator.FromVector(crossing, lastMoveAxis), ref lastArc);
												AxisRotator.ReorderCircularSegments(rotator.FromVector(crossing, offsetArcAxis), ref offsetArc);
												ZPrev = crossing;
											}
											else
											{
												// Otherwise the tangent lines at the trailing arc's
												// end and the offset arc's start are intersected; if
												// they meet, two moves built from the last entry
												// bridge the gap through the crossing.
												Line lastTangentLine = Sentinel119.Invoke(lastEnd, Kunzite.Invoke(planeNormal, lastRadial));
												AxisVector arcStartAxis = AxisRotator.ReadAxisVector(offsetArc);
												Vector arcStartPoint = rotator.ToVector(arcStartAxis);
												Line arcTangentLine = Sentinel119.Invoke(arcStartPoint, Kunzite.Invoke(planeNormal, startRadial));
												if (InstanceHolder0084.Apply(lastTangentLine, arcTangentLine, ref crossing) > EmbeddedDataReader.ReadInt32(11668))
												{
													Movement toCrossing = (Movement)MovementCaster.Apply(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11672)));
													AxisRotator.ReorderSegments(lastMoveAxis, ref toCrossing);
													AxisRotator.NormalizeMovement(rotator.FromVector(crossing, lastMoveAxis), ref toCrossing);
													SelfHolder0572.Add(trajectory, toCrossing);
													Movement fromCrossing = (Movement)MovementCaster.Apply(toCrossing);
													AxisRotator.ReorderSegments(rotator.FromVector(crossing, lastMoveAxis), ref fromCrossing);
													AxisRotator.NormalizeMovement(rotator.FromVector(arcStartPoint, lastMoveAxis), ref fromCrossing);
													SelfHolder0572.Add(trajectory, fromCrossing);
													ZPrev = arcStartPoint;
												}
												else
												{
													ZPrev = lastEnd;
												}
											}
										}
										// The offset arc is appended after whatever join was
										// built.
										SelfHolder0572.Add(trajectory, offsetArc);
									}
									else
									{
										// A trailing line takes its start from ZPrev. If ZPrev and
										// the line end coincide, the search below looks for the
										// nearest earlier distinct pair; if there is none, the
										// line is extended to pmo0 and the iteration ends without
										// appending the offset arc.
										Vector previousEnd = ZPrev;
										if (InstanceHolder695.Invoke(previousEnd, lastVector))
										{
											Vector segmentEnd = lastVector;
											Vector segmentStart = previousEnd;
											bool found = EmbeddedDataReader.ReadInt32(11676) != 0;
											for (int k = trajectory.Count() - EmbeddedDataReader.ReadInt32(11680); k > EmbeddedDataReader.ReadInt32(11696); k -= EmbeddedDataReader.ReadInt32(11692))
											{
												AxisVector axisK = AxisRotator.ComputeAxisVector(Lagoon.Mask(trajectory, k));
												AxisVector axisPrev = AxisRotator.ComputeAxisVector(Lagoon.Mask(trajectory, k - EmbeddedDataReader.ReadInt32(11684)));
												segmentEnd = rotator.ToVector(axisK);
												segmentStart = rotator.ToVector(axisPrev);
												if (!InstanceHolder695.Invoke(segmentEnd, segmentStart))
												{
													found = EmbeddedDataReader.ReadInt32(11688) != 0;
													break;
												}
											}
											if (found)
											{
												previousEnd = segmentStart;
												lastVector = segmentEnd;
											}
											else
											{
												Movement extended = (Movement)MovementCaster.Apply(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11700)));
												AxisRotator.NormalizeMovement(rotator.FromVector(pmo0, lastMoveAxis), ref extended);
												SelfHolder0572.Add(trajectory, extended);
												ZPrev = pmo0;
												continue;
											}
										}
										LineSegment lastSegment = LineSegmentFactory.Invoke(previousEnd, lastVector);
										Line lastLine = Sentinel119.Invoke(previousEnd, CodecHolder.Apply(lastSegment));
										// projected is SingletonHolder0835 of lastLine and the
										// offset arc center, and its distance to that center is
										// compared with offsetRadius below.
										Vector projected = SingletonHolder0835.Apply(lastLine, arcCenter);
										double projectedDistance = SingletonHolder0662.Apply(InstanceHolder0653.Invoke(projected, arcCenter));
										Vector arcStartPoint = pmo0;
										Vector arcStartRadial = InstanceHolder0653.Invoke(arcStartPoint, arcCenter);
										double offsetRadius = SingletonHolder0362.Apply(offsetArc);
										Sextant.Apply(arcStartRadial);
										if (_BindingWithArc)
										{
											// When that difference is within a read tolerance and
											// SpellDictionary accepts projected for lastSegment,
											// the line is extended to projected and the arc starts
											// there; no binding arc is added.
											if (PenRack.Abs(projectedDistance - offsetRadius) < EmbeddedDataReader.ReadDouble(11704) && SpellDictionary.Apply(lastSegment, projected))
											{
												Movement extendedMove = (Movement)MovementCaster.Apply(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11712)));
												AxisRotator.ReorderSegments(lastMoveAxis, ref extendedMove);
												AxisRotator.NormalizeMovement(rotator.FromVector(projected, lastMoveAxis), ref extendedMove);
												SelfHolder0572.Add(trajectory, extendedMove);
												AxisRotator.ReorderCircularSegments(rotator.FromVector(projected, offsetArcAxis), ref offsetArc);
												ZPrev = projected;
											}
											else
											{
												// Otherwise a binding arc with radius lenVector runs
												// from the line end to the offset arc start. It
												// takes offsetArc's direction, or the opposite value
												// when the InstanceHolder08 test against startRadial
												// exceeds a read bound.
												Vector moveStart = XYmp0;
												Vector toLast = InstanceHolder0653.Invoke(lastVector, moveStart);
												Vector toArc = InstanceHolder0653.Invoke(arcStartPoint, moveStart);
												CircularMovement bindingArc = Holder81.Invoke();
												InstanceHolder0972.Apply(lastMove, bindingArc);
												AxisRotator.ReorderCircularSegments(rotator.FromVector(lastVector, lastMoveAxis), ref bindingArc);
												AxisRotator.AdjustSegments(rotator.FromVector(arcStartPoint, lastMoveAxis), ref bindingArc);
												Cove.Apply(bindingArc, lenVector);
												Lantern2.Apply(bindingArc, Bluff.Apply(currentMov));
												if (InstanceHolder08.Invoke(InstanceHolder0653.Invoke(moveStart, arcStartPoint), startRadial) > EmbeddedDataReader.ReadDouble(11716))
												{
													StaticHolder0172.Apply(bindingArc, (EnumCircularDirection)(InstanceHolder0753.Apply(offsetArc) == default(EnumCircularDirection) ? EmbeddedDataReader.ReadInt32(11728) : EmbeddedDataReader.ReadInt32(11724)));
												}
												else
												{
													StaticHolder0172.Apply(bindingArc, InstanceHolder0753.Apply(offsetArc));
												}
												double sign = EmbeddedDataReader.ReadDouble(11732) * (InstanceHolder0753.Apply(bindingArc) == default(EnumCircularDirection) ? EmbeddedDataReader.ReadInt32(11744) : EmbeddedDataReader.ReadInt32(11740));
												Vector lastTangent = InstanceHolder355.Invoke(planeNormal, toLast, sign);
												Vector arcTangent = InstanceHolder355.Invoke(planeNormal, toArc, sign);
												bool majorArc = InstanceHolder34.Invoke(lastTangent, arcTangent, planeNormal, (int)InstanceHolder0753.Apply(bindingArc) == EmbeddedDataReader.ReadInt32(11748));
												SelfHolder0182.Apply(bindingArc, (EnumArcGenerationType)(majorArc ? EmbeddedDataReader.ReadInt32(11756) : EmbeddedDataReader.ReadInt32(11752)));
												SelfHolder0572.Add(trajectory, bindingArc);
												ZPrev = arcStartPoint;
											}
										}
										else
										{
											// Without binding arcs, lastLine is intersected with
											// the line through arcStartPoint along the rotated arc
											// radial; if they meet, the line is re-ended at the
											// intersection and a link to the arc start is added.
											Line arcRadialLine = Sentinel119.Invoke(arcStartPoint, Kunzite.Invoke(planeNormal, arcStartRadial));
											Vector intersection = SingletonHolder1006.Invoke();
											if (InstanceHolder0084.Apply(lastLine, arcRadialLine, ref intersection) > EmbeddedDataReader.ReadInt32(11760))
											{
												Movement lastMoveEnd = Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11764));
												AxisVector intersectionAxis = rotator.FromVector(intersection, lastMoveAxis);
												AxisRotator.NormalizeMovement(intersectionAxis, ref lastMoveEnd);
												Movement link = (Movement)MovementCaster.Apply(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11768)));
												AxisRotator.ReorderSegments(intersectionAxis, ref link);
												AxisRotator.NormalizeMovement(rotator.FromVector(arcStartPoint, lastMoveAxis), ref link);
												SelfHolder0572.Add(trajectory, link);
												ZPrev = arcStartPoint;
											}
											else
											{
												ZPrev = lastVector;
											}
										}
										SelfHolder0572.Add(trajectory, offsetArc);
									}
								}
							}
						}
					}
				}
			}

			// After the loop, the last output entry is re-ended at the last source movement's
			// in-plane point while keeping its own other axes, so the output finishes where the
			// source does in the plane.
			Movement lastOriginal = Sentinel47.Apply(Movements, Movements.Count() - EmbeddedDataReader.ReadInt32(11780));
			AxisVector lastTrajectoryAxis = AxisRotator.ComputeAxisVector(Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11784)));
			Vector lastOriginalPoint = rotator.ToVector(AxisRotator.ComputeAxisVector(lastOriginal));
			Movement lastTrajectoryMove = Lagoon.Mask(trajectory, trajectory.Count() - EmbeddedDataReader.ReadInt32(11788));
			AxisRotator.NormalizeMovement(rotator.FromVector(lastOriginalPoint, lastTrajectoryAxis), ref lastTrajectoryMove);
			// Each entry from a read start index goes to ReorderSegments with the target of the
			// entry before it, starting from previousTarget. target is read before the call, so
			// the chain follows each entry's own target.
			for (int k = EmbeddedDataReader.ReadInt32(11796); k < trajectory.Count(); k += EmbeddedDataReader.ReadInt32(11800))
			{
				Movement movement = Lagoon.Mask(trajectory, k);
				AxisVector target = AxisRotator.ComputeAxisVector(movement);
				AxisRotator.ReorderSegments(previousTarget, ref movement);
				previousTarget = target;
			}
			// Returns the list built from TokenHolder96.Create; the two early exits return
			// Relay.Copy(Movements) instead.
			return trajectory;
		}
	}
}
