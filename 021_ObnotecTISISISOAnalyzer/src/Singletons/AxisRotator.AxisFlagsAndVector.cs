/*
 * Reads a movement's axis segments to report which of four lettered axes carry a nonzero command,
 * and builds a six-component AxisVector from the segments' final positions, with embedded defaults
 * and fallbacks from the origin segment. ExceedsPlaneThreshold ties the two vector sources
 * together: it builds one vector with ReadAxisVector and one with ComputeAxisVector from the same
 * movement. It then checks the U, V, X and Y differences against embedded tolerances, choosing
 * which pair matters from the movement's ISO plane. All three methods are static and keep no state
 * between calls.
 */
using System;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

namespace Singletons
{
    internal partial class AxisRotator
    {
        /// <summary>
        /// Each flag ends true only when the last segment whose name starts with its letter has a
        /// nonzero Command. With no such segment, the Count check leaves it false. For U segments
        /// with Commands 5 then 0, Count sets hasFirstAxis true, and the loop sets it true, then
        /// false. Segments with a null AxisName match nothing.
        /// </summary>
        public static void ReadAxisFlags(Movement movement,
            out bool hasFirstAxis,
            out bool hasSecondAxis,
            out bool hasAuxiliaryFirstAxis,
            out bool hasAuxiliarySecondAxis)
        {
            var axisSegments = movement.AxisSegments;
            hasFirstAxis = axisSegments.Count(t => t.AxisName?[0] == 'U') != 0;
            hasSecondAxis = axisSegments.Count(t => t.AxisName?[0] == 'V') != 0;
            hasAuxiliaryFirstAxis = axisSegments.Count(t => t.AxisName?[0] == 'X') != 0;
            hasAuxiliarySecondAxis = axisSegments.Count(t => t.AxisName?[0] == 'Y') != 0;

            // Later segments overwrite earlier ones, so the order of AxisSegments decides the
            // result when a letter repeats.
            foreach (var axisSegment in axisSegments)
            {
                switch (axisSegment.AxisName?[0])
                {
                    case 'U':
                        hasFirstAxis = axisSegment.Command != 0.0;
                        break;
                    case 'V':
                        hasSecondAxis = axisSegment.Command != 0.0;
                        break;
                    case 'X':
                        hasAuxiliaryFirstAxis = axisSegment.Command != 0.0;
                        break;
                    case 'Y':
                        hasAuxiliarySecondAxis = axisSegment.Command != 0.0;
                        break;
                }
            }
        }

        /// <summary>
        /// Every component and its has-flag start from embedded data. Each matching axis segment
        /// can then replace a component with its FinalPosition.Value and reset that flag from
        /// embedded data. Components whose flag is still false afterwards may be filled from the
        /// movement's origin segment.
        /// </summary>
        public static AxisVector ComputeAxisVector(Movement movement)
        {
            var axisSegments = movement.AxisSegments;
            // These defaults stand for any component that no segment supplies; fourth through
            // sixth are read in a different order from their constructor positions.
            double first = EmbeddedDataReader.GetDouble(9048);
            double second = EmbeddedDataReader.GetDouble(9056);
            double third = EmbeddedDataReader.GetDouble(9064);
            double fifth = EmbeddedDataReader.GetDouble(9072);
            double sixth = EmbeddedDataReader.GetDouble(9080);
            double fourth = EmbeddedDataReader.GetDouble(9088);
            bool hasFirst = EmbeddedDataReader.GetInt(9096) != 0;
            bool hasSecond = EmbeddedDataReader.GetInt(9100) != 0;
            bool hasThird = EmbeddedDataReader.GetInt(9104) != 0;
            bool hasFourth = EmbeddedDataReader.GetInt(9108) != 0;
            bool hasFifth = EmbeddedDataReader.GetInt(9112) != 0;
            bool hasSixth = EmbeddedDataReader.GetInt(9116) != 0;
            foreach (var axisSegment in axisSegments)
            {
                // The length and character checks below work on this string form of AxisName;
                // segments with a null name are skipped.
                var axisName = axisSegment.AxisName?.ToString();
                if (axisName == null)
                    continue;
                // A name of this embedded length is decoded by one character at an embedded index.
                // The character becomes two offsets, measured from one of two pairs of embedded
                // bases chosen by comparing it with an embedded bound.
                if (axisName.Length == EmbeddedDataReader.GetInt(9120))
                {
                    var axisLetter = axisName[EmbeddedDataReader.GetInt(9128)];
                    int secondGroupOffset, firstGroupOffset;
                    if (axisLetter <= EmbeddedDataReader.GetInt(9132))
                    {
                        secondGroupOffset = axisLetter - EmbeddedDataReader.GetInt(9136);
                        firstGroupOffset = axisLetter - EmbeddedDataReader.GetInt(9140);
                    }
                    else
                    {
                        secondGroupOffset = axisLetter - EmbeddedDataReader.GetInt(9144);
                        firstGroupOffset = axisLetter - EmbeddedDataReader.GetInt(9148);
                    }
                    // The second group is tried first. Offsets 0, 1 and 2 fill fifth, sixth and
                    // fourth, then continue to the next segment, so a character matching this
                    // group never reaches the first-group switch.
                    switch (secondGroupOffset)
                    {
                        case 0:
                            fifth = axisSegment.FinalPosition.Value;
                            hasFifth = EmbeddedDataReader.GetInt(9168) != 0;
                            continue;
                        case 1:
                            sixth = axisSegment.FinalPosition.Value;
                            hasSixth = EmbeddedDataReader.GetInt(9172) != 0;
                            continue;
                        case 2:
                            fourth = axisSegment.FinalPosition.Value;
                            hasFourth = EmbeddedDataReader.GetInt(9164) != 0;
                            continue;
                    }
                    // Offsets 0, 1 and 2 fill first, second and third; any other offset leaves the
                    // segment unused.
                    switch (firstGroupOffset)
                    {
                        case 0:
                            first = axisSegment.FinalPosition.Value;
                            hasFirst = EmbeddedDataReader.GetInt(9152) != 0;
                            break;
                        case 1:
                            second = axisSegment.FinalPosition.Value;
                            hasSecond = EmbeddedDataReader.GetInt(9156) != 0;
                            break;
                        case 2:
                            third = axisSegment.FinalPosition.Value;
                            hasThird = EmbeddedDataReader.GetInt(9160) != 0;
                            break;
                    }
                }
                else if (axisName.Length == EmbeddedDataReader.GetInt(9124) && axisName == StringResources.GetMessage(4858))
                {
                    fourth = axisSegment.FinalPosition.Value;
                    hasFourth = EmbeddedDataReader.GetInt(9164) != 0;
                }
            }
            // The origin pass runs only when at least one flag is false, and fills only components
            // whose flag is false. It never updates the flags, so among origin segments the last
            // match for a slot wins.
            if (!hasFirst || !hasSecond || !hasThird || !hasFourth || !hasFifth || !hasSixth)
            {
                var origin = movement.OriginSegment();
                foreach (var axisSegment in origin)
                {
                    var axisName = axisSegment.AxisName?.ToString();
                    if (axisName == null)
                        continue;
                    // Same decoding as the first pass, but every length, index, bound and base
                    // comes from its own embedded value.
                    if (axisName.Length == EmbeddedDataReader.GetInt(9176))
                    {
                        var axisLetter = axisName[EmbeddedDataReader.GetInt(9184)];
                        int secondGroupOffset, firstGroupOffset;
                        if (axisLetter <= EmbeddedDataReader.GetInt(9188))
                        {
                            secondGroupOffset = axisLetter - EmbeddedDataReader.GetInt(9192);
                            firstGroupOffset = axisLetter - EmbeddedDataReader.GetInt(9196);
                        }
                        else
                        {
                            secondGroupOffset = axisLetter - EmbeddedDataReader.GetInt(9200);
                            firstGroupOffset = axisLetter - EmbeddedDataReader.GetInt(9204);
                        }
                        switch (secondGroupOffset)
                        {
                            case 0:
                                if (!hasFifth)
                                    fifth = axisSegment.FinalPosition.Value;
                                continue;
                            case 1:
                                if (!hasSixth)
                                    sixth = axisSegment.FinalPosition.Value;
                                continue;
                            case 2:
                                if (!hasFourth)
                                    fourth = axisSegment.FinalPosition.Value;
                                continue;
                        }
                        switch (firstGroupOffset)
                        {
                            case 0:
                                if (!hasFirst)
                                    first = axisSegment.FinalPosition.Value;
                                break;
                            case 1:
                                if (!hasSecond)
                                    second = axisSegment.FinalPosition.Value;
                                break;
                            case 2:
                                if (!hasThird)
                                    third = axisSegment.FinalPosition.Value;
                                break;
                        }
                    }
                    else if (axisName.Length == EmbeddedDataReader.GetInt(9180) && axisName == StringResources.GetMessage(4858))
                    {
                        if (!hasFourth)
                            fourth = axisSegment.FinalPosition.Value;
                    }
                }

            }
            // Arguments are passed in first-through-sixth order, which is the order AxisVector
            // receives them in.
            return new AxisVector(first, second, third, fourth, fifth, sixth);
        }

        public static bool ExceedsPlaneThreshold(Movement movement)
        {
            var ISO_PLANE = movement.ISOPlane();
            var movementVector = ReadAxisVector(movement);
            var inverseVector = ComputeAxisVector(movement);
            // Each d flag is true when the two vectors differ by more than that component's own
            // embedded tolerance. For a tolerance t, U values 10.0 and 10.3 make d1 true whenever
            // t is below 0.3.
            var d1 = Math.Abs(movementVector.U - inverseVector.U) > EmbeddedDataReader.GetDouble(9208);
            var d2 = Math.Abs(movementVector.V - inverseVector.V) > EmbeddedDataReader.GetDouble(9216);
            var d3 = Math.Abs(movementVector.X - inverseVector.X) > EmbeddedDataReader.GetDouble(9224);
            var d4 = Math.Abs(movementVector.Y - inverseVector.Y) > EmbeddedDataReader.GetDouble(9232);
            // The plane's integer value picks which two differences matter; only the first branch
            // that matches the plane is consulted.
            var plane = (int)ISO_PLANE;
            if (plane <= EmbeddedDataReader.GetInt(9240))
            {
                // Offset 2 checks nothing and goes straight to the final default. Offsets outside
                // 0 to 3 reach the default case, which compares the plane with one more embedded
                // value and uses X and V.
                switch (plane - EmbeddedDataReader.GetInt(9244))
                {
                    case 0:
                        if (d3 || d4)
                            return EmbeddedDataReader.GetInt(9264) != 0;
                        break;
                    case 1:
                        if (d2 || d4)
                            return EmbeddedDataReader.GetInt(9268) != 0;
                        break;
                    case 2:
                        break;
                    case 3:
                        if (d1 || d4)
                            return EmbeddedDataReader.GetInt(9272) != 0;
                        break;
                    default:
                        if (plane == EmbeddedDataReader.GetInt(9248) && (d3 || d2))
                            return EmbeddedDataReader.GetInt(9276) != 0;
                        break;
                }
            }
            else if (plane == EmbeddedDataReader.GetInt(9252))
            {
                // This plane uses the X and U differences.
                if (d3 || d1)
                    return EmbeddedDataReader.GetInt(9280) != 0;
            }
            else if (plane == EmbeddedDataReader.GetInt(9256) || plane == EmbeddedDataReader.GetInt(9260))
            {
                // Two plane values share this branch and both use the U and Y differences.
                if (d1 || d4)
                    return EmbeddedDataReader.GetInt(9284) != 0;
            }
            // Reached when the chosen pair stays within tolerance, when the plane matches no
            // branch, or for offset 2.
            return EmbeddedDataReader.GetInt(9288) != 0;
        }
    }
}
