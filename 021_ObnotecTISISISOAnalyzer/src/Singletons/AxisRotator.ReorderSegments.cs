/*
 * Writes the components of an axis vector into a movement's named coordinate segments, and adds
 * cloned segments where a named value in the movement disagrees with the axis. ReorderSegments
 * first walks the coordinate list. It maps each segment name to a slot from 1 to 6 with
 * AxisSlotOf, stores that slot's axis component in the segment and sets a per-slot flag from
 * embedded constants. It then walks every segment of the movement. For a slot whose flag is still
 * false and whose stored number differs from the axis component, it clones the segment, places the
 * clone with InsertCopy and writes the component into it. The second pass reads the flags the
 * first pass sets, so the two passes must run in this order.
 */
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
        /// movement is passed by ref but never reassigned here; the changes go through the
        /// coordinate list obtained for it and the segments reached from it.
        /// </summary>
        public static void ReorderSegments(AxisVector axis, ref Movement movement)
        {
            SegmentProvider.GetSegment();

            // Both passes work on this list: the first sets values on its segments, and the second
            // inserts clones into it.
            IList<AxisSegment> coordinates = StaticHolder122.GetCoordinateSegments(movement);

            // Each flag starts from an embedded constant and may be overwritten in the first pass;
            // a flag left false lets the second pass add a clone for that slot.
            bool firstAxisSet = EmbeddedDataReader.ReadInt32(9860) != 0;
            bool secondAxisSet = EmbeddedDataReader.ReadInt32(9864) != 0;
            bool thirdAxisSet = EmbeddedDataReader.ReadInt32(9868) != 0;
            bool fourthAxisSet = EmbeddedDataReader.ReadInt32(9872) != 0;
            bool fifthAxisSet = EmbeddedDataReader.ReadInt32(9876) != 0;
            bool sixthAxisSet = EmbeddedDataReader.ReadInt32(9880) != 0;

            // The start index and the step come from embedded constants, and the step is reread on
            // every iteration; Count() is also re-evaluated, although this pass never adds to the
            // list.
            for (int i = EmbeddedDataReader.ReadInt32(9884); i < coordinates.Count(); i += EmbeddedDataReader.ReadInt32(9944))
            {
                AxisSegment segment = InstanceHolder1134.ElementAt(coordinates, i);
                string name = InstanceHolder345.GetText(AxisNameAccessor.GetToken(segment));
                // A segment without a name cannot be mapped to a slot and is left unchanged.
                if (name == null)
                    continue;

                // Passing 9888 makes AxisSlotOf read its constants from 9888 through 9916; a
                // result of 0 matches no case, so the segment is skipped.
                switch (AxisSlotOf(name, 9888))
                {
                    case 1:
                        // When several coordinate segments map to the same slot, each receives the
                        // same component, and the last one processed decides this flag.
                        firstAxisSet = EmbeddedDataReader.ReadInt32(9920) != 0;
                        SingletonHolder0505.SetValue(InstanceHolder0643.GetValueSegment(segment), InstanceHolder0886.GetComponent(axis));
                        break;
                    case 2:
                        secondAxisSet = EmbeddedDataReader.ReadInt32(9924) != 0;
                        SingletonHolder0505.SetValue(InstanceHolder0643.GetValueSegment(segment), SingletonHolder43.GetComponent(axis));
                        break;
                    case 3:
                        thirdAxisSet = EmbeddedDataReader.ReadInt32(9928) != 0;
                        SingletonHolder0505.SetValue(InstanceHolder0643.GetValueSegment(segment), InstanceHolder0223.GetComponent(axis));
                        break;
                    case 4:
                        fourthAxisSet = EmbeddedDataReader.ReadInt32(9932) != 0;
                        SingletonHolder0505.SetValue(InstanceHolder0643.GetValueSegment(segment), StaticHolder0492.GetComponent(axis));
                        break;
                    case 5:
                        fifthAxisSet = EmbeddedDataReader.ReadInt32(9936) != 0;
                        SingletonHolder0505.SetValue(InstanceHolder0643.GetValueSegment(segment), SingletonHolder0315.GetComponent(axis));
                        break;
                    case 6:
                        sixthAxisSet = EmbeddedDataReader.ReadInt32(9940) != 0;
                        SingletonHolder0505.SetValue(InstanceHolder0643.GetValueSegment(segment), StaticHolder038.GetComponent(axis));
                        break;
                }
            }

            // The second pass iterates the movement's full segment sequence rather than the
            // coordinate list, so it can find named values that the first pass did not update.
            IEnumerator<AxisSegment> enumerator = SingletonHolder1165.GetEnumerator(InstanceHolder064.GetSegments(movement));
            // The try/finally disposes the enumerator even when a step inside the loop throws.
            try
            {
                while (InstanceHolder0964.MoveNext(enumerator))
                {
                    AxisSegment segment = EnumeratorCurrentSegment.GetCurrent(enumerator);
                    // capture keeps this segment's name so that its predicate methods, handed to
                    // FirstOrDefault below, have it available when choosing the coordinate segment
                    // whose position the clone takes.
                    NameCapture capture = new NameCapture();
                    capture.TargetName = InstanceHolder345.GetText(AxisNameAccessor.GetToken(segment));
                    string name = capture.TargetName;
                    if (name == null)
                        continue;

                    // This uses the same mapping as the first pass, but with the constant block
                    // that starts at 9948, which covers 9948 through 9976.
                    switch (AxisSlotOf(name, 9948))
                    {
                        case 1:
                            // A clone is made only when the first pass left this flag false and
                            // the segment's number differs from the axis component; an equal value
                            // needs no extra segment.
                            if (!firstAxisSet && SingletonHolder079.GetNumber(InstanceHolder0643.GetValueSegment(segment)) != InstanceHolder0886.GetComponent(axis))
                            {
                                // The original segment stays untouched; only the clone receives
                                // the axis component, and only after it has been placed in the
                                // coordinate list.
                                AxisSegment copy = (AxisSegment)TokenHolder11.Clone(segment);
                                InsertCopy(coordinates, copy, coordinates.FirstOrDefault(capture.MatchesSegmentName1));
                                SingletonHolder0505.SetValue(InstanceHolder0643.GetValueSegment(copy), InstanceHolder0886.GetComponent(axis));
                            }
                            break;
                        case 2:
                            if (!secondAxisSet && SingletonHolder079.GetNumber(InstanceHolder0643.GetValueSegment(segment)) != SingletonHolder43.GetComponent(axis))
                            {
                                AxisSegment copy = (AxisSegment)TokenHolder11.Clone(segment);
                                InsertCopy(coordinates, copy, coordinates.FirstOrDefault(capture.MatchesSegmentName2));
                                SingletonHolder0505.SetValue(InstanceHolder0643.GetValueSegment(copy), SingletonHolder43.GetComponent(axis));
                            }
                            break;
                        case 3:
                            if (!thirdAxisSet && SingletonHolder079.GetNumber(InstanceHolder0643.GetValueSegment(segment)) != InstanceHolder0223.GetComponent(axis))
                            {
                                AxisSegment copy = (AxisSegment)TokenHolder11.Clone(segment);
                                InsertCopy(coordinates, copy, coordinates.FirstOrDefault(capture.MatchesSegmentName3));
                                SingletonHolder0505.SetValue(InstanceHolder0643.GetValueSegment(copy), InstanceHolder0223.GetComponent(axis));
                            }
                            break;
                        case 4:
                            if (!fourthAxisSet && SingletonHolder079.GetNumber(InstanceHolder0643.GetValueSegment(segment)) != StaticHolder0492.GetComponent(axis))
                            {
                                AxisSegment copy = (AxisSegment)TokenHolder11.Clone(segment);
                                InsertCopy(coordinates, copy, coordinates.FirstOrDefault(capture.MatchesSegmentName4));
                                SingletonHolder0505.SetValue(InstanceHolder0643.GetValueSegment(copy), StaticHolder0492.GetComponent(axis));
                            }
                            break;
                        case 5:
                            if (!fifthAxisSet && SingletonHolder079.GetNumber(InstanceHolder0643.GetValueSegment(segment)) != SingletonHolder0315.GetComponent(axis))
                            {
                                AxisSegment copy = (AxisSegment)TokenHolder11.Clone(segment);
                                InsertCopy(coordinates, copy, coordinates.FirstOrDefault(capture.MatchesSegmentName5));
                                SingletonHolder0505.SetValue(InstanceHolder0643.GetValueSegment(copy), SingletonHolder0315.GetComponent(axis));
                            }
                            break;
                        case 6:
                            if (!sixthAxisSet && SingletonHolder079.GetNumber(InstanceHolder0643.GetValueSegment(segment)) != StaticHolder038.GetComponent(axis))
                            {
                                AxisSegment copy = (AxisSegment)TokenHolder11.Clone(segment);
                                InsertCopy(coordinates, copy, coordinates.FirstOrDefault(capture.MatchesSegmentName6));
                                SingletonHolder0505.SetValue(InstanceHolder0643.GetValueSegment(copy), StaticHolder038.GetComponent(axis));
                            }
                            break;
                    }
                }
            }
            finally
            {
                // The null check keeps disposal from running on an enumerator that GetEnumerator
                // did not provide.
                if (enumerator != null)
                {
                    InstanceHolder794.DisposeEnumerator(enumerator);
                }
            }
        }

        /// <summary>
        /// Maps a name to a slot from 1 to 6, or to 0 when nothing matches, using eight constants
        /// read at constantsId, +4, +8, through +28, so each caller can supply its own block of
        /// constants.
        /// </summary>
        private static int AxisSlotOf(string name, int constantsId)
        {
            int length = SingletonHolder0212.GetLength(name);
            if (length != EmbeddedDataReader.ReadInt32(constantsId))
            {
                // A name of the alternate length read at +4 that also equals the resource string
                // maps to slot 4, the same slot the letter path returns for offset 2.
                if (length == EmbeddedDataReader.ReadInt32(constantsId + 4) && InstanceHolder992.AreEqual(name, StringResources.ReadString(4858)))
                    return 4;
                return 0;
            }

            // Only names of the main length reach this point, so the character position read at +8
            // is taken from a name of known length.
            char letter = InstanceHolder523.GetChar(name, EmbeddedDataReader.ReadInt32(constantsId + 8));
            // The threshold at +12 chooses the pair of bases: letters at or below it use +16 and
            // +20, and letters above it use +24 and +28, so each range of letters maps onto the
            // same six slots.
            bool lowerRange = letter <= EmbeddedDataReader.ReadInt32(constantsId + 12);

            // Example: with base B read at the chosen offset, letter B gives slot 5, B+1 gives 6
            // and B+2 gives 4; any other letter falls through to the second base.
            switch (letter - EmbeddedDataReader.ReadInt32(constantsId + (lowerRange ? 16 : 24)))
            {
                case 0:
                    return 5;
                case 1:
                    return 6;
                case 2:
                    return 4;
            }

            // The second base maps offsets 0, 1 and 2 to slots 1, 2 and 3; where both windows
            // would match a letter, the first switch has already returned.
            switch (letter - EmbeddedDataReader.ReadInt32(constantsId + (lowerRange ? 20 : 28)))
            {
                case 0:
                    return 1;
                case 1:
                    return 2;
                case 2:
                    return 3;
            }

            return 0;
        }

        /// <summary>
        /// existing is null when FirstOrDefault found no match or the list is empty, and the clone
        /// is then appended; otherwise the clone goes to the index where existing currently sits.
        /// </summary>
        private static void InsertCopy(IList<AxisSegment> coordinates, AxisSegment copy, AxisSegment existing)
        {
            if (existing == null)
            {
                TokenHolder37.Add(coordinates, copy);
            }
            else
            {
                int index = Sentinel89.IndexOf(coordinates, existing);
                Basin.Insert(coordinates, index, copy);
            }
        }

        /// <summary>
        /// Holds a name so that MatchesName can serve as a predicate comparing a segment's name
        /// text with it through AreEqual.
        /// </summary>
        private sealed class NameMatchContext
        {
            public string Name;

            internal bool MatchesName(AxisSegment segment)
            {
                return InstanceHolder992.AreEqual(InstanceHolder345.GetText(AxisNameAccessor.GetToken(segment)), Name);
            }
        }

        /// <summary>
        /// Has the same shape as NameMatchContext: a Name plus a predicate that compares a
        /// segment's name text with it.
        /// </summary>
        private sealed class NameMatchContext2
        {
            public string Name;

            internal bool MatchesName(AxisSegment segment)
            {
                return InstanceHolder992.AreEqual(InstanceHolder345.GetText(AxisNameAccessor.GetToken(segment)), Name);
            }
        }

        private sealed partial class NameMatchContext3
        {
            /// <summary>
            /// All five methods below perform the identical comparison against this one Name, so
            /// any of them gives the same answer for the same segment.
            /// </summary>
            public string Name;

            internal bool MatchesNameFirst(AxisSegment segment)
            {
                return InstanceHolder992.AreEqual(InstanceHolder345.GetText(AxisNameAccessor.GetToken(segment)), Name);
            }

            internal bool MatchesNameSecond(AxisSegment segment)
            {
                return InstanceHolder992.AreEqual(InstanceHolder345.GetText(AxisNameAccessor.GetToken(segment)), Name);
            }

            internal bool MatchesNameThird(AxisSegment segment)
            {
                return InstanceHolder992.AreEqual(InstanceHolder345.GetText(AxisNameAccessor.GetToken(segment)), Name);
            }

            internal bool MatchesNameFourth(AxisSegment segment)
            {
                return InstanceHolder992.AreEqual(InstanceHolder345.GetText(AxisNameAccessor.GetToken(segment)), Name);
            }

            internal bool MatchesNameFifth(AxisSegment segment)
            {
                return InstanceHolder992.AreEqual(InstanceHolder345.GetText(AxisNameAccessor.GetToken(segment)), Name);
            }
        }
    }
}
