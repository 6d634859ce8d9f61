/*
 * Adjusts a circular movement's segments with an axis vector in three passes. First, each segment
 * of a target list taken from the movement is sorted to axis 1 to 6 by its name. It then gets the
 * matching axis-vector component and sets that axis's flag. Second, the flags decide which
 * segments in the movement's other list are passed to a call that may take them out. Third, a copy
 * of each segment left in that list is put into the target list and gets the component for its
 * axis through two calls.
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
        /// Applies the axis vector to the segments of the movement.
        /// </summary>
        /// <param name="axisVector">Vector of axis.</param>
        /// <param name="movement">Movement where the segments are.</param>
        public static void AdjustSegments(AxisVector axisVector, ref CircularMovement movement)
        {
            IList<AxisSegment> targetSegments = StaticHolder122.Invoke(movement);

            // Each of the six flags starts from embedded data. The first loop overwrites a flag
            // only for an axis it actually matched, so axes with no matching segment keep their
            // starting value.
            bool axis1Adjusted = EmbeddedDataReader.ReadInt32(9612) != 0;
            bool axis2Adjusted = EmbeddedDataReader.ReadInt32(9616) != 0;
            bool axis3Adjusted = EmbeddedDataReader.ReadInt32(9620) != 0;
            bool axis4Adjusted = EmbeddedDataReader.ReadInt32(9624) != 0;
            bool axis5Adjusted = EmbeddedDataReader.ReadInt32(9628) != 0;
            bool axis6Adjusted = EmbeddedDataReader.ReadInt32(9632) != 0;

            // The start index and the step both come from embedded data. The count is evaluated
            // again on every pass, so the bound follows any change in the list's size.
            for (int i = EmbeddedDataReader.ReadInt32(9636); i < targetSegments.Count(); i += EmbeddedDataReader.ReadInt32(9696))
            {
                AxisSegment segment = InstanceHolder1134.Invoke(targetSegments, i);
                string code = InstanceHolder345.Invoke(AxisNameAccessor.Invoke(segment));

                // A segment without a name is skipped, so it is never sorted to an axis and never
                // sets a flag.
                if (code == null)
                    continue;

                int axis = 0;
                // The name length selects the path. One length uses single-character
                // classification, another needs an exact match with a resource string, and any
                // other length leaves axis at 0.
                int length = SingletonHolder0212.Invoke(code);
                if (length == EmbeddedDataReader.ReadInt32(9640))
                {
                    char letter = InstanceHolder523.Invoke(code, EmbeddedDataReader.ReadInt32(9648));
                    // The threshold comparison picks one of two base pairs. Letters on either side
                    // of it therefore reach the same two switches. For example, a letter equal to
                    // its first base plus 1 gives axis 6, and a letter equal to its second base
                    // plus 2 gives axis 3.
                    bool lowRange = letter <= EmbeddedDataReader.ReadInt32(9652);

                    switch (letter - EmbeddedDataReader.ReadInt32(lowRange ? 9656 : 9664))
                    {
                        case 0:
                            axis = 5;
                            break;
                        case 1:
                            axis = 6;
                            break;
                        case 2:
                            axis = 4;
                            break;
                    }

                    // The second switch runs only when the first one found no axis, so the first
                    // set of offsets wins if both could match.
                    if (axis == 0)
                        switch (letter - EmbeddedDataReader.ReadInt32(lowRange ? 9660 : 9668))
                        {
                            case 0:
                                axis = 1;
                                break;
                            case 1:
                                axis = 2;
                                break;
                            case 2:
                                axis = 3;
                                break;
                        }
                }
                else if (length == EmbeddedDataReader.ReadInt32(9644)
                         && InstanceHolder992.AreEqual(code, StringResources.ReadString(4858)))
                {
                    axis = 4;
                }

                // Each axis reads a different component of the axis vector and hands it, along
                // with the segment's Slate, to the same call. Axis 0 falls through and changes
                // nothing. This classification block is repeated in the third pass, so the two
                // copies must be changed together.
                switch (axis)
                {
                    case 1:
                        SingletonHolder0505.Invoke(Slate.Invoke(segment), InstanceHolder0886.Invoke(axisVector));
                        axis1Adjusted = EmbeddedDataReader.ReadInt32(9672) != 0;
                        break;
                    case 2:
                        SingletonHolder0505.Invoke(Slate.Invoke(segment), SingletonHolder43.Invoke(axisVector));
                        axis2Adjusted = EmbeddedDataReader.ReadInt32(9676) != 0;
                        break;
                    case 3:
                        SingletonHolder0505.Invoke(Slate.Invoke(segment), InstanceHolder0223.Invoke(axisVector));
                        axis3Adjusted = EmbeddedDataReader.ReadInt32(9680) != 0;
                        break;
                    case 4:
                        SingletonHolder0505.Invoke(Slate.Invoke(segment), StaticHolder0492.Invoke(axisVector));
                        axis4Adjusted = EmbeddedDataReader.ReadInt32(9684) != 0;
                        break;
                    case 5:
                        SingletonHolder0505.Invoke(Slate.Invoke(segment), SingletonHolder0315.Invoke(axisVector));
                        axis5Adjusted = EmbeddedDataReader.ReadInt32(9688) != 0;
                        break;
                    case 6:
                        SingletonHolder0505.Invoke(Slate.Invoke(segment), StaticHolder038.Invoke(axisVector));
                        axis6Adjusted = EmbeddedDataReader.ReadInt32(9692) != 0;
                        break;
                }
            }

            // This pass walks the movement's list by index instead of with an enumerator because
            // the call made on a match may change that list while the walk is going on.
            int position = EmbeddedDataReader.ReadInt32(9700);
            while (position < InstanceHolder064.Invoke(movement).Count())
            {
                AxisSegment segment = InstanceHolder1134.Invoke(InstanceHolder064.Invoke(movement), position);
                string code = InstanceHolder345.Invoke(AxisNameAccessor.Invoke(segment));

                // A segment counts as a match only if its axis flag is set and its name equals one
                // of that axis's resource strings. Axis 4 has three such names and every other
                // axis has two.
                if ((axis1Adjusted && (InstanceHolder992.AreEqual(code, StringResources.ReadString(6594)) ||
                                       InstanceHolder992.AreEqual(code, StringResources.ReadString(2879)))) ||
                    (axis2Adjusted && (InstanceHolder992.AreEqual(code, StringResources.ReadString(6597)) ||
                                       InstanceHolder992.AreEqual(code, StringResources.ReadString(2873)))) ||
                    (axis3Adjusted && (InstanceHolder992.AreEqual(code, StringResources.ReadString(6600)) ||
                                       InstanceHolder992.AreEqual(code, StringResources.ReadString(3165)))) ||
                    (axis4Adjusted && (InstanceHolder992.AreEqual(code, StringResources.ReadString(6603)) ||
                                       InstanceHolder992.AreEqual(code, StringResources.ReadString(2876)) ||
                                       InstanceHolder992.AreEqual(code, StringResources.ReadString(4858)))) ||
                    (axis5Adjusted && (InstanceHolder992.AreEqual(code, StringResources.ReadString(6606)) ||
                                       InstanceHolder992.AreEqual(code, StringResources.ReadString(4852)))) ||
                    (axis6Adjusted && (InstanceHolder992.AreEqual(code, StringResources.ReadString(6609)) ||
                                       InstanceHolder992.AreEqual(code, StringResources.ReadString(4855)))))
                {
                    // The index is not moved forward here. The next pass reads whatever now sits
                    // at the same position, so an item that shifts into that slot is not skipped.
                    bool removed = InstanceHolder58.Invoke(InstanceHolder064.Invoke(movement), segment);
                }
                else
                {
                    // The index moves forward only for segments that did not match.
                    position += EmbeddedDataReader.ReadInt32(9704);
                }
            }

            // This enumeration starts after the index pass, so it sees only the segments still in
            // the movement's list.
            IEnumerator<AxisSegment> enumerator = SingletonHolder1165.Invoke(InstanceHolder064.Invoke(movement));
            try
            {
                while (InstanceHolder0964.MoveNext(enumerator))
                {
                    AxisSegment segment = EnumeratorCurrentSegment.Invoke(enumerator);
                    // The context holds the current name so that its MatchesName method can serve
                    // as the predicate for FirstOrDefault, which returns the first same-named
                    // segment in the target list, or null.
                    NameMatchContext2 match = new NameMatchContext2();
                    match.Name = InstanceHolder345.Invoke(AxisNameAccessor.Invoke(segment));
                    // The cast throws InvalidCastException if the copy call returns an object that
                    // is not an AxisSegment.
                    AxisSegment copy = (AxisSegment)TokenHolder11.Invoke(segment);
                    AxisSegment existing = targetSegments.FirstOrDefault(match.MatchesName);

                    // When no segment in the target list has the same name, the copy goes through
                    // one call. Otherwise it goes through another call, together with the index of
                    // the first same-named segment.
                    if (existing == null)
                    {
                        TokenHolder37.Invoke(targetSegments, copy);
                    }
                    else
                    {
                        int index = Sentinel89.Invoke(targetSegments, existing);
                        Basin.Invoke(targetSegments, index, copy);
                    }

                    string code = match.Name;
                    // The name check comes after the copy has been placed, so segments without a
                    // name still reach the target list but get no axis adjustment.
                    if (code == null)
                        continue;

                    int axis = 0;
                    int length = SingletonHolder0212.Invoke(code);
                    if (length == EmbeddedDataReader.ReadInt32(9708))
                    {
                        char letter = InstanceHolder523.Invoke(code, EmbeddedDataReader.ReadInt32(9716));
                        bool lowRange = letter <= EmbeddedDataReader.ReadInt32(9720);

                        switch (letter - EmbeddedDataReader.ReadInt32(lowRange ? 9724 : 9732))
                        {
                            case 0:
                                axis = 5;
                                break;
                            case 1:
                                axis = 6;
                                break;
                            case 2:
                                axis = 4;
                                break;
                        }

                        if (axis == 0)
                            switch (letter - EmbeddedDataReader.ReadInt32(lowRange ? 9728 : 9736))
                            {
                                case 0:
                                    axis = 1;
                                    break;
                                case 1:
                                    axis = 2;
                                    break;
                                case 2:
                                    axis = 3;
                                    break;
                            }
                    }
                    else if (length == EmbeddedDataReader.ReadInt32(9712)
                             && InstanceHolder992.AreEqual(code, StringResources.ReadString(4858)))
                    {
                        axis = 4;
                    }

                    // Unlike the first pass, each matched copy gets its axis component through two
                    // calls, both on the copy's Slate. The segments still in the movement's list
                    // are not touched.
                    switch (axis)
                    {
                        case 1:
                            SingletonHolder0505.Invoke(Slate.Invoke(copy), InstanceHolder0886.Invoke(axisVector));
                            StaticHolder0302.Invoke(Slate.Invoke(copy), InstanceHolder0886.Invoke(axisVector));
                            break;
                        case 2:
                            SingletonHolder0505.Invoke(Slate.Invoke(copy), SingletonHolder43.Invoke(axisVector));
                            StaticHolder0302.Invoke(Slate.Invoke(copy), SingletonHolder43.Invoke(axisVector));
                            break;
                        case 3:
                            SingletonHolder0505.Invoke(Slate.Invoke(copy), InstanceHolder0223.Invoke(axisVector));
                            StaticHolder0302.Invoke(Slate.Invoke(copy), InstanceHolder0223.Invoke(axisVector));
                            break;
                        case 4:
                            SingletonHolder0505.Invoke(Slate.Invoke(copy), StaticHolder0492.Invoke(axisVector));
                            StaticHolder0302.Invoke(Slate.Invoke(copy), StaticHolder0492.Invoke(axisVector));
                            break;
                        case 5:
                            SingletonHolder0505.Invoke(Slate.Invoke(copy), SingletonHolder0315.Invoke(axisVector));
                            StaticHolder0302.Invoke(Slate.Invoke(copy), SingletonHolder0315.Invoke(axisVector));
                            break;
                        case 6:
                            SingletonHolder0505.Invoke(Slate.Invoke(copy), StaticHolder038.Invoke(axisVector));
                            StaticHolder0302.Invoke(Slate.Invoke(copy), StaticHolder038.Invoke(axisVector));
                            break;
                    }
                }
            }
            finally
            {
                // The enumerator is disposed in the finally block, so it is released even if a
                // call inside the loop throws.
                if (enumerator != null)
                {
                    InstanceHolder794.DisposeEnumerator(enumerator);
                }
            }
        }
    }
}
