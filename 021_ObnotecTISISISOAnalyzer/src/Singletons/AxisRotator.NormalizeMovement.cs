/*
 * Updates the axis segments of a movement using values taken from an axis vector. A first pass
 * walks a segment list derived from the movement, maps each segment name to an axis number from 1
 * to 6, and passes that segment's Slate, with the axisVector value for that axis, to
 * SingletonHolder0505. It also records the axes it saw in six flags. A second pass reads those
 * flags to pick same-axis segments from the movement's own list and hand them to InstanceHolder58.
 * A third pass copies each movement segment into the target list and applies two operations per
 * axis. The flags link the first two passes, so their order matters.
 */
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Singletons
{
    internal partial class AxisRotator
    {
        /// <summary>
        /// movement is taken by ref but is never reassigned here; every change goes through objects
        /// reachable from it.
        /// </summary>
        public static void NormalizeMovement(AxisVector axisVector, ref Movement movement)
        {
            // targetSegments is read from the movement once, before any movement segment is
            // touched; the first pass edits its entries and the third pass places copies into it.
            IList<AxisSegment> targetSegments = StaticHolder122.Invoke(movement);
            // Each flag starts from a stored value and is overwritten in the first pass when a
            // target segment of that axis is seen; the second pass reads them to decide which
            // movement segments to act on.
            bool checkAxis1 = EmbeddedDataReader.ReadInt32(9444) != 0;
            bool checkAxis2 = EmbeddedDataReader.ReadInt32(9448) != 0;
            bool checkAxis3 = EmbeddedDataReader.ReadInt32(9452) != 0;
            bool checkAxis4 = EmbeddedDataReader.ReadInt32(9456) != 0;
            bool checkAxis5 = EmbeddedDataReader.ReadInt32(9460) != 0;
            bool checkAxis6 = EmbeddedDataReader.ReadInt32(9464) != 0;
            // Both the start index and the step read at the bottom of the loop come from stored
            // values, so they decide which target segments are visited.
            int i = EmbeddedDataReader.ReadInt32(9468);
            {
                while (i < targetSegments.Count())
                {
                    // A null name skips classification and the switch, but i still advances.
                    var axisName = InstanceHolder345.Invoke(AxisNameAccessor.Invoke(InstanceHolder1134.Invoke(targetSegments, i)));
                    if (axisName != null)
                    {
                        int axisNumber = 0;
                        // A name of one stored length is classified by a single character. A name
                        // of a second stored length maps to axis 4 only if it equals one stored
                        // string. Any other name keeps axisNumber 0, which no switch case handles.
                        int nameLength = SingletonHolder0212.Invoke(axisName);
                        if (nameLength == EmbeddedDataReader.ReadInt32(9472))
                        {
                            // The character is taken from a stored position in the name.
                            char letter = InstanceHolder523.Invoke(axisName, EmbeddedDataReader.ReadInt32(9480));
                            bool lowRange = letter <= EmbeddedDataReader.ReadInt32(9484);
                            // lowRange picks which pair of base values the character is measured
                            // from, so two character ranges map onto the same axes. From the first
                            // base, offsets 0, 1 and 2 give axes 5, 6 and 4; for example, a
                            // character one past that base yields axis 6.
                            int offset = letter - EmbeddedDataReader.ReadInt32(lowRange ? 9488 : 9496);
                            if (offset == 0)
                                axisNumber = 5;
                            else if (offset == 1)
                                axisNumber = 6;
                            else if (offset == 2)
                                axisNumber = 4;
                            else
                            {
                                // This is reached only when the first offset is not 0, 1 or 2.
                                // Offsets 0, 1 and 2 from the second base give axes 1, 2 and 3;
                                // for example, a character two past it yields axis 3. Any other
                                // offset leaves axisNumber at 0.
                                offset = letter - EmbeddedDataReader.ReadInt32(lowRange ? 9492 : 9500);
                                if (offset == 0)
                                    axisNumber = 1;
                                else if (offset == 1)
                                    axisNumber = 2;
                                else if (offset == 2)
                                    axisNumber = 3;
                            }
                        }
                        else if (nameLength == EmbeddedDataReader.ReadInt32(9476) && InstanceHolder992.AreEqual(axisName, StringResources.ReadString(4858)))
                        {
                            axisNumber = 4;
                        }
                        // Each axis case sets its flag from a stored value, then passes the
                        // segment's Slate and the axisVector value for that axis to
                        // SingletonHolder0505. The third pass repeats the same pairing of axis and
                        // vector value.
                        switch (axisNumber)
                        {
                            case 1:
                                checkAxis1 = EmbeddedDataReader.ReadInt32(9504) != 0;
                                SingletonHolder0505.Invoke(Slate.Invoke(InstanceHolder1134.Invoke(targetSegments, i)), InstanceHolder0886.Invoke(axisVector));
                                break;
                            case 2:
                                checkAxis2 = EmbeddedDataReader.ReadInt32(9508) != 0;
                                SingletonHolder0505.Invoke(Slate.Invoke(InstanceHolder1134.Invoke(targetSegments, i)), SingletonHolder43.Invoke(axisVector));
                                break;
                            case 3:
                                checkAxis3 = EmbeddedDataReader.ReadInt32(9512) != 0;
                                SingletonHolder0505.Invoke(Slate.Invoke(InstanceHolder1134.Invoke(targetSegments, i)), InstanceHolder0223.Invoke(axisVector));
                                break;
                            case 4:
                                checkAxis4 = EmbeddedDataReader.ReadInt32(9516) != 0;
                                SingletonHolder0505.Invoke(Slate.Invoke(InstanceHolder1134.Invoke(targetSegments, i)), StaticHolder0492.Invoke(axisVector));
                                break;
                            case 5:
                                checkAxis5 = EmbeddedDataReader.ReadInt32(9520) != 0;
                                SingletonHolder0505.Invoke(Slate.Invoke(InstanceHolder1134.Invoke(targetSegments, i)), SingletonHolder0315.Invoke(axisVector));
                                break;
                            case 6:
                                checkAxis6 = EmbeddedDataReader.ReadInt32(9524) != 0;
                                SingletonHolder0505.Invoke(Slate.Invoke(InstanceHolder1134.Invoke(targetSegments, i)), StaticHolder038.Invoke(axisVector));
                                break;
                        }
                    }
                    // The step is a stored value, read again on every iteration.
                    i = i + EmbeddedDataReader.ReadInt32(9528);
                }
            }
            // The second pass runs over the movement's own segment list. Its count is re-read on
            // each iteration, so the condition sees any change made to the list inside the loop.
            int j = EmbeddedDataReader.ReadInt32(9532);
            {
                while (j < InstanceHolder064.Invoke(movement).Count())
                {
                    var sourceSegment = InstanceHolder1134.Invoke(InstanceHolder064.Invoke(movement), j);
                    var sourceName = InstanceHolder345.Invoke(AxisNameAccessor.Invoke(sourceSegment));
                    // A segment matches when its axis flag is set and its name equals one of that
                    // axis's stored strings. There are two strings per axis and three for axis 4;
                    // the third one for axis 4 is the string the length-based branch also maps to
                    // axis 4.
                    if (checkAxis1 && (InstanceHolder992.AreEqual(sourceName, StringResources.ReadString(6594)) || InstanceHolder992.AreEqual(sourceName, StringResources.ReadString(2879))) || (checkAxis2 && (InstanceHolder992.AreEqual(sourceName, StringResources.ReadString(6597)) || InstanceHolder992.AreEqual(sourceName, StringResources.ReadString(2873))) || (checkAxis3 && (InstanceHolder992.AreEqual(sourceName, StringResources.ReadString(6600)) || InstanceHolder992.AreEqual(sourceName, StringResources.ReadString(3165))) || (checkAxis4 && (InstanceHolder992.AreEqual(sourceName, StringResources.ReadString(6603)) || InstanceHolder992.AreEqual(sourceName, StringResources.ReadString(2876)) || InstanceHolder992.AreEqual(sourceName, StringResources.ReadString(4858))) || (checkAxis5 && (InstanceHolder992.AreEqual(sourceName, StringResources.ReadString(6606)) || InstanceHolder992.AreEqual(sourceName, StringResources.ReadString(4852))) || checkAxis6 && (InstanceHolder992.AreEqual(sourceName, StringResources.ReadString(6609)) || InstanceHolder992.AreEqual(sourceName, StringResources.ReadString(4855))))))))
                    {
                        // j is not advanced on this branch. If this call takes sourceSegment out
                        // of the list, the element that moves into index j is tested next.
                        bool removed = InstanceHolder58.Invoke(InstanceHolder064.Invoke(movement), sourceSegment);
                    }
                    else
                    {
                        // Only a segment that matched no flagged name moves j forward, by a stored
                        // step.
                        j = j + EmbeddedDataReader.ReadInt32(9536);
                    }
                }
            }
            // The enumerator comes from SingletonHolder1165 and is released in the finally block,
            // even if a call inside the loop throws.
            var segmentEnumerator = SingletonHolder1165.Invoke(InstanceHolder064.Invoke(movement));
            try
            {
                while (InstanceHolder0964.MoveNext(segmentEnumerator))
                {
                    var currentSegment = EnumeratorCurrentSegment.Invoke(segmentEnumerator);
                    // A fresh context is made for each segment and holds that segment's name, so
                    // the predicate given to FirstOrDefault compares against the current name
                    // rather than an earlier one.
                    AxisRotator.NameMatchContext nameMatch = new AxisRotator.NameMatchContext();
                    nameMatch.Name = InstanceHolder345.Invoke(AxisNameAccessor.Invoke(currentSegment));
                    // The work below is done on the result of TokenHolder11, cast to AxisSegment,
                    // not on currentSegment itself.
                    var segmentCopy = (AxisSegment)TokenHolder11.Invoke(currentSegment);
                    var matchingSegment = targetSegments.FirstOrDefault(nameMatch.MatchesName);
                    // With no target segment accepted by the predicate, segmentCopy goes to
                    // TokenHolder37. Otherwise the first accepted segment's index is looked up,
                    // and segmentCopy is passed to Basin with that index.
                    if (matchingSegment == null)
                    {
                        TokenHolder37.Invoke(targetSegments, segmentCopy);
                    }
                    else
                    {
                        var matchingIndex = Sentinel89.Invoke(targetSegments, matchingSegment);
                        Basin.Invoke(targetSegments, matchingIndex, segmentCopy);
                    }
                    string segmentName = nameMatch.Name;
                    // The copy has already been placed in targetSegments by this point, so a
                    // segment with a null name is still copied but gets no axis operations.
                    if (segmentName == null)
                    {
                        continue;
                    }
                    int axisNumber = 0;
                    int nameLength = SingletonHolder0212.Invoke(segmentName);
                    // The classification matches the first pass in shape but uses its own stored
                    // length, character position, threshold and base values.
                    if (nameLength == EmbeddedDataReader.ReadInt32(9540))
                    {
                        char letter = InstanceHolder523.Invoke(segmentName, EmbeddedDataReader.ReadInt32(9548));
                        bool lowRange = letter <= EmbeddedDataReader.ReadInt32(9552);
                        int offset = letter - EmbeddedDataReader.ReadInt32(lowRange ? 9556 : 9564);
                        if (offset == 0)
                            axisNumber = 5;
                        else if (offset == 1)
                            axisNumber = 6;
                        else if (offset == 2)
                            axisNumber = 4;
                        else
                        {
                            offset = letter - EmbeddedDataReader.ReadInt32(lowRange ? 9560 : 9568);
                            if (offset == 0)
                                axisNumber = 1;
                            else if (offset == 1)
                                axisNumber = 2;
                            else if (offset == 2)
                                axisNumber = 3;
                        }
                    }
                    else if (nameLength == EmbeddedDataReader.ReadInt32(9544) && InstanceHolder992.AreEqual(segmentName, StringResources.ReadString(4858)))
                    {
                        axisNumber = 4;
                    }
                    // Each axis case calls SingletonHolder0505 and then StaticHolder0302 on the
                    // copy's Slate with the same axisVector value, and sets no flag.
                    switch (axisNumber)
                    {
                        case 1:
                            SingletonHolder0505.Invoke(Slate.Invoke(segmentCopy), InstanceHolder0886.Invoke(axisVector));
                            StaticHolder0302.Invoke(Slate.Invoke(segmentCopy), InstanceHolder0886.Invoke(axisVector));
                            break;
                        case 2:
                            SingletonHolder0505.Invoke(Slate.Invoke(segmentCopy), SingletonHolder43.Invoke(axisVector));
                            StaticHolder0302.Invoke(Slate.Invoke(segmentCopy), SingletonHolder43.Invoke(axisVector));
                            break;
                        case 3:
                            SingletonHolder0505.Invoke(Slate.Invoke(segmentCopy), InstanceHolder0223.Invoke(axisVector));
                            StaticHolder0302.Invoke(Slate.Invoke(segmentCopy), InstanceHolder0223.Invoke(axisVector));
                            break;
                        case 4:
                            SingletonHolder0505.Invoke(Slate.Invoke(segmentCopy), StaticHolder0492.Invoke(axisVector));
                            StaticHolder0302.Invoke(Slate.Invoke(segmentCopy), StaticHolder0492.Invoke(axisVector));
                            break;
                        case 5:
                            SingletonHolder0505.Invoke(Slate.Invoke(segmentCopy), SingletonHolder0315.Invoke(axisVector));
                            StaticHolder0302.Invoke(Slate.Invoke(segmentCopy), SingletonHolder0315.Invoke(axisVector));
                            break;
                        case 6:
                            SingletonHolder0505.Invoke(Slate.Invoke(segmentCopy), StaticHolder038.Invoke(axisVector));
                            StaticHolder0302.Invoke(Slate.Invoke(segmentCopy), StaticHolder038.Invoke(axisVector));
                            break;
                    }
                }
            }
            finally
            {
                // The release runs only for a non-null enumerator from SingletonHolder1165.
                if (segmentEnumerator != null)
                {
                    InstanceHolder794.DisposeEnumerator(segmentEnumerator);
                }
            }
        }
    }
}
