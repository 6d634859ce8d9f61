using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    /// <summary>
    /// Names the trajectory computer uses for members of the data model's enums and of MeldeRix's
    /// <see cref="MeldeRix.Unit"/>; each is joined to the declared member.
    /// </summary>
    internal static class TrajectoryEnumNames
    {
        extension(EnumISOPlane)
        {
            /// <summary>Z-X plane (<see cref="EnumISOPlane.ZX"/>).</summary>
            public static EnumISOPlane XZPlane { get { return EnumISOPlane.ZX; } }

            /// <summary>Y-Z plane, where Y takes the radial role (<see cref="EnumISOPlane.YZ"/>).</summary>
            public static EnumISOPlane CurvaturePlane { get { return EnumISOPlane.YZ; } }

            /// <summary>Z-C plane (<see cref="EnumISOPlane.ZC"/>).</summary>
            public static EnumISOPlane ZC_Plane { get { return EnumISOPlane.ZC; } }
        }

        extension(EnumArcGenerationType)
        {
            public static EnumArcGenerationType BigArc { get { return EnumArcGenerationType.LongestArc; } }

            public static EnumArcGenerationType SmallArc { get { return EnumArcGenerationType.ShortestArc; } }

            public static EnumArcGenerationType Major { get { return EnumArcGenerationType.LongestArc; } }

            public static EnumArcGenerationType Minor { get { return EnumArcGenerationType.ShortestArc; } }

            public static EnumArcGenerationType Max { get { return EnumArcGenerationType.LongestArc; } }

            public static EnumArcGenerationType Min { get { return EnumArcGenerationType.ShortestArc; } }

            /// <summary>Arc given by its radius, the default generation (<see cref="EnumArcGenerationType.ShortestArc"/>).</summary>
            public static EnumArcGenerationType CircularRadius { get { return EnumArcGenerationType.ShortestArc; } }

            /// <summary>Arc given by its radius, the default generation (<see cref="EnumArcGenerationType.ShortestArc"/>).</summary>
            public static EnumArcGenerationType AG_RADIAL { get { return EnumArcGenerationType.ShortestArc; } }
        }

        extension(EnumCircularDirection)
        {
            public static EnumCircularDirection CW { get { return EnumCircularDirection.Clockwise; } }

            public static EnumCircularDirection ClockWise { get { return EnumCircularDirection.Clockwise; } }

            public static EnumCircularDirection CCW { get { return EnumCircularDirection.CounterClockwise; } }
        }

        extension(EnumInterpolatorPhase)
        {
            public static EnumInterpolatorPhase Deceleration { get { return EnumInterpolatorPhase.Down; } }
        }

        extension(EnumToolCompensation)
        {
            public static EnumToolCompensation NONE { get { return EnumToolCompensation.None; } }
        }

        extension(EnumAxisType)
        {
            /// <summary>A real (linear) machine axis (<see cref="EnumAxisType.Linear"/>).</summary>
            public static EnumAxisType Axis { get { return EnumAxisType.Linear; } }
        }

        extension(MeldeRix.Unit)
        {
            public static MeldeRix.Unit MM { get { return MeldeRix.Unit.Millimeter; } }

            public static MeldeRix.Unit mm { get { return MeldeRix.Unit.Millimeter; } }

            public static MeldeRix.Unit MILLIMETERS { get { return MeldeRix.Unit.Millimeter; } }

            /// <summary>Millimetres (per minute, for feeds): <see cref="MeldeRix.Unit.Millimeter"/>.</summary>
            public static MeldeRix.Unit MMPM { get { return MeldeRix.Unit.Millimeter; } }
        }
    }
}
