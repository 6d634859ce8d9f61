/*
 * Aligns the axis segments of a circular movement with a final axis vector.
 * ReorderCircularSegments first walks a segment list taken from the movement. It sorts each
 * segment name into one of six axis limits, overwrites that limit's flag and passes the matching
 * component of finalAxisVector to the segment. It then enumerates the movement again. For each
 * named segment whose limit flag is false and whose value differs from that component, it builds a
 * new segment and inserts it into the list, at a name match's index if one exists and through a
 * fallback call otherwise. The six flags are the only state carried from the first pass into the
 * second, and the two private helpers turn a character offset into a limit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

namespace Singletons
{
    internal partial class AxisRotator
    {
        /// <summary>
        /// Classification result shared by both passes; None means the name matched no rule, and
        /// both switch statements then do nothing for that segment.
        /// </summary>
        private enum AxisLimit
        {
            None,
            MinX,
            MaxX,
            MinY,
            MaxY,
            MinZ,
            MaxZ
        }

        /// <summary>
        /// Maps offset 0, 1 or 2 to MinZ, MaxZ or MaxY; any other offset, negative ones included,
        /// gives None so the caller can try the second group with a different base.
        /// </summary>
        private static AxisLimit LimitFromFirstLetterGroup(int offset)
        {
            switch (offset)
            {
                case 0:
                    return AxisLimit.MinZ;
                case 1:
                    return AxisLimit.MaxZ;
                case 2:
                    return AxisLimit.MaxY;
                default:
                    return AxisLimit.None;
            }
        }

        /// <summary>
        /// Tried only after the first group returned None: offsets 0, 1 and 2 give MinX, MaxX and
        /// MinY, and anything else gives None, which leaves the segment unclassified.
        /// </summary>
        private static AxisLimit LimitFromSecondLetterGroup(int offset)
        {
            switch (offset)
            {
                case 0:
                    return AxisLimit.MinX;
                case 1:
                    return AxisLimit.MaxX;
                case 2:
                    return AxisLimit.MinY;
                default:
                    return AxisLimit.None;
            }
        }

        /// <summary>
        /// Works on the segment list obtained from movement; finalAxisVector is only read, one
        /// component per limit.
        /// </summary>
        public static void ReorderCircularSegments(AxisVector finalAxisVector, ref CircularMovement movement)
        {
            // This list is updated in the first pass, then searched and passed to the insertion
            // calls in the second pass.
            IList<AxisSegment> listOfAxisSegments = StaticHolder122.Invoke(movement);

            // Starting values of the six per-limit flags come from embedded data; the first pass
            // may overwrite any of them, and the second pass inserts only for a limit whose flag
            // is false at that point.
            bool minXoptimized = EmbeddedDataReader.ReadInt32(9740) != 0;
            bool maxXoptimized = EmbeddedDataReader.ReadInt32(9744) != 0;
            bool minYoptimized = EmbeddedDataReader.ReadInt32(9748) != 0;
            bool maxYoptimized = EmbeddedDataReader.ReadInt32(9752) != 0;
            bool minZoptimized = EmbeddedDataReader.ReadInt32(9756) != 0;
            bool maxZoptimized = EmbeddedDataReader.ReadInt32(9760) != 0;

            // Start index and step both come from embedded data, and the step is read again on
            // every iteration; if the start is at or past Count, the first pass does nothing and
            // the flags keep their initial values.
            for (int i = EmbeddedDataReader.ReadInt32(9764); i < listOfAxisSegments.Count; i += EmbeddedDataReader.ReadInt32(9824))
            {
                // The name is read through the segment at index i; segments without a name are
                // skipped and leave every flag untouched.
                string segmentName = InstanceHolder345.Invoke(AxisNameAccessor.Invoke(InstanceHolder1134.Invoke(listOfAxisSegments, i)));

                if (segmentName == null)
                    continue;

                AxisLimit limit = AxisLimit.None;
                // Only names of two particular lengths are classified; a name of any other length
                // stays None.
                int nameLength = SingletonHolder0212.Invoke(segmentName);
                if (nameLength == EmbeddedDataReader.ReadInt32(9768))
                {
                    // For the first length, one character at an embedded index decides the limit,
                    // and the threshold comparison picks which pair of base values its offset is
                    // measured from.
                    char axisLetter = InstanceHolder523.Invoke(segmentName, EmbeddedDataReader.ReadInt32(9776));
                    if (axisLetter <= EmbeddedDataReader.ReadInt32(9780))
                    {
                        // Example: if the character minus the first base is 1, the first group
                        // returns MaxZ and the second lookup is skipped; if it is 4, the first
                        // group gives None and the offset from the second base is tried instead.
                        limit = LimitFromFirstLetterGroup(axisLetter - EmbeddedDataReader.ReadInt32(9784));
                        if (limit == AxisLimit.None)
                            limit = LimitFromSecondLetterGroup(axisLetter - EmbeddedDataReader.ReadInt32(9788));
                    }
                    else
                    {
                        limit = LimitFromFirstLetterGroup(axisLetter - EmbeddedDataReader.ReadInt32(9792));
                        if (limit == AxisLimit.None)
                            limit = LimitFromSecondLetterGroup(axisLetter - EmbeddedDataReader.ReadInt32(9796));
                    }
                }
                else if (nameLength == EmbeddedDataReader.ReadInt32(9772))
                {
                    // For the second length, only an exact match with one stored string is
                    // recognised, and it maps to MaxY, the same limit as offset 2 of the first
                    // group.
                    if (InstanceHolder992.AreEqual(segmentName, StringResources.ReadString(4858)))
                        limit = AxisLimit.MaxY;
                }

                // Each recognised limit overwrites its own flag from embedded data and passes its
                // component of finalAxisVector, together with what InstanceHolder0643 returns for
                // the segment, to the same SingletonHolder0505 call; None falls through with no
                // effect.
                switch (limit)
                {
                    case AxisLimit.MinX:
                        minXoptimized = EmbeddedDataReader.ReadInt32(9800) != 0;
                        SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(InstanceHolder1134.Invoke(listOfAxisSegments, i)), InstanceHolder0886.Invoke(finalAxisVector));
                        break;
                    case AxisLimit.MaxX:
                        maxXoptimized = EmbeddedDataReader.ReadInt32(9804) != 0;
                        SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(InstanceHolder1134.Invoke(listOfAxisSegments, i)), SingletonHolder43.Invoke(finalAxisVector));
                        break;
                    case AxisLimit.MinY:
                        minYoptimized = EmbeddedDataReader.ReadInt32(9808) != 0;
                        SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(InstanceHolder1134.Invoke(listOfAxisSegments, i)), InstanceHolder0223.Invoke(finalAxisVector));
                        break;
                    case AxisLimit.MaxY:
                        maxYoptimized = EmbeddedDataReader.ReadInt32(9812) != 0;
                        SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(InstanceHolder1134.Invoke(listOfAxisSegments, i)), StaticHolder0492.Invoke(finalAxisVector));
                        break;
                    case AxisLimit.MinZ:
                        minZoptimized = EmbeddedDataReader.ReadInt32(9816) != 0;
                        SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(InstanceHolder1134.Invoke(listOfAxisSegments, i)), SingletonHolder0315.Invoke(finalAxisVector));
                        break;
                    case AxisLimit.MaxZ:
                        maxZoptimized = EmbeddedDataReader.ReadInt32(9820) != 0;
                        SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(InstanceHolder1134.Invoke(listOfAxisSegments, i)), StaticHolder038.Invoke(finalAxisVector));
                        break;
                }
            }

            // The enumerator is obtained and advanced by hand so that the finally block below can
            // dispose of it.
            IEnumerator<AxisSegment> enumerator = SingletonHolder1165.Invoke(InstanceHolder064.Invoke(movement));
            try
            {
                while (InstanceHolder0964.MoveNext(enumerator))
                {
                    AxisSegment current = EnumeratorCurrentSegment.Invoke(enumerator);

                    // A new context is created on each iteration and its Name is set before any
                    // predicate built from its methods is passed to FirstOrDefault, so each search
                    // starts from the current segment's name.
                    AxisRotator.NameMatchContext3 nameMatch = new AxisRotator.NameMatchContext3();
                    nameMatch.Name = InstanceHolder345.Invoke(AxisNameAccessor.Invoke(current));
                    string machineCoordinate = nameMatch.Name;
                    // This continue stays inside the try, so the enumerator is not disposed until
                    // the loop ends.
                    if (machineCoordinate == null)
                        continue;

                    AxisLimit limit = AxisLimit.None;
                    int nameLength = SingletonHolder0212.Invoke(machineCoordinate);
                    // Same classification as the first pass, but with its own embedded lengths,
                    // character index, threshold and bases, so the two passes can sort a name
                    // differently if those values differ.
                    if (nameLength == EmbeddedDataReader.ReadInt32(9828))
                    {
                        char axisLetter = InstanceHolder523.Invoke(machineCoordinate, EmbeddedDataReader.ReadInt32(9836));
                        if (axisLetter <= EmbeddedDataReader.ReadInt32(9840))
                        {
                            limit = LimitFromFirstLetterGroup(axisLetter - EmbeddedDataReader.ReadInt32(9844));
                            if (limit == AxisLimit.None)
                                limit = LimitFromSecondLetterGroup(axisLetter - EmbeddedDataReader.ReadInt32(9848));
                        }
                        else
                        {
                            limit = LimitFromFirstLetterGroup(axisLetter - EmbeddedDataReader.ReadInt32(9852));
                            if (limit == AxisLimit.None)
                                limit = LimitFromSecondLetterGroup(axisLetter - EmbeddedDataReader.ReadInt32(9856));
                        }
                    }
                    else if (nameLength == EmbeddedDataReader.ReadInt32(9832))
                    {
                        if (InstanceHolder992.AreEqual(machineCoordinate, StringResources.ReadString(4858)))
                            limit = AxisLimit.MaxY;
                    }

                    switch (limit)
                    {
                        case AxisLimit.MinX:
                            // Inserts only when the first pass left this limit's flag false and
                            // the current segment's value differs from the vector component;
                            // otherwise the segment is left as it is.
                            if (!minXoptimized && SingletonHolder079.Invoke(InstanceHolder0643.Invoke(current)) != InstanceHolder0886.Invoke(finalAxisVector))
                            {
                                // The new segment is built from the current one and cast to
                                // AxisSegment; the cast throws if the call returns an object of
                                // another type.
                                AxisSegment segment1 = (AxisSegment) TokenHolder11.Invoke(current);
                                // Finds the first list entry that this limit's predicate accepts;
                                // each limit case uses a different method of the context.
                                AxisSegment axisSegment1 = listOfAxisSegments.FirstOrDefault<AxisSegment>(new Func<AxisSegment, bool>(nameMatch.MatchesNameFirst));
                                // With no match, the new segment goes through the fallback list
                                // call; with a match, it is passed along with the index of the
                                // matched entry, so it is placed relative to that entry.
                                if (axisSegment1 == null)
                                    TokenHolder37.Invoke(listOfAxisSegments, segment1);
                                else
                                    Basin.Invoke(listOfAxisSegments, Sentinel89.Invoke(listOfAxisSegments, axisSegment1), segment1);
                                // The vector component is given to the new segment, not to the
                                // current one, through the same call used in the first pass.
                                SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(segment1), InstanceHolder0886.Invoke(finalAxisVector));
                            }
                            break;
                        case AxisLimit.MaxX:
                            if (!maxXoptimized && SingletonHolder079.Invoke(InstanceHolder0643.Invoke(current)) != SingletonHolder43.Invoke(finalAxisVector))
                            {
                                AxisSegment segment2 = (AxisSegment) TokenHolder11.Invoke(current);
                                AxisSegment axisSegment2 = listOfAxisSegments.FirstOrDefault<AxisSegment>(new Func<AxisSegment, bool>(nameMatch.MatchesNameSecond));
                                if (axisSegment2 == null)
                                    TokenHolder37.Invoke(listOfAxisSegments, segment2);
                                else
                                    Basin.Invoke(listOfAxisSegments, Sentinel89.Invoke(listOfAxisSegments, axisSegment2), segment2);
                                SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(segment2), SingletonHolder43.Invoke(finalAxisVector));
                            }
                            break;
                        case AxisLimit.MinY:
                            if (!minYoptimized && SingletonHolder079.Invoke(InstanceHolder0643.Invoke(current)) != InstanceHolder0223.Invoke(finalAxisVector))
                            {
                                AxisSegment segment3 = (AxisSegment) TokenHolder11.Invoke(current);
                                AxisSegment axisSegment3 = listOfAxisSegments.FirstOrDefault<AxisSegment>(new Func<AxisSegment, bool>(nameMatch.MatchesNameThird));
                                if (axisSegment3 == null)
                                    TokenHolder37.Invoke(listOfAxisSegments, segment3);
                                else
                                    Basin.Invoke(listOfAxisSegments, Sentinel89.Invoke(listOfAxisSegments, axisSegment3), segment3);
                                SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(segment3), InstanceHolder0223.Invoke(finalAxisVector));
                            }
                            break;
                        case AxisLimit.MaxY:
                            // Same steps as MinX; only the flag, the vector component and the
                            // predicate change from case to case.
                            if (!maxYoptimized && SingletonHolder079.Invoke(InstanceHolder0643.Invoke(current)) != StaticHolder0492.Invoke(finalAxisVector))
                            {
                                AxisSegment segment4 = (AxisSegment) TokenHolder11.Invoke(current);
                                AxisSegment axisSegment4 = listOfAxisSegments.FirstOrDefault<AxisSegment>(new Func<AxisSegment, bool>(nameMatch.MatchesNameFourth));
                                if (axisSegment4 == null)
                                    TokenHolder37.Invoke(listOfAxisSegments, segment4);
                                else
                                    Basin.Invoke(listOfAxisSegments, Sentinel89.Invoke(listOfAxisSegments, axisSegment4), segment4);
                                SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(segment4), StaticHolder0492.Invoke(finalAxisVector));
                            }
                            break;
                        case AxisLimit.MinZ:
                            if (!minZoptimized && SingletonHolder079.Invoke(InstanceHolder0643.Invoke(current)) != SingletonHolder0315.Invoke(finalAxisVector))
                            {
                                AxisSegment segment5 = (AxisSegment) TokenHolder11.Invoke(current);
                                AxisSegment axisSegment5 = listOfAxisSegments.FirstOrDefault<AxisSegment>(new Func<AxisSegment, bool>(nameMatch.MatchesNameFifth));
                                if (axisSegment5 == null)
                                    TokenHolder37.Invoke(listOfAxisSegments, segment5);
                                else
                                    Basin.Invoke(listOfAxisSegments, Sentinel89.Invoke(listOfAxisSegments, axisSegment5), segment5);
                                SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(segment5), SingletonHolder0315.Invoke(finalAxisVector));
                            }
                            break;
                        case AxisLimit.MaxZ:
                            if (!maxZoptimized && SingletonHolder079.Invoke(InstanceHolder0643.Invoke(current)) != StaticHolder038.Invoke(finalAxisVector))
                            {
                                AxisSegment segment6 = (AxisSegment) TokenHolder11.Invoke(current);
                                // MaxZ matches through MatchesSegmentName rather than one of the
                                // numbered predicates; the insertion and update steps are
                                // otherwise the same.
                                AxisSegment axisSegment6 = listOfAxisSegments.FirstOrDefault<AxisSegment>(new Func<AxisSegment, bool>(nameMatch.MatchesSegmentName));
                                if (axisSegment6 == null)
                                    TokenHolder37.Invoke(listOfAxisSegments, segment6);
                                else
                                    Basin.Invoke(listOfAxisSegments, Sentinel89.Invoke(listOfAxisSegments, axisSegment6), segment6);
                                SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(segment6), StaticHolder038.Invoke(finalAxisVector));
                            }
                            break;
                    }
                }
            }
            finally
            {
                // Runs both on normal exit and when a call inside the loop throws, so the
                // enumerator is released either way; the null check guards against a null
                // enumerator from the call above.
                if (enumerator != null)
                    InstanceHolder794.DisposeEnumerator(enumerator);
            }
        }
    }
}
