/*
 * Selects three axis segments for a movement under a given ISO plane and returns them as a tuple
 * in x, y, z order. Each slot asks the movement's ControlSegments first and falls back to
 * HoldSegments only when no control segment matches. Each plane has its own pair of predicates for
 * each slot. Any slot can come back null when neither collection has a match.
 */
using System;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    public partial class TrajectoryComputer
    {
        /// <summary>
        /// Throws ArgumentOutOfRangeException for a plane value outside the handled cases, before
        /// the movement is read at all.
        /// </summary>
        private Tuple<AxisSegment, AxisSegment, AxisSegment> SelectPlaneSegments(Movement movement, EnumISOPlane plane)
        {
            // Every case branch assigns all three, and the only other path throws, so the
            // compiler's definite-assignment check passes without initializers.
            AxisSegment xSegment, ySegment, zSegment;

            switch (plane)
            {
                case EnumISOPlane.XY:
                    // FirstOrDefault takes the first match in enumeration order, so when several
                    // control segments satisfy the predicate only the earliest counts. The ??
                    // makes the HoldSegments search run only when that result is null.
                    xSegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind1) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind2);
                    ySegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind3) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind4);
                    zSegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind5) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind6);
                    break;

                // None falls through to the XC branch, so a movement with no plane gets exactly
                // the XC selection.
                case EnumISOPlane.None:
                case EnumISOPlane.XC:
                    xSegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind7) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind8);
                    ySegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind9) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind10);
                    zSegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind11) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind12);
                    break;

                case EnumISOPlane.ZX:
                    xSegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind13) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind14);
                    ySegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind15) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind16);
                    zSegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind17) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind18);
                    break;

                case EnumISOPlane.ZC:
                    xSegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind19) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind20);
                    ySegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind21) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind22);
                    zSegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind23) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind24);
                    break;

                case EnumISOPlane.YZ:
                    xSegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind25) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind26);
                    ySegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind27) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind28);
                    zSegment = movement.ControlSegments.FirstOrDefault(IsAxisSegmentKind29) ?? movement.HoldSegments.FirstOrDefault(IsAxisSegmentKind30);
                    break;

                case EnumISOPlane.CY:
                    // The same control-then-hold pattern applies here with differently named
                    // predicates. Changing one plane's predicates leaves every other plane
                    // untouched.
                    xSegment = movement.ControlSegments.FirstOrDefault(IsKindA) ?? movement.HoldSegments.FirstOrDefault(IsKindB);
                    ySegment = movement.ControlSegments.FirstOrDefault(IsKindC) ?? movement.HoldSegments.FirstOrDefault(IsKindD);
                    zSegment = movement.ControlSegments.FirstOrDefault(IsKindE) ?? movement.HoldSegments.FirstOrDefault(IsKindF);
                    break;

                case EnumISOPlane.CZ:
                    xSegment = movement.ControlSegments.FirstOrDefault(IsKindG) ?? movement.HoldSegments.FirstOrDefault(IsKindH);
                    ySegment = movement.ControlSegments.FirstOrDefault(IsKindI) ?? movement.HoldSegments.FirstOrDefault(IsKindJ);
                    zSegment = movement.ControlSegments.FirstOrDefault(IsKindK) ?? movement.HoldSegments.FirstOrDefault(IsKindL);
                    break;

                default:
                    // Passing plane as the actual value puts the rejected enum value into the
                    // exception for diagnosis.
                    throw new ArgumentOutOfRangeException(nameof(plane), plane, null);
            }

            // Null slots are passed through as they are, so callers must check each item before
            // use.
            return new Tuple<AxisSegment, AxisSegment, AxisSegment>(xSegment, ySegment, zSegment);
        }
    }
}
