using System;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// Names under which the macros (Macros/, Functions/Macros/, Functions/TurboMacros/) read members of
    /// the data model's types and enums that are declared under other names; each is joined to the
    /// declared member.
    /// </summary>
    internal static class MacroNames
    {
        extension(FunctionParameter _Parameter)
        {
            /// <summary>True when the parameter was given in the block (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool IsDefined
            {
                get { return _Parameter.HasValue; }
            }

            /// <summary>True when the parameter was given in the block (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool IsParameterSet
            {
                get { return _Parameter.HasValue; }
            }
        }

        extension(IAxisCoordinateValue _Value)
        {
            /// <summary>Programmed position (<see cref="IAxisCoordinateValue.ProgramCoordinate"/>).</summary>
            internal double GetValueOrDefault()
            {
                return _Value.ProgramCoordinate;
            }
        }

        extension(Axis _Axis)
        {
            internal string UsualAxisName
            {
                get { throw new NotSupportedException("The target of Axis.UsualAxisName is not determined."); }
            }

            /// <summary>True for an axis programmed in diameter (<see cref="Axis.IsDiameterAxis"/>).</summary>
            internal bool IsXYPlane
            {
                get { return _Axis.IsDiameterAxis; }
            }

            /// <summary>True for an axis programmed in diameter (<see cref="Axis.IsDiameterAxis"/>).</summary>
            internal bool IsAximetric
            {
                get { return _Axis.IsDiameterAxis; }
            }

            /// <summary>Home (reference) position of the axis in machine coordinates (<see cref="Axis.ReferenceMachine"/>).</summary>
            internal double HomePosition
            {
                get { return _Axis.ReferenceMachine; }
            }
        }

        extension(MultipleThreadingData _Data)
        {
            /// <summary><see cref="MultipleThreadingData.ToolAngle"/> under the name the threading cycle uses.</summary>
            internal int ThreadAngle
            {
                get { return _Data.ToolAngle; }
                set { _Data.ToolAngle = value; }
            }

            /// <summary><see cref="MultipleThreadingData.ChamferingValue"/> under the name the threading cycle uses.</summary>
            internal int ChamferAmount
            {
                get { return _Data.ChamferingValue; }
                set { _Data.ChamferingValue = value; }
            }

            /// <summary><see cref="MultipleThreadingData.FinishingPassNumber"/> under the name the threading cycle uses.</summary>
            internal int FinishingRepetitions
            {
                get { return _Data.FinishingPassNumber; }
                set { _Data.FinishingPassNumber = value; }
            }

            /// <summary><see cref="MultipleThreadingData.MinimumDepthCut"/> under the name the threading cycle uses.</summary>
            internal int MinDepth
            {
                get { return _Data.MinimumDepthCut; }
                set { _Data.MinimumDepthCut = value; }
            }
        }

        extension(EnumAxisDirection)
        {
            /// <summary>Radial axis of a lathe (<see cref="EnumAxisDirection.X"/>).</summary>
            public static EnumAxisDirection Radius { get { return EnumAxisDirection.X; } }

            /// <summary>Axis perpendicular to the spindle, the radial axis (<see cref="EnumAxisDirection.X"/>).</summary>
            public static EnumAxisDirection Perpendicular { get { return EnumAxisDirection.X; } }

            public static EnumAxisDirection AxisZ { get { return EnumAxisDirection.Z; } }

            public static EnumAxisDirection DirectionX { get { return EnumAxisDirection.X; } }

            public static EnumAxisDirection DirectionY { get { return EnumAxisDirection.Y; } }

            public static EnumAxisDirection DirectionZ { get { return EnumAxisDirection.Z; } }

            public static EnumAxisDirection DirectionC { get { return EnumAxisDirection.C; } }

            public static EnumAxisDirection XPos { get { return EnumAxisDirection.X; } }

            public static EnumAxisDirection ZPos { get { return EnumAxisDirection.Z; } }
        }

        extension(EnumUnit)
        {
            public static EnumUnit Inch { get { return EnumUnit.INCH; } }

            public static EnumUnit mm { get { return EnumUnit.MM; } }

            public static EnumUnit Millimetres { get { return EnumUnit.MM; } }

            /// <summary>Metric input (G71), <see cref="EnumUnit.MM"/>.</summary>
            public static EnumUnit G71 { get { return EnumUnit.MM; } }

            /// <summary>The metric unit, <see cref="EnumUnit.MM"/> (the other one being inches).</summary>
            public static EnumUnit Standard { get { return EnumUnit.MM; } }

            /// <summary>Millimetres, <see cref="EnumUnit.MM"/>.</summary>
            public static EnumUnit Millimeter { get { return EnumUnit.MM; } }
        }
    }
}
