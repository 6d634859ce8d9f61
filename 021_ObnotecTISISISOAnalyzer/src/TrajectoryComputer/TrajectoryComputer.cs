/*
 * Works on tool movements made of axis segments, using the begin, final and third segments that
 * SelectPlaneSegments returns for a movement's plane. AdjustMovementPair decides whether a
 * movement and its predecessor stay as a pair and may switch the movement's segment to the
 * predecessor's axis. HasConnectingSegment looks for an unlinked segment on a plane axis.
 * RemoveCoveredMovements moves movements that touch neither plane segment out of the input list.
 * MergeMovementLists then puts such movements back in order of movement number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    public partial class TrajectoryComputer
    {
        private const int ShortDistanceLimit = 200000;
        private const int LongDistanceLimit = 300000;

        private double StepScale;
        private int segmentIndex;
        private double FeedRate;
        private double MaxFeedRate;
        private double DefaultSpeed;
        private double endY;
        private const double ScaleFactor = 0.95;
        private string currentTrajectoryId;
        /// <summary>
        /// Pi divided by 180; RadianTolerance is 0.0001 degrees expressed in radians.
        /// </summary>
        private const double DegreesToRadians = .017453292519943295;
        private const double RadianTolerance = 1.7453292519943296e-06;
        private bool isComputed;


        /// <summary>
        /// The result starts as the DeleteDoubleToolMovements setting and is only ever lowered to
        /// false. With no previous movement, that setting is returned unchanged.
        /// </summary>
        private bool AdjustMovementPair(Movement movement, Movement previousMovement)
        {
            var result = ConfigurationContext.Configuration.DeleteDoubleToolMovements;
            if (previousMovement != null)
            {
                var planeSegments = SelectPlaneSegments(movement, movement.Plane);
                var firstSegment = planeSegments.Item1;
                var secondSegment = planeSegments.Item2;
                var thirdSegment = planeSegments.Item3;
                // Both the previous and the current candidate start as the plane's third segment,
                // so if nothing below replaces either, their axes match and nothing changes.
                var toolPreviousBeginPosition = thirdSegment;
                if (firstSegment != null && secondSegment != null)
                {
                    if (!movement.HasSameFullMagazineToolPosition)
                    {
                        // Plane begin and final segments are excluded, so only other X-axis
                        // segments can stand for the previous tool position.
                        var previousSegments = previousMovement.GetXAxisSegments()
                            .Where(s => s != firstSegment && s != secondSegment);
                        foreach (var segment in previousSegments)
                        {
                            // X travel is rounded to a digit count read from embedded data before
                            // it is tested against Epsilon, so travel that rounds to zero is
                            // skipped. There is no break, so the last qualifying segment wins.
                            if (Math.Abs(Math.Round(segment.FinalPosition.X - segment.BeginPosition.X,
                                    EmbeddedDataReader.ReadInt32(1644))) >
                                Utility.Configuration.Parameters.Epsilon)
                            {
                                toolPreviousBeginPosition = segment;
                            }
                        }

                        var segments = movement.GetXAxisSegments()
                            .Where(s => s != firstSegment && s != secondSegment);
                        // Same search over the current movement; again the last segment with
                        // non-zero rounded X travel becomes the candidate.
                        foreach (var segment in segments)
                        {
                            if (Math.Abs(Math.Round(segment.FinalPosition.X - segment.BeginPosition.X,
                                    EmbeddedDataReader.ReadInt32(1656))) >
                                Utility.Configuration.Parameters.Epsilon)
                            {
                                thirdSegment = segment;
                            }
                        }
                    }
                }

                if (thirdSegment != null && toolPreviousBeginPosition != null)
                {
                    if (thirdSegment.Axis != toolPreviousBeginPosition.Axis)
                    {
                        // This test uses the unrounded travel. A real X move on a different axis
                        // makes the pair fail; otherwise the movement takes the previous axis.
                        if (Math.Abs(thirdSegment.FinalPosition.X - thirdSegment.BeginPosition.X) >
                            Utility.Configuration.Parameters.Epsilon)
                        {
                            result = false;
                        }
                        else
                        {
                            movement.SetSegment(toolPreviousBeginPosition.Axis.Name);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Segments are checked in order, and the first unlinked one on the begin or final axis
        /// decides the result. The begin axis is tested before the final axis. The result is a flag
        /// read from embedded data, where non-zero means true. If no segment matches, the result is
        /// false.
        /// </summary>
        private bool HasConnectingSegment(Movement movement)
        {
            var result = false;
            var planeSegments = SelectPlaneSegments(movement, movement.Plane);
            var beginSegment = planeSegments.Item1;
            var finalSegment = planeSegments.Item2;
            foreach (var segment in movement.GetXAxisSegments())
            {
                var isLinked = movement.GetLinkedSegments().Any(s => s == segment);
                if (beginSegment != null && segment.Axis == beginSegment.Axis && !isLinked)
                {
                    result = EmbeddedDataReader.ReadInt32(1684) != 0;
                    break;
                }

                if (finalSegment != null && segment.Axis == finalSegment.Axis && !isLinked)
                {
                    result = EmbeddedDataReader.ReadInt32(1688) != 0;
                    break;
                }
            }

            return result;
        }

        private List<Movement> RemoveCoveredMovements(List<Movement> movements)
        {
            // An empty list returns early, which also keeps movements[0] below from throwing.
            if (movements.Count == 0)
            {
                return new List<Movement>();
            }

            var result = new List<Movement>();
            // Plane segments come from the first movement only and are used to test every
            // movement.
            var planeSegments = SelectPlaneSegments(movements[0], movements[0].Plane);
            var beginSegment = planeSegments.Item1;
            var finalSegment = planeSegments.Item2;
            foreach (var movement in movements)
            {
                var segments = movement.GetXAxisSegments();
                if (!segments.Any(s => s == beginSegment || s == finalSegment))
                {
                    result.Add(movement);
                }
            }

            // Removal happens after the scan because changing the list inside the foreach over it
            // would throw. The caller's list is modified in place.
            foreach (var movement in result)
            {
                movements.Remove(movement);
            }

            return result;
        }

        private List<Movement> MergeMovementLists(List<Movement> sourceMovements, List<Movement> mergeWithMovements)
        {
            if (sourceMovements.Count == 0)
            {
                // The same instance comes back and mergeWithMovements is ignored; otherwise a copy
                // is built.
                return sourceMovements;
            }

            var sourceMovementsToReturn = new List<Movement>(sourceMovements);
            foreach (var mergeWith in mergeWithMovements)
            {
                // Example: source numbers 1, 4, 7 and merging 5 finds 7 at index 2 and gives 1, 4,
                // 5, 7. Merging 9 finds nothing and is appended. An equal number lands after its
                // match.
                var sourceToMergeWith =
                    sourceMovementsToReturn.FirstOrDefault(s => s.MovementNr > mergeWith.MovementNr);
                if (sourceToMergeWith != null)
                {
                    var indexOfSource = sourceMovementsToReturn.IndexOf(sourceToMergeWith);
                    sourceMovementsToReturn.Insert(indexOfSource, mergeWith);
                }
                else
                {
                    sourceMovementsToReturn.Add(mergeWith);
                }
            }

            return sourceMovementsToReturn;
        }
    }
}
