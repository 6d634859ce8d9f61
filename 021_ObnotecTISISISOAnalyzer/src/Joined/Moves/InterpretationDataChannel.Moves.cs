using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Values of a channel that the locking, move and mode functions keep and InterpretationDataChannel.cs does not declare.
    /// </summary>
    public partial class InterpretationDataChannel
    {
        /// <summary>Axes of the channel that move synchronized with another (a lock).</summary>
        public List<Axis> SynchronizedAxes { get; } = new List<Axis>();

        /// <summary>Axes taken over by the channel through arbitrary code elements (rocker couplings).</summary>
        public List<Axis> ArbitraryCodeElementsAxis { get; } = new List<Axis>();

        /// <summary>Number of the active spindle of the channel (constant surface speed commands).</summary>
        public int ActiveSpindleNumber { get; set; }

        /// <summary>Whether the next move of the channel is an approach move.</summary>
        public bool GenerateApproachMove { get; set; }

        /// <summary>Radius of the part worked in C-axis mode.</summary>
        public double PartRadius { get; set; }

        /// <summary>Working diameter of the channel (spindle axis mode).</summary>
        public double WorkingDiameter { get; set; }

        /// <summary>Whether the channel stops at the end of each movement.</summary>
        public bool StopAtEndOfMovement { get; set; }

        /// <summary>Copy of the learning (program) register of the polar linear axis, kept while polar coordinates are on.</summary>
        public AxisRegister LearningAxisRegisterBackup { get; set; }

        /// <summary>Polar coordinate state of the channel.</summary>
        public Obnotec.TISIS.ISOAnalyzer.Functions.Mode.PolarCoordinateData PolarCoordinate { get; set; }

        /// <summary>Number of nested polar coordinate activations.</summary>
        public int PolarCoordinateLevel { get; set; }

        /// <summary>Register of the X axis saved when polar coordinates were switched on (its offsets and position).</summary>
        public AxisRegister PolarCoordinateCenter { get; set; }

        /// <summary>Axis of the polar coordinates.</summary>
        public Axis PolarCoordinateAxis { get; set; }

        /// <summary>Angle of the polar coordinates.</summary>
        public double PolarCoordinateAngle { get; set; }

        /// <summary>Linear increment of the cylindrical interpolation.</summary>
        public decimal? LinearIncrement { get; set; }

        /// <summary>Direction (as a number) of the spindle axis of the cylindrical interpolation, when active.</summary>
        public int? CylindricalInterpolationSpindle { get; set; }

        /// <summary>Datum shift of the B axis.</summary>
        public decimal? DatumShiftB { get; set; }

        /// <summary>Datum shift of the C axis.</summary>
        public decimal? DatumShiftC { get; set; }

        /// <summary>How strictly the action blocks of the channel are executed.</summary>
        public Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.EnumActionBlockExecutionMode ActualActionBlockExecutionMode { get; set; }

        /// <summary>Spindle registers of the channel.</summary>
        public Dictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle, SpindleRegister> Spindles { get; } = new Dictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle, SpindleRegister>();

        /// <summary>Position (index) of the last action of the channel.</summary>
        public int? LastActionPosition { get; set; }

        /// <summary>Position (index) of the last action of the channel (<see cref="LastActionPosition"/>).</summary>
        public int? GetLastActionPosition()
        {
            return this.LastActionPosition;
        }

        /// <summary>Whether the channel is a default (not configured) one.</summary>
        public bool IsDefault { get; set; }

        /// <summary>Whether the move being interpreted is a rapid move.</summary>
        public bool IsRapidMovement { get; set; }

        /// <summary>Whether the move being interpreted goes to the reference point.</summary>
        public bool IsReferenceMovement { get; set; }

        /// <summary>Whether the functions of the channel are disabled (during a reference move).</summary>
        public bool DisabledFunctions { get; set; }

        /// <summary>Acceleration factor (tuning) of the channel.</summary>
        public int AccelerationFactor { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class SpindleRegister
    {
        /// <summary>Module of the spindle in axis mode (working diameter per degree).</summary>
        public double Module { get; set; }

        /// <summary>Whether the spindle works in radius/diameter mode (cylindrical interpolation).</summary>
        public bool RadiusDiameterMode { get; set; }

        /// <summary>Sets <see cref="RadiusDiameterMode"/>.</summary>
        public void SetRadiusDiameterMode()
        {
            this.RadiusDiameterMode = true;
        }

        /// <summary>Spindles the setting of this spindle applies to as well.</summary>
        public List<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle> TargetSpindles { get; set; } = new List<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle>();
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class AxisRegister
    {
        /// <summary>Scale factor of the axis.</summary>
        public double Scale { get; set; } = 1.0;

        /// <summary>Direction of the axis register.</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection Direction { get; set; }

        /// <summary>Coordinate offset of the axis.</summary>
        public double CoordinateOffset { get; set; }

        /// <summary>Rotary axis state of the axis (polar coordinates, cylindric interpolation).</summary>
        public EnumRotaryAxisState State { get; set; }

        /// <summary>Commanded feed of the axis (spindle axis mode).</summary>
        public double CmdFeed { get; set; }

        /// <summary>Configured resolution of the axis.</summary>
        public decimal? ConfiguredResolution { get; set; }

        /// <summary>Whether the configured resolution is the linear (cylindrical) increment.</summary>
        public bool ConfiguredResolutionIsLinearIncrement { get; set; }

        /// <summary>Real resolution of the axis.</summary>
        public decimal? RealResolution { get; set; }

        /// <summary>Whether the real resolution is the linear (cylindrical) increment.</summary>
        public bool RealResolutionIsLinearIncrement { get; set; }

        /// <summary>Configured resolution of the axis as a rotary axis.</summary>
        public double? RotaryConfiguredResolution { get; set; }

        /// <summary>Real resolution of the axis as a rotary axis.</summary>
        public double? RotaryRealResolution { get; set; }

        /// <summary>Ratio of the configured resolution.</summary>
        public double? ConfiguredResolutionRatio { get; set; }

        /// <summary>Ratio of the real resolution.</summary>
        public double? RealResolutionRatio { get; set; }

        /// <summary>Smallest movement the real resolution allows.</summary>
        public decimal? MinimumRealResolutionMovement { get; set; }
    }
}
