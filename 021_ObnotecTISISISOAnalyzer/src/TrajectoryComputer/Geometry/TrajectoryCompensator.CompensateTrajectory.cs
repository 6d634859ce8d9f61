/*
 * Offsets a toolpath sideways by the tool radius and rebuilds the result against the input moves.
 * CompensateTrajectory2 first produces the offset moves, plus a list that maps each offset move to
 * the input move it comes from. The method then adjusts the lead-in and lead-out corners. Next it
 * trims or bridges the corners where the offset inserted an extra arc, either cutting them off or
 * replacing them with tangent lead moves, as chosen by _BindingWithArc. Finally it walks the input
 * and offset lists together and emits chained moves, taking the plane coordinates from the offset
 * and the other axes from the input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MeldeRix;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
	public partial class TrajectoryCompensator
	{
		/// <summary>
		/// The first and last moves are treated as lead-in and lead-out. _Left picks the offset
		/// side, and planeIdx builds the AxisRotator that converts axis vectors to and from plane
		/// points. The returned list is newly built, but some existing offset Movement objects are
		/// adjusted in place on the way.
		/// </summary>
		public List<Movement> CompensateTrajectory(IList<Movement> _Movements, bool _Left, double _ToolRadius, bool _LeadIn, bool _LeadOut, bool _BindingWithArc, int planeIdx, double _Tolerance)
		{
			// With fewer than three moves there is no corner to compensate, so the input comes
			// back as a new list with the same elements.
			if (_Movements.Count < 3)
				return _Movements.ToList();

			Vector zAxis = new Vector(0, 0, 1);
			AxisRotator plane = new AxisRotator(planeIdx);

			List<int> vReferencePointsIndex;
			List<TPSectionFit> vFits;
			List<MwCrcMarkerWrapper> vDashsPoints;
			// vNewMovements and vReferencePointsIndex are meant to stay index-aligned: entry i of
			// the index list holds the input position that offset move i belongs to. The final
			// rebuild loop relies on this, so every removal below is made in both lists.
			List<Movement> vNewMovements = CompensateTrajectory2(_Movements, _Left, _ToolRadius, _LeadIn, _LeadOut, planeIdx, out vDashsPoints, out vReferencePointsIndex, out vFits, _Tolerance);
			List<int> vConcavesIndexes = new List<int>();
			// A corner arc shows up as two neighbouring offset moves that share one reference,
			// where the second is a CircularMovement. For example, references [0,1,2,2,3] with an
			// arc at position 3 give m = 2 and record index 3. The loop is bounded by both list
			// lengths.
			for (int m = 1; m < vNewMovements.Count - 1 && m < vReferencePointsIndex.Count - 1; m++)
				if (vReferencePointsIndex[m] == vReferencePointsIndex[m + 1])
					if (vNewMovements[m + 1] is CircularMovement)
						vConcavesIndexes.Add(m + 1);

			// This is the end of the last cutting move in the input, used later to pin the end of
			// the offset move before the lead-out.
			Movement vLastMovement = _Movements[_Movements.Count - 2];
			AxisVector vLastRPAxisVector = AxisRotator.ComputeAxisVector(vLastMovement);
			Vector vLastRadiusVector = plane.ToVector(vLastRPAxisVector);

			Movement vFirstMovement = _Movements[1];
			Movement vFirstCMovement = _Movements[0];
			Movement vSecondCMovement = _Movements[2];

			// The lead-in corner is only reshaped when the lead-in move and the move after it are
			// both lines.
			if (_LeadIn && vFirstMovement is LinearMovement && vSecondCMovement is LinearMovement)
			{
				AxisVector vFirstAxisVector = AxisRotator.ComputeAxisVector(vFirstCMovement);
				AxisVector vSecondAxisVector = AxisRotator.ComputeAxisVector(vFirstMovement);
				AxisVector vThirdAxisVector = AxisRotator.ComputeAxisVector(vSecondCMovement);

				Vector vFirstLRadiusVector = plane.ToVector(vFirstAxisVector);
				Vector vSecondLRadiusVector = plane.ToVector(vSecondAxisVector);
				Vector vThirdLRadiusVector = plane.ToVector(vThirdAxisVector);

				// Directions run from the end of move 0 to the end of move 1, and from the end of
				// move 1 to the end of move 2.
				Vector vFirstDirectionVector = vSecondLRadiusVector.Subtract(vFirstLRadiusVector).Normalize();
				Vector vSecondDirectionVector = vThirdLRadiusVector.Subtract(vSecondLRadiusVector).Normalize();
				bool vUseSecondDirectionVector = true;
				// If move 2 ends where move 1 ends, it gives no direction. The scan moves forward
				// to the first pair of neighbouring moves whose ends differ. If there is none, the
				// corner is left alone.
				if (vThirdLRadiusVector.IsSameLocation(vSecondLRadiusVector))
				{
					bool lbDone = false;
					for (int m = 2; m < _Movements.Count - 1; m++)
					{
						vSecondAxisVector = AxisRotator.ComputeAxisVector(_Movements[m]);
						vThirdAxisVector = AxisRotator.ComputeAxisVector(_Movements[m + 1]);
						vSecondLRadiusVector = plane.ToVector(vSecondAxisVector);
						vThirdLRadiusVector = plane.ToVector(vThirdAxisVector);
						if (!vSecondLRadiusVector.IsSameLocation(vThirdLRadiusVector))
						{
							lbDone = true;
							break;
						}
					}
					if (lbDone)
						vSecondDirectionVector = vThirdLRadiusVector.Subtract(vSecondLRadiusVector).Normalize();
					else
						vUseSecondDirectionVector = false;
				}

				if (vUseSecondDirectionVector)
				{
					double vAngle = Vector.AngleBetweenVectorsAnticlockwise(vFirstDirectionVector, vSecondDirectionVector, zAxis);

					// The corner is changed only when the sign of the turn matches the side:
					// negative for right, positive for left. A zero angle, a straight
					// continuation, never qualifies.
					if (vAngle < 0 && !_Left || vAngle > 0 && _Left)
					{
						// The cross product of z with a direction turns it 90 degrees
						// anticlockwise. For example, (1,0,0) gives (0,1,0), which is then flipped
						// for the right side. With _ToolRadius = 2, the left-side offset shifts
						// both ends by (0,2,0).
						Vector vFirstNormal = Vector.CrossProduct(zAxis, vFirstDirectionVector).Normalize();
						Vector vSecondNormal = Vector.CrossProduct(zAxis, vSecondDirectionVector).Normalize();
						if (!_Left)
						{
							vFirstNormal = vFirstNormal.Multiply(-1);
							vSecondNormal = vSecondNormal.Multiply(-1);
						}
						Vector vFirstStart = vFirstLRadiusVector.Add(vFirstNormal.Multiply(_ToolRadius));
						Vector vFirstEnd = vSecondLRadiusVector.Add(vFirstNormal.Multiply(_ToolRadius));
						Vector vSecondStart = vSecondLRadiusVector.Add(vSecondNormal.Multiply(_ToolRadius));
						Vector vSecondEnd = vThirdLRadiusVector.Add(vSecondNormal.Multiply(_ToolRadius));
						LineSegment vFirstSegment = new LineSegment(vFirstStart, vFirstEnd);
						LineSegment vSecondSegment = new LineSegment(vSecondStart, vSecondEnd);

						Vector edgePoint = new Vector();
						// Both offset segments are bounded, so they meet only if the crossing lies
						// on both of them within 1e-6. When they do not cross, the offset moves
						// keep the corner that CompensateTrajectory2 produced.
						if (LineSegment.Intersect(vFirstSegment, vSecondSegment, ref edgePoint, 1e-6) > 0)
						{
							// The crossing point is merged into templates taken from input moves 1
							// and 2. It becomes the point passed to NormalizeMovement for offset
							// move 1 and to ReorderSegments for offset move 2, the same pairing
							// that the rebuild loop uses for end and start.
							AxisVector vCenterPositionTmp = AxisRotator.ComputeAxisVector(_Movements[1]);
							AxisVector vCenterRadiusTmp = AxisRotator.ReadAxisVector(_Movements[2]);
							vCenterPositionTmp = plane.FromVector(edgePoint, vCenterPositionTmp);
							vCenterRadiusTmp = plane.FromVector(edgePoint, vCenterRadiusTmp);
							var vAux = vNewMovements[1];
							AxisRotator.NormalizeMovement(vCenterPositionTmp, ref vAux);
							var vAux2 = vNewMovements[2];
							AxisRotator.ReorderSegments(vCenterRadiusTmp, ref vAux2);
						}
					}
				}
			}

			// This mirrors the lead-in block on the last three input moves. The lead-out line is
			// the second segment, and the last cutting line is the first.
			if (_LeadOut)
			{
				Movement vPenultimateMovement = _Movements[_Movements.Count - 3];
				Movement vLastSecondMovement = _Movements[_Movements.Count - 2];
				Movement vLastCMovement = _Movements[_Movements.Count - 1];
				// The lead-out corner is only adjusted when the last cutting move and the lead-out
				// move are both lines.
				if (vLastSecondMovement is LinearMovement && vLastCMovement is LinearMovement)
				{
					AxisVector vPenultimateAxisVector = AxisRotator.ComputeAxisVector(vPenultimateMovement);
					AxisVector vLastSecondAxisVector = AxisRotator.ComputeAxisVector(vLastSecondMovement);
					AxisVector vLastAxisVector = AxisRotator.ComputeAxisVector(vLastCMovement);

					Vector vPenultimateLRadiusVector = plane.ToVector(vPenultimateAxisVector);
					Vector vLastSecondLRadiusVector = plane.ToVector(vLastSecondAxisVector);
					Vector vLastRadiusVector2 = plane.ToVector(vLastAxisVector);

					Vector vFirstDirectionVector = vLastSecondLRadiusVector.Subtract(vPenultimateLRadiusVector).Normalize();
					Vector vSecondDirectionVector = vLastRadiusVector2.Subtract(vLastSecondLRadiusVector).Normalize();
					bool vUseFirstDirectionVector = true;
					// When the penultimate and last cutting ends coincide, the scan runs backwards
					// through earlier pairs, m-1 and m, to find a real incoming direction. If
					// every pair is degenerate, the corner is skipped.
					if (vPenultimateLRadiusVector.IsSameLocation(vLastSecondLRadiusVector))
					{
						bool lbDone = false;
						for (int m = _Movements.Count - 3; m > 0; m--)
						{
							vPenultimateAxisVector = AxisRotator.ComputeAxisVector(_Movements[m - 1]);
							vLastSecondAxisVector = AxisRotator.ComputeAxisVector(_Movements[m]);
							vPenultimateLRadiusVector = plane.ToVector(vPenultimateAxisVector);
							vLastSecondLRadiusVector = plane.ToVector(vLastSecondAxisVector);
							if (!vPenultimateLRadiusVector.IsSameLocation(vLastSecondLRadiusVector))
							{
								lbDone = true;
								break;
							}
						}
						if (lbDone)
							vFirstDirectionVector = vLastSecondLRadiusVector.Subtract(vPenultimateLRadiusVector).Normalize();
						else
							vUseFirstDirectionVector = false;
					}

					if (vUseFirstDirectionVector)
					{
						double vAngle = Vector.AngleBetweenVectorsAnticlockwise(vFirstDirectionVector, vSecondDirectionVector, zAxis);

						if (vAngle < 0 && !_Left || vAngle > 0 && _Left)
						{
							Vector vFirstNormal = Vector.CrossProduct(zAxis, vFirstDirectionVector).Normalize();
							Vector vSecondNormal = Vector.CrossProduct(zAxis, vSecondDirectionVector).Normalize();
							if (!_Left)
							{
								vFirstNormal = vFirstNormal.Multiply(-1);
								vSecondNormal = vSecondNormal.Multiply(-1);
							}
							Vector vFirstStart = vPenultimateLRadiusVector.Add(vFirstNormal.Multiply(_ToolRadius));
							Vector vFirstEnd = vLastSecondLRadiusVector.Add(vFirstNormal.Multiply(_ToolRadius));
							Vector vSecondStart = vLastSecondLRadiusVector.Add(vSecondNormal.Multiply(_ToolRadius));
							Vector vSecondEnd = vLastRadiusVector2.Add(vSecondNormal.Multiply(_ToolRadius));
							LineSegment vFirstSegment = new LineSegment(vFirstStart, vFirstEnd);
							LineSegment vSecondSegment = new LineSegment(vSecondStart, vSecondEnd);

							Vector edgePoint = new Vector();
							if (LineSegment.Intersect(vFirstSegment, vSecondSegment, ref edgePoint, 1e-6) > 0)
							{
								// The crossing replaces the end of the second-to-last offset move
								// and the start of the last one.
								AxisVector vCenterPositionTmp = AxisRotator.ComputeAxisVector(_Movements[_Movements.Count - 2]);
								AxisVector vCenterRadiusTmp = AxisRotator.ReadAxisVector(_Movements[_Movements.Count - 1]);
								vCenterPositionTmp = plane.FromVector(edgePoint, vCenterPositionTmp);
								vCenterRadiusTmp = plane.FromVector(edgePoint, vCenterRadiusTmp);
								var vAux = vNewMovements[vNewMovements.Count - 2];
								AxisRotator.NormalizeMovement(vCenterPositionTmp, ref vAux);
								var vAux2 = vNewMovements[vNewMovements.Count - 1];
								AxisRotator.ReorderSegments(vCenterRadiusTmp, ref vAux2);
							}
						}
					}
				}
			}
			if (vConcavesIndexes.Any())
			{
				// Without arc binding, each corner arc is removed or replaced so that its
				// neighbours join directly.
				if (!_BindingWithArc)
				{
					Movement vFirstMovement2 = vNewMovements[vNewMovements.Count - 2];
					// Before the corners are handled, the second-to-last offset move is pinned to
					// end where the last input move ends.
					AxisRotator.NormalizeMovement(AxisRotator.ComputeAxisVector(_Movements[_Movements.Count - 1]), ref vFirstMovement2);
					// Corners are handled from the last to the first so that removing an entry
					// does not shift the indices still waiting.
					for (int m = vConcavesIndexes.Count - 1; m >= 0; m--)
					{
						int vConcaveIndex = vConcavesIndexes[m];
						// Corners touching the first two or last two offset moves are left to the
						// lead-in and lead-out logic. Only interior arcs with a move on both sides
						// are handled here.
						if (vConcaveIndex > 1 && vConcaveIndex < vNewMovements.Count - 2)
						{
							var vFirstCMovement2 = vNewMovements[vConcaveIndex - 1];
							var vSecondCMovement2 = vNewMovements[vConcaveIndex + 1];
							if (vFirstCMovement2 is LinearMovement && vSecondCMovement2 is LinearMovement)
							{
								// ReadAxisVector is used as the start of a move and
								// ComputeAxisVector as its end, so each direction is the end minus
								// the start.
								var vStartAxisVector1 = AxisRotator.ReadAxisVector(vFirstCMovement2);
								var vAxisVector1 = AxisRotator.ComputeAxisVector(vFirstCMovement2);
								var vStartVector1 = plane.ToVector(vStartAxisVector1);
								var vRadiusVector1 = plane.ToVector(vAxisVector1);
								var vDirectionVector1 = vRadiusVector1.Subtract(vStartVector1).Normalize();
								var vAxisVector2 = AxisRotator.ReadAxisVector(vSecondCMovement2);
								var vEndAxisVector2 = AxisRotator.ComputeAxisVector(vSecondCMovement2);
								var vRadiusVector2 = plane.ToVector(vAxisVector2);
								var vDirectionVector2 = plane.ToVector(vEndAxisVector2).Subtract(vRadiusVector2).Normalize();

								var vFirstLine = new Line(vRadiusVector1, vDirectionVector1);
								var vSecondLine = new Line(vRadiusVector2, vDirectionVector2);

								Vector edgePoint = new Vector();

								// Both supports are unbounded lines, so a crossing exists unless
								// they are parallel. When they cross, the first line is extended
								// or cut to end at the crossing and the second line starts there.
								// The arc then becomes redundant.
								if (Line.Intersect(vFirstLine, vSecondLine, ref edgePoint) > 0)
								{
									AxisRotator.NormalizeMovement(plane.FromVector(edgePoint, vAxisVector1), ref vFirstCMovement2);
									AxisRotator.ReorderSegments(plane.FromVector(edgePoint, vAxisVector2), ref vSecondCMovement2);
									// The entry is removed from both lists together, which keeps
									// them the same length for the rebuild loop.
									vNewMovements.RemoveAt(vConcaveIndex);
									vReferencePointsIndex.RemoveAt(vConcaveIndex);
								}
								else
								{
									// Parallel neighbours cannot meet. The arc is replaced in
									// place by a straight bridge, cloned from the preceding move,
									// that runs from the end of that move to the start of the
									// next. Because the count is unchanged, the reference list is
									// not touched.
									var vBridgeMovement = (Movement)vFirstCMovement2.Clone();
									AxisRotator.ReorderSegments(vAxisVector1, ref vBridgeMovement);
									AxisRotator.NormalizeMovement(vAxisVector2, ref vBridgeMovement);
									vNewMovements.RemoveAt(vConcaveIndex);
									vNewMovements.Insert(vConcaveIndex, vBridgeMovement);
								}
							}
							else if (vFirstCMovement2 is LinearMovement && vSecondCMovement2 is CircularMovement vSecondArc)
							{
								var vStartAxisVector1 = AxisRotator.ReadAxisVector(vFirstCMovement2);
								var vAxisVector1 = AxisRotator.ComputeAxisVector(vFirstCMovement2);
								var vStartVector1 = plane.ToVector(vStartAxisVector1);
								var vRadiusVector1 = plane.ToVector(vAxisVector1);
								var vDirectionVector1 = vRadiusVector1.Subtract(vStartVector1).Normalize();
								var vAxisVector2 = AxisRotator.ReadAxisVector(vSecondArc);
								var vCenterAxisVector2 = plane.GetCenterAxisVector(vSecondArc);
								var vRadiusVector2 = plane.ToVector(vAxisVector2);
								var vCenterVector2 = plane.ToVector(vCenterAxisVector2);
								var vRadialVector2 = vRadiusVector2.Subtract(vCenterVector2).Normalize();
								// The tangent of the arc at its start is perpendicular to its
								// radius. A radial of (1,0,0) gives a tangent of (0,1,0), whatever
								// the arc's turning sense.
								var vDirectionVector2 = Vector.CrossProduct(zAxis, vRadialVector2).Normalize();

								var vFirstLine = new Line(vRadiusVector1, vDirectionVector1);
								var vSecondLine = new Line(vRadiusVector2, vDirectionVector2);

								Vector edgePoint = new Vector();
								// Line meets arc: the line now ends at the crossing. The arc slot
								// becomes a bridge from the crossing to the arc's unchanged start,
								// and the arc keeps its full sweep.
								if (Line.Intersect(vFirstLine, vSecondLine, ref edgePoint) > 0)
								{
									var vBridgeMovement = (Movement)vFirstCMovement2.Clone();
									AxisRotator.NormalizeMovement(plane.FromVector(edgePoint, vAxisVector1), ref vFirstCMovement2);
									AxisRotator.ReorderSegments(plane.FromVector(edgePoint, vAxisVector1), ref vBridgeMovement);
									AxisRotator.NormalizeMovement(vAxisVector2, ref vBridgeMovement);
									vNewMovements.RemoveAt(vConcaveIndex);
									vNewMovements.Insert(vConcaveIndex, vBridgeMovement);
								}
								else
								{
									var vBridgeMovement = (Movement)vFirstCMovement2.Clone();
									AxisRotator.ReorderSegments(vAxisVector1, ref vBridgeMovement);
									AxisRotator.NormalizeMovement(vAxisVector2, ref vBridgeMovement);
									vNewMovements.RemoveAt(vConcaveIndex);
									vNewMovements.Insert(vConcaveIndex, vBridgeMovement);
								}
							}
							else if (vFirstCMovement2 is CircularMovement vFirstArc && vSecondCMovement2 is LinearMovement)
							{
								// This reverses the previous case: the tangent is taken at the end
								// of the first arc.
								var vAxisVector1 = AxisRotator.ComputeAxisVector(vFirstArc);
								var vCenterAxisVector1 = plane.GetCenterAxisVector(vFirstArc);
								var vRadiusVector1 = plane.ToVector(vAxisVector1);
								var vCenterVector1 = plane.ToVector(vCenterAxisVector1);
								var vRadialVector1 = vRadiusVector1.Subtract(vCenterVector1).Normalize();
								var vDirectionVector1 = Vector.CrossProduct(zAxis, vRadialVector1).Normalize();
								var vAxisVector2 = AxisRotator.ReadAxisVector(vSecondCMovement2);
								var vEndAxisVector2 = AxisRotator.ComputeAxisVector(vSecondCMovement2);
								var vRadiusVector2 = plane.ToVector(vAxisVector2);
								var vDirectionVector2 = plane.ToVector(vEndAxisVector2).Subtract(vRadiusVector2).Normalize();

								var vFirstLine = new Line(vRadiusVector1, vDirectionVector1);
								var vSecondLine = new Line(vRadiusVector2, vDirectionVector2);

								Vector edgePoint = new Vector();
								if (Line.Intersect(vFirstLine, vSecondLine, ref edgePoint) > 0)
								{
									// The bridge runs from the arc end to the crossing, and the
									// following line is shortened so that it starts at the
									// crossing.
									var vBridgeMovement = (Movement)vSecondCMovement2.Clone();
									AxisRotator.ReorderSegments(vAxisVector1, ref vBridgeMovement);
									AxisRotator.NormalizeMovement(plane.FromVector(edgePoint, vAxisVector1), ref vBridgeMovement);
									AxisRotator.ReorderSegments(plane.FromVector(edgePoint, vAxisVector2), ref vSecondCMovement2);
									vNewMovements.RemoveAt(vConcaveIndex);
									vNewMovements.Insert(vConcaveIndex, vBridgeMovement);
								}
								else
								{
									var vBridgeMovement = (Movement)vSecondCMovement2.Clone();
									AxisRotator.ReorderSegments(vAxisVector1, ref vBridgeMovement);
									AxisRotator.NormalizeMovement(vAxisVector2, ref vBridgeMovement);
									vNewMovements.RemoveAt(vConcaveIndex);
									vNewMovements.Insert(vConcaveIndex, vBridgeMovement);
								}
							}
							else
							{
								// Every other pairing is treated as arc followed by arc, with both
								// tangents taken at the shared corner ends. It then behaves like
								// the line and line case: the ends are joined at the crossing and
								// the corner arc is removed, or else a bridge is inserted.
								var vFirstCMovement3 = vFirstCMovement2 as CircularMovement;
								var vAxisVector1 = AxisRotator.ComputeAxisVector(vFirstCMovement3);
								var vCenterAxisVector1 = plane.GetCenterAxisVector(vFirstCMovement3);
								var vRadiusVector1 = plane.ToVector(vAxisVector1);
								var vCenterVector1 = plane.ToVector(vCenterAxisVector1);
								var vRadialVector1 = vRadiusVector1.Subtract(vCenterVector1).Normalize();
								var vDirectionVector1 = Vector.CrossProduct(zAxis, vRadialVector1).Normalize();
								var vSecondCMovement3 = vSecondCMovement2 as CircularMovement;
								var vAxisVector2 = AxisRotator.ReadAxisVector(vSecondCMovement3);
								var vCenterAxisVector2 = plane.GetCenterAxisVector(vSecondCMovement3);
								var vRadiusVector2 = plane.ToVector(vAxisVector2);
								var vCenterVector2 = plane.ToVector(vCenterAxisVector2);
								var vRadialVector2 = vRadiusVector2.Subtract(vCenterVector2).Normalize();
								var vDirectionVector2 = Vector.CrossProduct(zAxis, vRadialVector2).Normalize();

								var vFirstLine = new Line(vRadiusVector1, vDirectionVector1);
								var vSecondLine = new Line(vRadiusVector2, vDirectionVector2);
								Vector edgePoint = new Vector();
								if (Line.Intersect(vFirstLine, vSecondLine, ref edgePoint) > 0)
								{
									AxisRotator.NormalizeMovement(plane.FromVector(edgePoint, vAxisVector1), ref vFirstCMovement2);
									AxisRotator.ReorderSegments(plane.FromVector(edgePoint, vAxisVector2), ref vSecondCMovement2);
									vNewMovements.RemoveAt(vConcaveIndex);
									vReferencePointsIndex.RemoveAt(vConcaveIndex);
								}
								else
								{
									var vBridgeMovement = (Movement)vFirstCMovement2.Clone();
									AxisRotator.ReorderSegments(vAxisVector1, ref vBridgeMovement);
									AxisRotator.NormalizeMovement(vAxisVector2, ref vBridgeMovement);
									vNewMovements.RemoveAt(vConcaveIndex);
									vNewMovements.Insert(vConcaveIndex, vBridgeMovement);
								}
							}
						}
					}
				}
				else
				{
					// With arc binding, only the lead-in and lead-out corners are reshaped, and
					// only when the first or last corner arc sits right next to them.
					if (vConcavesIndexes[0] == 2)
					{
						if (vNewMovements[2] is CircularMovement)
						{
							Movement vStartMovement = _Movements[0];
							Movement vLeadInMovement = _Movements[1];
							Movement vNextMovement = _Movements[2];
							// Corner geometry comes from the ends of input moves 0, 1 and 2, not
							// from the offset moves.
							AxisVector vStartAxisVector = AxisRotator.ComputeAxisVector(vStartMovement);
							AxisVector vCornerAxisVector = AxisRotator.ComputeAxisVector(vLeadInMovement);
							AxisVector vNextAxisVector = AxisRotator.ComputeAxisVector(vNextMovement);
							Vector vStartPoint = plane.ToVector(vStartAxisVector);
							Vector vCornerPoint = plane.ToVector(vCornerAxisVector);
							Vector vNextPoint = plane.ToVector(vNextAxisVector);

							if (vLeadInMovement is LinearMovement)
							{
								if (vNextMovement is LinearMovement)
								{
									Vector vLeadInDirection = vCornerPoint.Subtract(vStartPoint);
									Vector vNextDirection = vNextPoint.Subtract(vCornerPoint);
									// The offset normal is taken from the outgoing line. For the
									// left side it is z cross the direction, and for the right
									// side it is the negative of that.
									Vector vNormal = Vector.CrossProduct(zAxis, vNextDirection).Normalize().Multiply(_Left ? 1.0 : -1.0);
									double vDistance = vLeadInDirection.Length();
									Vector vTangentPoint = vCornerPoint.Add(vNormal.Multiply(_ToolRadius));
									// The tangent from the start point to a circle of radius r
									// around the corner turns the approach by asin(r/d), and its
									// length is d*cos. For example, r = 5 and d = 10 give 30
									// degrees and about 8.66. When d <= r, the plain offset corner
									// point is used instead.
									if (_ToolRadius < vDistance)
									{
										double vAngleOffs = Math.Asin(_ToolRadius / vDistance);
										vLeadInDirection = Vector.Rotate(zAxis, vLeadInDirection, _Left ? vAngleOffs : vAngleOffs * -1).Normalize();
										vTangentPoint = vStartPoint.Add(vLeadInDirection.Multiply(vDistance * Math.Cos(vAngleOffs)));
									}
									// The tangent point becomes the end of offset move 1 and the
									// start of the corner arc at offset move 2, so the lead-in
									// meets the arc.
									Movement vFirstMovement3 = vNewMovements[1];
									AxisVector vTangentAxisVector = plane.FromVector(vTangentPoint, vCornerAxisVector);
									AxisRotator.NormalizeMovement(vTangentAxisVector, ref vFirstMovement3);
									Movement vSecondMovement3 = vNewMovements[2];
									AxisRotator.ReorderSegments(vTangentAxisVector, ref vSecondMovement3);
								}
								else
								{
									// When the next move is an arc, the normal points from the
									// corner to the start of that arc instead of being built from
									// a line direction.
									Vector vLeadInDirection = vCornerPoint.Subtract(vStartPoint);
									AxisVector vArcStartAxisVector = AxisRotator.ReadAxisVector(vNextMovement as CircularMovement);
									Vector vNormal = plane.ToVector(vArcStartAxisVector).Subtract(vCornerPoint).Normalize();
									double vDistance = vLeadInDirection.Length();
									Vector vTangentPoint = vCornerPoint.Add(vNormal.Multiply(_ToolRadius));
									if (_ToolRadius < vDistance)
									{
										double vAngleOffs = Math.Asin(_ToolRadius / vDistance);
										vLeadInDirection = Vector.Rotate(zAxis, vLeadInDirection, _Left ? vAngleOffs : vAngleOffs * -1).Normalize();
										vTangentPoint = vStartPoint.Add(vLeadInDirection.Multiply(vDistance * Math.Cos(vAngleOffs)));
									}
									Movement vFirstMovement3 = vNewMovements[1];
									AxisVector vTangentAxisVector = plane.FromVector(vTangentPoint, vCornerAxisVector);
									AxisRotator.NormalizeMovement(vTangentAxisVector, ref vFirstMovement3);
									Movement vSecondMovement3 = vNewMovements[2];
									AxisRotator.ReorderSegments(vTangentAxisVector, ref vSecondMovement3);
								}
							}
						}
					}

					// The lead-out corner is the end of the third-to-last input move.
					Movement vPenultMovement = _Movements[_Movements.Count - 3];
					AxisVector vPenultAxisVector = AxisRotator.ComputeAxisVector(vPenultMovement);
					Vector vCornerPoint2 = plane.ToVector(vPenultAxisVector);
					// The last corner arc must sit at offset position Count-3, just before the
					// lead-out pair.
					if (vConcavesIndexes[vConcavesIndexes.Count - 1] == vNewMovements.Count - 3)
					{
						if (vNewMovements[vNewMovements.Count - 3] is CircularMovement)
						{
							Vector vBeforeArcPoint = plane.ToVector(AxisRotator.ComputeAxisVector(vNewMovements[vNewMovements.Count - 4]));
							Vector vArcEndPoint = plane.ToVector(AxisRotator.ComputeAxisVector(vNewMovements[vNewMovements.Count - 3]));
							if (vPenultMovement is LinearMovement)
							{
								if (vLastMovement is LinearMovement)
								{
									if (vNewMovements[vNewMovements.Count - 3] is CircularMovement)
									{
										// This direction points from the end of the last cutting
										// move back to the corner, so the tangent is built from
										// the lead-out side.
										Vector vDirectionVector = vCornerPoint2.Subtract(vLastRadiusVector);
										bool vUseDirectionVector = true;
										// When the two ends coincide, the scan runs backwards
										// through the offset moves to find a pair whose ends
										// differ, and takes its direction instead.
										if (vCornerPoint2.IsSameLocation(vLastRadiusVector))
										{
											bool lbDone = false;
											for (int m = vNewMovements.Count - 1; m > 1; m--)
											{
												vArcEndPoint = plane.ToVector(AxisRotator.ComputeAxisVector(vNewMovements[m]));
												vBeforeArcPoint = plane.ToVector(AxisRotator.ComputeAxisVector(vNewMovements[m - 1]));
												if (!vArcEndPoint.IsSameLocation(vBeforeArcPoint))
												{
													lbDone = true;
													break;
												}
											}
											if (lbDone)
												vDirectionVector = vArcEndPoint.Subtract(vBeforeArcPoint).Normalize();
											else
												vUseDirectionVector = false;
										}

										if (vUseDirectionVector)
										{
											double vDistance = vDirectionVector.Length();
											vDirectionVector.NormalizeInPlace();
											Vector vTangentPoint = vArcEndPoint;
											if (_ToolRadius < vDistance)
											{
												double vAngleOffs = Math.Asin(_ToolRadius / vDistance);
												// The rotation sense is the opposite of the lead-in,
												// because the direction is measured from the far
												// end. The tangent point is found by the same asin
												// and cos construction.
												vDirectionVector = Vector.Rotate(zAxis, vDirectionVector, _Left ? vAngleOffs * -1 : vAngleOffs).Normalize();
												vTangentPoint = vLastRadiusVector.Add(vDirectionVector.Multiply(vDistance * Math.Cos(vAngleOffs)));
											}
											// The tangent point ends the corner arc and starts the
											// move after it.
											Movement vArcMovement = vNewMovements[vNewMovements.Count - 3];
											AxisVector vTangentAxisVector = plane.FromVector(vTangentPoint, vPenultAxisVector);
											AxisRotator.NormalizeMovement(vTangentAxisVector, ref vArcMovement);
											Movement vLeadOutMovement = vNewMovements[vNewMovements.Count - 2];
											AxisRotator.ReorderSegments(vTangentAxisVector, ref vLeadOutMovement);
										}
									}
								}
							}
							else if (vLastMovement is LinearMovement)
							{
								Vector vDirectionVector = vCornerPoint2.Subtract(vLastRadiusVector);
								double vDistance = vDirectionVector.Length();
								vDirectionVector.NormalizeInPlace();
								Vector vTangentPoint = vArcEndPoint;
								if (_ToolRadius < vDistance)
								{
									double vAngleOffs = Math.Asin(_ToolRadius / vDistance);
									vDirectionVector = Vector.Rotate(zAxis, vDirectionVector, _Left ? vAngleOffs * -1 : vAngleOffs).Normalize();
									vTangentPoint = vLastRadiusVector.Add(vDirectionVector.Multiply(vDistance * Math.Cos(vAngleOffs)));
								}
								Movement vArcMovement = vNewMovements[vNewMovements.Count - 3];
								AxisVector vTangentAxisVector = plane.FromVector(vTangentPoint, vPenultAxisVector);
								AxisRotator.NormalizeMovement(vTangentAxisVector, ref vArcMovement);
								Movement vLeadOutMovement = vNewMovements[vNewMovements.Count - 2];
								AxisRotator.ReorderSegments(vTangentAxisVector, ref vLeadOutMovement);
								AxisRotator.NormalizeMovement(plane.FromVector(vLastRadiusVector, vLastRPAxisVector), ref vLeadOutMovement);
							}
						}
					}
				}
			}

			// Whatever happened above, the second-to-last offset move ends at the plane position
			// of the last input cutting move, merged with that move's axes.
			Movement vLastNewMovement = vNewMovements[vNewMovements.Count - 2];
			AxisRotator.NormalizeMovement(plane.FromVector(vLastRadiusVector, vLastRPAxisVector), ref vLastNewMovement);

			// This rebuilds the output by walking the input moves. vReferenceIndex counts the
			// input positions consumed, and vNewIndex counts the offset moves emitted. For
			// example, references [0,1,1,3] over four inputs emit offset 0 for input 0, offsets 1
			// and 2 for input 1, a possible link for input 2, and offset 3 for input 3.
			int vNewIndex = 0;
			int vReferenceIndex = 0;
			Movement vPreviousMovement = null;
			List<Movement> vResult = new List<Movement>();
			for (int m = 0; m < _Movements.Count; m++)
			{
				// Once every offset move has been emitted, the sentinel vReferenceIndex + 1 never
				// matches, so the remaining input moves all take the link branch.
				int vCurrentReference = vNewIndex < vReferencePointsIndex.Count ? vReferencePointsIndex[vNewIndex] : vReferenceIndex + 1;
				if (vCurrentReference == vReferenceIndex)
				{
					int vNextReference;
					do
					{
						// Each emitted move starts where the previous emitted move ends, which
						// keeps the output continuous. Only the very first move takes its start
						// from its own plane point, combined with the input move's start axes.
						AxisVector vStartAxisVector = vPreviousMovement is null ? null : AxisRotator.ComputeAxisVector(vPreviousMovement);
						vPreviousMovement = vNewMovements[vNewIndex];
						if (vStartAxisVector is null)
						{
							Vector vStartPoint = plane.ToVector(AxisRotator.ReadAxisVector(vPreviousMovement));
							vStartAxisVector = plane.FromVector(vStartPoint, AxisRotator.ReadAxisVector(_Movements[m]));
						}
						Vector vEndPoint = plane.ToVector(AxisRotator.ComputeAxisVector(vPreviousMovement));
						// The plane position comes from the offset move, while the input move
						// supplies the axes that the plane point is merged into.
						AxisVector vEndAxisVector = plane.FromVector(vEndPoint, AxisRotator.ComputeAxisVector(_Movements[m]));
						AxisRotator.ReorderSegments(vStartAxisVector, ref vPreviousMovement);
						AxisRotator.NormalizeMovement(vEndAxisVector, ref vPreviousMovement);
						vResult.Add(vPreviousMovement);
						vNewIndex++;
						if (vNewIndex >= vReferencePointsIndex.Count)
							break;
						vNextReference = vReferencePointsIndex[vNewIndex];
					} while (vNextReference == vCurrentReference);
					vReferenceIndex++;
				}
				else
				{
					// An input move with no offset counterpart adds something only when
					// MatchesAxes reports that the previous output end differs from the end of
					// that input move.
					if (!(vPreviousMovement is null) && !plane.MatchesAxes(AxisRotator.ComputeAxisVector(vPreviousMovement), AxisRotator.ComputeAxisVector(_Movements[m])))
					{
						Movement vLinkMovement = new LinearMovement();
						_Movements[m].CopyTo(vLinkMovement);
						Vector vLinkPoint = plane.ToVector(AxisRotator.ComputeAxisVector(vPreviousMovement));
						AxisVector vLinkStart = AxisRotator.ComputeAxisVector(vPreviousMovement);
						// The link keeps the previous plane position and takes its other axes from
						// the input move. Its data is copied from the input move, but it is built
						// as a LinearMovement.
						AxisVector vLinkEnd = plane.FromVector(vLinkPoint, AxisRotator.ComputeAxisVector(vLinkMovement));
						AxisRotator.ReorderSegments(vLinkStart, ref vLinkMovement);
						AxisRotator.NormalizeMovement(vLinkEnd, ref vLinkMovement);
						vResult.Add(vLinkMovement);
						vPreviousMovement = vLinkMovement;
					}
					// Skipped input positions still advance vReferenceIndex, so later references
					// stay in step with the input.
					vReferenceIndex++;
				}
			}
			return vResult;
		}
	}
}
