/*
 * Assigns a projection of a start and an end axis vector to each axis segment of a movement,
 * choosing the projection by the segment's axis name. The segment list is taken from the movement
 * and walked by index. Each segment's name is mapped to a rotation code from 0 to 5, either from
 * one character of a name of one length or from a whole-string match for a name of another length.
 * A shared switch then applies the projection for that code to both vectors and writes the results
 * into the segment. Segments whose name is null or matches no rule keep their values.
 */
using System;
using System.Collections;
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
        /// Both vectors are only read here and are passed through the same selector for each
        /// segment, so every segment with the same code gets identical values.
        /// </summary>
        public static void AnalyzeMovement(
            AxisVector startVector,
            AxisVector endVector,
            ref Movement movement)
        {
            // The list is read in place by index, so the segments changed below are the ones held
            // by this list.
            IList<AxisSegment> segments = StaticHolder122.Invoke(movement);
            int index = EmbeddedDataReader.ReadInt32(9572);
            // The count is evaluated again on every pass, so the loop bound follows the list's
            // current size.
            while (index < Enumerable.Count(segments))
            {
                // The name comes from the segment fetched at the current index. A null name skips
                // every step up to the index increment.
                string axisName = InstanceHolder345.Invoke(AxisNameAccessor.Invoke(InstanceHolder1134.Invoke(segments, index)));
                if (axisName != null)
                {
                    // -1 has no case in the switch, so any name that fails every test below leaves
                    // the segment untouched.
                    int rotation = -1;
                    int length = SingletonHolder0212.Invoke(axisName);
                    // Only two name lengths are recognised. A length that matches neither leaves
                    // the code at -1.
                    if (length == EmbeddedDataReader.ReadInt32(9576))
                    {
                        char letter = InstanceHolder523.Invoke(axisName, EmbeddedDataReader.ReadInt32(9584));
                        // The character is first placed in one of two ranges, and each range has
                        // its own pair of base values. This lets the same offset tests below apply
                        // to both ranges.
                        bool inLowRange = letter <= (uint)EmbeddedDataReader.ReadInt32(9588);
                        int firstOffset = letter - (inLowRange ? EmbeddedDataReader.ReadInt32(9592) : EmbeddedDataReader.ReadInt32(9600));
                        int secondOffset = letter - (inLowRange ? EmbeddedDataReader.ReadInt32(9596) : EmbeddedDataReader.ReadInt32(9604));
                        // The first offset is tested before the second, so a character that sits 0
                        // to 2 past the first base gets code 4, 5 or 3. For example, a first
                        // offset of 1 gives code 5, and the second offset is then never looked at.
                        if (firstOffset == 0)
                        {
                            rotation = 4;
                        }
                        else if (firstOffset == 1)
                        {
                            rotation = 5;
                        }
                        else if (firstOffset == 2)
                        {
                            rotation = 3;
                        }
                        else if (secondOffset == 0)
                        {
                            rotation = 0;
                        }
                        else if (secondOffset == 1)
                        {
                            rotation = 1;
                        }
                        else if (secondOffset == 2)
                        {
                            rotation = 2;
                        }
                    }
                    else if (length == EmbeddedDataReader.ReadInt32(9580))
                    {
                        // For a name of the other recognised length, only an exact match with the
                        // stored string gives a code. That code is 3, the same one the
                        // first-offset value 2 produces.
                        if (InstanceHolder992.AreEqual(axisName, StringResources.ReadString(4858)))
                        {
                            rotation = 3;
                        }
                    }

                    // Every case runs the same four writes and differs only in which selector is
                    // applied to the vectors. The first two writes use the start vector and the
                    // last two use the end vector.
                    switch (rotation)
                    {
                        case 0:
                            SingletonHolder0505.Invoke(Slate.Invoke(InstanceHolder1134.Invoke(segments, index)), InstanceHolder0886.Invoke(startVector));
                            StaticHolder0772.Invoke(InstanceHolder1134.Invoke(segments, index), InstanceHolder0886.Invoke(startVector));
                            SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(InstanceHolder1134.Invoke(segments, index)), InstanceHolder0886.Invoke(endVector));
                            SelfHolder1072.Invoke(InstanceHolder1134.Invoke(segments, index), InstanceHolder0886.Invoke(endVector));
                            break;
                        case 1:
                            SingletonHolder0505.Invoke(Slate.Invoke(InstanceHolder1134.Invoke(segments, index)), SingletonHolder43.Invoke(startVector));
                            StaticHolder0772.Invoke(InstanceHolder1134.Invoke(segments, index), SingletonHolder43.Invoke(startVector));
                            SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(InstanceHolder1134.Invoke(segments, index)), SingletonHolder43.Invoke(endVector));
                            SelfHolder1072.Invoke(InstanceHolder1134.Invoke(segments, index), SingletonHolder43.Invoke(endVector));
                            break;
                        case 2:
                            SingletonHolder0505.Invoke(Slate.Invoke(InstanceHolder1134.Invoke(segments, index)), InstanceHolder0223.Invoke(startVector));
                            StaticHolder0772.Invoke(InstanceHolder1134.Invoke(segments, index), InstanceHolder0223.Invoke(startVector));
                            SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(InstanceHolder1134.Invoke(segments, index)), InstanceHolder0223.Invoke(endVector));
                            SelfHolder1072.Invoke(InstanceHolder1134.Invoke(segments, index), InstanceHolder0223.Invoke(endVector));
                            break;
                        case 3:
                            SingletonHolder0505.Invoke(Slate.Invoke(InstanceHolder1134.Invoke(segments, index)), StaticHolder0492.Invoke(startVector));
                            StaticHolder0772.Invoke(InstanceHolder1134.Invoke(segments, index), StaticHolder0492.Invoke(startVector));
                            SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(InstanceHolder1134.Invoke(segments, index)), StaticHolder0492.Invoke(endVector));
                            SelfHolder1072.Invoke(InstanceHolder1134.Invoke(segments, index), StaticHolder0492.Invoke(endVector));
                            break;
                        case 4:
                            SingletonHolder0505.Invoke(Slate.Invoke(InstanceHolder1134.Invoke(segments, index)), SingletonHolder0315.Invoke(startVector));
                            StaticHolder0772.Invoke(InstanceHolder1134.Invoke(segments, index), SingletonHolder0315.Invoke(startVector));
                            SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(InstanceHolder1134.Invoke(segments, index)), SingletonHolder0315.Invoke(endVector));
                            SelfHolder1072.Invoke(InstanceHolder1134.Invoke(segments, index), SingletonHolder0315.Invoke(endVector));
                            break;
                        case 5:
                            SingletonHolder0505.Invoke(Slate.Invoke(InstanceHolder1134.Invoke(segments, index)), StaticHolder038.Invoke(startVector));
                            StaticHolder0772.Invoke(InstanceHolder1134.Invoke(segments, index), StaticHolder038.Invoke(startVector));
                            SingletonHolder0505.Invoke(InstanceHolder0643.Invoke(InstanceHolder1134.Invoke(segments, index)), StaticHolder038.Invoke(endVector));
                            SelfHolder1072.Invoke(InstanceHolder1134.Invoke(segments, index), StaticHolder038.Invoke(endVector));
                            break;
                    }
                }

                // The step is read from embedded data rather than fixed in the loop, and it sets
                // how many segments are skipped between visits.
                index += EmbeddedDataReader.ReadInt32(9608);
            }
        }
    }
}
