/*
 * Reads a movement's six axis target values, measures two-component lengths of such vectors,
 * chooses the sign of an arc's normal vector, and sorts movements into numeric classes.
 * ReadAxisVector fills its six values from the movement's axis segments, then from a fallback
 * segment list for any slot still flagged as not found, with GetAxisSlot turning each axis name
 * into a slot index. ClassifyMovement compares that vector with the one from ComputeAxisVector
 * axis by axis, then either defers to GetPlaneIndex or picks a class from which pair of axes
 * moved. Defaults, thresholds, weights and most result codes come from EmbeddedDataReader or
 * StringResources at fixed offsets, so behaviour follows that data as much as this code.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

namespace Singletons {
    internal partial class AxisRotator {

        /// <summary>
        /// Returns the square root of the sum of squares of two components chosen by orientation,
        /// so it is a length in one plane rather than a squared value. Orientations 5 and 6 share
        /// the Z and fourth-axis pair, and any value outside 0 to 6 uses X, Y and Z together.
        /// Example: orientation 0 with X=3 and Y=4 gives 5.
        /// </summary>
        public double SquaredMagnitude(AxisVector vector) {
            switch (orientation) {
                case 0  : return InstanceHolder0083.Sqrt(InstanceHolder0886.GetX(vector) * InstanceHolder0886.GetX(vector) + SingletonHolder43.GetY(vector) * SingletonHolder43.GetY(vector));
                case 1  : return InstanceHolder0083.Sqrt(InstanceHolder0886.GetX(vector) * InstanceHolder0886.GetX(vector) + InstanceHolder0223.GetZ(vector) * InstanceHolder0223.GetZ(vector));
                case 2  : return InstanceHolder0083.Sqrt(SingletonHolder43.GetY(vector) * SingletonHolder43.GetY(vector) + InstanceHolder0223.GetZ(vector) * InstanceHolder0223.GetZ(vector));
                case 3  : return InstanceHolder0083.Sqrt(InstanceHolder0886.GetX(vector) * InstanceHolder0886.GetX(vector) + StaticHolder0492.GetFourthAxis(vector) * StaticHolder0492.GetFourthAxis(vector));
                case 4  : return InstanceHolder0083.Sqrt(SingletonHolder43.GetY(vector) * SingletonHolder43.GetY(vector) + StaticHolder0492.GetFourthAxis(vector) * StaticHolder0492.GetFourthAxis(vector));
                case 5  :
                case 6  : return InstanceHolder0083.Sqrt(InstanceHolder0223.GetZ(vector) * InstanceHolder0223.GetZ(vector) + StaticHolder0492.GetFourthAxis(vector) * StaticHolder0492.GetFourthAxis(vector));
                default : return InstanceHolder0083.Sqrt(InstanceHolder0886.GetX(vector) * InstanceHolder0886.GetX(vector) + SingletonHolder43.GetY(vector) * SingletonHolder43.GetY(vector) + InstanceHolder0223.GetZ(vector) * InstanceHolder0223.GetZ(vector));
            }
        }

        public static Vector GetCircularArcVector(CircularMovement movement) {
            // The normal's three components come from embedded data, so its direction is fixed and
            // only its sign varies per movement.
            var normal = InstanceHolder0052.CreateVector(EmbeddedDataReader.ReadDouble(8620), EmbeddedDataReader.ReadDouble(8628), EmbeddedDataReader.ReadDouble(8636));
            bool directionMatches = (int)InstanceHolder0753.GetDirection(movement) == EmbeddedDataReader.ReadInt32(8644);
            bool modeMatches      = (int)DefaultHolder43.GetMode(movement) == EmbeddedDataReader.ReadInt32(8648);
            // When the direction matches, the normal is returned whether or not the mode matches,
            // through this branch or the third one.
            if (directionMatches & modeMatches) {
                return normal;
            } else
            if (((directionMatches ? 1 : 0) == EmbeddedDataReader.ReadInt32(8652)) & modeMatches) {
                return normal;
            } else
            if (directionMatches && !modeMatches) {
                return normal;
            } else {
                // Only a non-matching direction combined with a failed second test gets the
                // reversed normal.
                return PlanarLength.Negate(normal);
            }
        }

        public static AxisVector ReadAxisVector(Movement movement) {
            IList<AxisSegment> segments = StaticHolder122.GetAxisSegments(movement);
            // Each slot starts with a default value and found flag from embedded data. axis3 is
            // read after axis4 and axis5 but is still passed fourth to Create.
            double axis0 = EmbeddedDataReader.ReadDouble(8656);
            double axis1 = EmbeddedDataReader.ReadDouble(8664);
            double axis2 = EmbeddedDataReader.ReadDouble(8672);
            double axis4 = EmbeddedDataReader.ReadDouble(8680);
            double axis5 = EmbeddedDataReader.ReadDouble(8688);
            double axis3 = EmbeddedDataReader.ReadDouble(8696);
            bool   axis0Found = (byte)EmbeddedDataReader.ReadInt32(8704) != 0;
            bool   axis1Found = (byte)EmbeddedDataReader.ReadInt32(8708) != 0;
            bool   axis2Found = (byte)EmbeddedDataReader.ReadInt32(8712) != 0;
            bool   axis3Found = (byte)EmbeddedDataReader.ReadInt32(8716) != 0;
            bool   axis4Found = (byte)EmbeddedDataReader.ReadInt32(8720) != 0;
            bool   axis5Found = (byte)EmbeddedDataReader.ReadInt32(8724) != 0;

            // First pass: each segment whose axis name maps to a slot overwrites that slot with
            // its target's value, so for repeated names the last segment wins. The slot's found
            // flag is then set from stored data, not to true outright.
            IEnumerator<AxisSegment> enumerator = SingletonHolder1165.GetEnumerator(segments);
            try {
                while (InstanceHolder0964.MoveNext(enumerator)) {
                    AxisSegment segment = EnumeratorCurrentSegment.GetCurrent(enumerator);
                    string name = InstanceHolder345.GetName(AxisNameAccessor.GetAxis(segment));
                    // Segments without an axis name are skipped, and names that GetAxisSlot maps
                    // to -1 match no case and are ignored as well.
                    if (name == null) continue;
                    switch (GetAxisSlot(name, 8728)) {
                        case 0:
                            axis0 = SingletonHolder079.GetValue(InstanceHolder0643.GetTarget(segment));
                            axis0Found = (byte)EmbeddedDataReader.ReadInt32(8760) != 0;
                            break;
                        case 1:
                            axis1 = SingletonHolder079.GetValue(InstanceHolder0643.GetTarget(segment));
                            axis1Found = (byte)EmbeddedDataReader.ReadInt32(8764) != 0;
                            break;
                        case 2:
                            axis2 = SingletonHolder079.GetValue(InstanceHolder0643.GetTarget(segment));
                            axis2Found = (byte)EmbeddedDataReader.ReadInt32(8768) != 0;
                            break;
                        case 3:
                            axis3 = SingletonHolder079.GetValue(InstanceHolder0643.GetTarget(segment));
                            axis3Found = (byte)EmbeddedDataReader.ReadInt32(8772) != 0;
                            break;
                        case 4:
                            axis4 = SingletonHolder079.GetValue(InstanceHolder0643.GetTarget(segment));
                            axis4Found = (byte)EmbeddedDataReader.ReadInt32(8776) != 0;
                            break;
                        case 5:
                            axis5 = SingletonHolder079.GetValue(InstanceHolder0643.GetTarget(segment));
                            axis5Found = (byte)EmbeddedDataReader.ReadInt32(8780) != 0;
                            break;
                    }
                }
            } finally {
                // Disposal runs even when enumeration throws, and again for the fallback pass
                // below.
                if (enumerator != null) {
                    InstanceHolder794.DisposeEnumerator(enumerator);
                }
            }

            // The fallback pass runs only when at least one flag is still false, and writes only
            // slots whose flag is false. Flags are not updated here, so several fallback segments
            // for one slot leave the last one's value.
            if (!axis0Found || !axis1Found || !axis2Found || !axis3Found || !axis4Found || !axis5Found) {
                enumerator = SingletonHolder1165.GetEnumerator(InstanceHolder064.GetFallbackSegments(movement));
                try {
                    while (InstanceHolder0964.MoveNext(enumerator)) {
                        AxisSegment segment = EnumeratorCurrentSegment.GetCurrent(enumerator);
                        string name = InstanceHolder345.GetName(AxisNameAccessor.GetAxis(segment));
                        if (name == null) continue;
                        // A different table offset is used here, so the name-to-slot rules can
                        // differ from those of the first pass.
                        switch (GetAxisSlot(name, 8784)) {
                            case 0:
                                if (!axis0Found) axis0 = InstanceHolder98.GetValue(segment);
                                break;
                            case 1:
                                if (!axis1Found) axis1 = InstanceHolder98.GetValue(segment);
                                break;
                            case 2:
                                if (!axis2Found) axis2 = InstanceHolder98.GetValue(segment);
                                break;
                            case 3:
                                if (!axis3Found) axis3 = InstanceHolder98.GetValue(segment);
                                break;
                            case 4:
                                if (!axis4Found) axis4 = InstanceHolder98.GetValue(segment);
                                break;
                            case 5:
                                if (!axis5Found) axis5 = InstanceHolder98.GetValue(segment);
                                break;
                        }
                    }
                } finally {
                    if (enumerator != null) {
                        InstanceHolder794.DisposeEnumerator(enumerator);
                    }
                }
            }

            // Arguments go in slot order 0 to 5, matching the numbers GetAxisSlot returns.
            return AxisVectorFactory.Create(axis0, axis1, axis2, axis3, axis4, axis5);
        }

        /// <summary>
        /// Maps an axis name to a slot 0 to 5, or -1, using a block of ints starting at offset: an
        /// expected name length, an alternative length, a character position, a range bound and two
        /// pairs of base letters.
        /// </summary>
        private static int GetAxisSlot(string name, int offset) {
            int length = SingletonHolder0212.GetLength(name);
            if (length != EmbeddedDataReader.ReadInt32(offset)) {
                // A name of the alternative length is accepted only if it equals the string
                // resource, and it then always lands in slot 3. Any other length mismatch gives
                // -1.
                if (length == EmbeddedDataReader.ReadInt32(offset + 4) &&
                    InstanceHolder992.AreEqual(name, StringResources.ReadString(4858))) {
                    return 3;
                }
                return -1;
            }

            char letter      = InstanceHolder523.CharAt(name, EmbeddedDataReader.ReadInt32(offset + 8));
            // Where the letter sits relative to the bound picks which pair of bases applies
            // (offset+16 and +20, or offset+24 and +28), so two letter ranges map to the same
            // slots.
            bool lowRange    = letter <= (uint)EmbeddedDataReader.ReadInt32(offset + 12);
            int  rotaryIndex = letter - EmbeddedDataReader.ReadInt32(lowRange ? offset + 16 : offset + 24);
            // Letters 0, 1 and 2 past the first base go to slots 4, 5 and 3. For example, base+2
            // yields 3.
            switch (rotaryIndex) {
                case 0: return 4;
                case 1: return 5;
                case 2: return 3;
            }

            int linearIndex = letter - EmbeddedDataReader.ReadInt32(lowRange ? offset + 20 : offset + 28);
            // Otherwise letters 0 to 2 past the second base map to slots 0 to 2 in order, and
            // anything else yields -1.
            switch (linearIndex) {
                case 0: return 0;
                case 1: return 1;
                case 2: return 2;
            }

            return -1;
        }

      /// <summary>
      /// Turns the movement's plane value into a result code. Values that match none of the cases
      /// keep the default read first.
      /// </summary>
      static public int GetPlaneIndex(Movement movement) {
            int result = EmbeddedDataReader.ReadInt32(8816);
            int plane  = (int)InstanceHolder0266.GetPlane(movement);

            if (plane <= EmbeddedDataReader.ReadInt32(8820)) {
                // Plane values up to the bound are handled by their distance from a base.
                // Distances 0, 1 and 3 set codes, distance 2 keeps the default, and any other
                // distance is checked against one more stored value.
                switch (plane - EmbeddedDataReader.ReadInt32(8824)) {
                    case 0:
                        result = EmbeddedDataReader.ReadInt32(8844);
                        break;
                    case 1:
                        result = EmbeddedDataReader.ReadInt32(8848);
                        break;
                    case 2:
                        break;
                    case 3:
                        result = EmbeddedDataReader.ReadInt32(8852);
                        break;
                    default:
                        if (plane == EmbeddedDataReader.ReadInt32(8828)) {
                            result = EmbeddedDataReader.ReadInt32(8856);
                        }
                        break;
                }
            } else if (plane == EmbeddedDataReader.ReadInt32(8832)) {
                result = EmbeddedDataReader.ReadInt32(8860);
            } else if (plane == EmbeddedDataReader.ReadInt32(8836)) {
                result = EmbeddedDataReader.ReadInt32(8864);
            } else if (plane == EmbeddedDataReader.ReadInt32(8840)) {
                result = EmbeddedDataReader.ReadInt32(8868);
            }

            return result;
        }

        /// <summary>
        /// Checks which axes differ between the vector from ReadAxisVector and the one from
        /// ComputeAxisVector, then turns that pattern into a class code.
        /// </summary>
        public static int ClassifyMovement(Movement movement) {
            int        result = EmbeddedDataReader.ReadInt32(8872);
            AxisVector start  = ReadAxisVector(movement);
            AxisVector end    = ComputeAxisVector(movement);

            // An axis counts as moved only when the absolute difference is strictly greater than
            // its own threshold, so a difference equal to the threshold is not movement. Five
            // components are compared.
            var xAxisM      = PenRack.Abs(InstanceHolder0886.GetX(start) - InstanceHolder0886.GetX(end)) > EmbeddedDataReader.ReadDouble(8876);
            var yAxisM      = PenRack.Abs(SingletonHolder43.GetY(start) - SingletonHolder43.GetY(end)) > EmbeddedDataReader.ReadDouble(8884);
            var zAxisM      = PenRack.Abs(InstanceHolder0223.GetZ(start) - InstanceHolder0223.GetZ(end)) > EmbeddedDataReader.ReadDouble(8892);
            var fourthAxisM = PenRack.Abs(StaticHolder0492.GetFourthAxis(start) - StaticHolder0492.GetFourthAxis(end)) > EmbeddedDataReader.ReadDouble(8900);
            var fifthAxisM  = PenRack.Abs(StaticHolder038.GetFifthAxis(start) - StaticHolder038.GetFifthAxis(end)) > EmbeddedDataReader.ReadDouble(8908);

            // mAxis starts from a stored base and adds a stored weight for each moved axis.
            // Whether it acts as a count or as a pattern depends on those weights.
            int mAxis = EmbeddedDataReader.ReadInt32(8916);
            if (xAxisM) mAxis += EmbeddedDataReader.ReadInt32(8920);
            if (yAxisM) mAxis += EmbeddedDataReader.ReadInt32(8924);
            if (zAxisM) mAxis += EmbeddedDataReader.ReadInt32(8928);
            if (fourthAxisM) mAxis += EmbeddedDataReader.ReadInt32(8932);
            if (fifthAxisM) mAxis += EmbeddedDataReader.ReadInt32(8936);

            // Below the lower bound the plane decides, and above the upper bound one fixed code is
            // returned. Otherwise the pair tests run in this order and the first match wins, so X,
            // Y and Z all moving returns the X-Y code.
            if (mAxis < EmbeddedDataReader.ReadInt32(8940)) {
                return GetPlaneIndex(movement);
            } else if (mAxis > EmbeddedDataReader.ReadInt32(8944)) {
                return EmbeddedDataReader.ReadInt32(8948);
            } else if (xAxisM & yAxisM) {
                return EmbeddedDataReader.ReadInt32(8952);
            } else if (xAxisM & zAxisM) {
                return EmbeddedDataReader.ReadInt32(8956);
            } else if (yAxisM & zAxisM) {
                return EmbeddedDataReader.ReadInt32(8960);
            } else if (xAxisM & fourthAxisM) {
                return EmbeddedDataReader.ReadInt32(8964);
            } else if (yAxisM & fourthAxisM) {
                return EmbeddedDataReader.ReadInt32(8968);
            } else if (zAxisM & fourthAxisM) {
                // The Z and fourth-axis pair is the one case that also depends on the plane.
                if ((int)InstanceHolder0266.GetPlane(movement) == EmbeddedDataReader.ReadInt32(8972))
                    return EmbeddedDataReader.ReadInt32(8976);
                else
                    return EmbeddedDataReader.ReadInt32(8980);
            }

            // Reached when mAxis is in range but no listed pair moved together, for example X
            // moving with the fifth axis alone.
            return result;
        }
    }
}
