using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments
{
    /// <summary>
    /// One axis's motion within a movement. Start and end are held in two coordinate systems, and a
    /// second start/end pair is held for the smooth trajectory.
    /// </summary>
    public partial class AxisSegment : ISegment, ICloneable
    {
        /// <summary>
        /// Distance of the position from programmed center to rotating center
        /// </summary>
        private double differencePositionRTCPMode;

        /// <summary>
        /// Copied to clones along with the other scalar settings.
        /// </summary>
        private bool invertedPrograming;

        private AxisCoordinateValue startCoordinateValue;

        private AxisCoordinateValue startCoordinateValueUsualSystem;

        private AxisCoordinateValue endCoordinateValue;

        private AxisCoordinateValue endCoordinateValueUsualSystem;

        /// <summary>
        /// The only state that is left out of Clone.
        /// </summary>
        private FunctionParameter<double> _functionparameter;

        /// <summary>
        /// Movement's parent
        /// </summary>
        private Movement movement;

        /// <summary>
        /// Reference to machine's axis
        /// </summary>
        private Axis axis;

        /// <summary>
        /// Indicates the shifting that is needed to display the movements belonging to the usable coordinates
        /// </summary>
        private double shiftingValue;

        /// <summary>
        /// Initializes a new instance of the AxisSegment class.
        /// </summary>
        public AxisSegment()
        {
            // Every coordinate value gets a fresh instance so that Clone and callers can read them
            // without null checks on a new segment.
            this.StartCoordinateValue = new AxisCoordinateValue();
            this.StartCoordinateValueUsualSystem = new AxisCoordinateValue();
            this.EndCoordinateValue = new AxisCoordinateValue();
            this.EndCoordinateValueUsualSystem = new AxisCoordinateValue();
            this.InvertedPrograming = false;
            this.StartValue = 0;
            this.InDegree = false;
            this.EndValue = 0;
            this.WorkingRadius = 0;
            // The memo pair starts empty, not as a copy of the start and end values.
            this.MemoStartCoordinateValue = new AxisCoordinateValue();
            this.MemoEndCoordinateValue = new AxisCoordinateValue();
        }

        /// <summary>
        /// Distance of the position from programmed center to rotating center
        /// </summary>
        /// <value>The difference position RTCP mode.</value>
        public double DifferencePositionRTCPMode { get => differencePositionRTCPMode; set => differencePositionRTCPMode = value; }

        public bool InvertedPrograming { get => invertedPrograming; set => invertedPrograming = value; }

        public AxisCoordinateValue StartCoordinateValue { get => startCoordinateValue; set => startCoordinateValue = value; }

        public AxisCoordinateValue StartCoordinateValueUsualSystem { get => startCoordinateValueUsualSystem; set => startCoordinateValueUsualSystem = value; }

        public AxisCoordinateValue EndCoordinateValue { get => endCoordinateValue; set => endCoordinateValue = value; }

        public AxisCoordinateValue EndCoordinateValueUsualSystem { get => endCoordinateValueUsualSystem; set => endCoordinateValueUsualSystem = value; }

        public FunctionParameter<double> FunctionParameter { get => _functionparameter; set => _functionparameter = value; }

        /// <summary>
        /// Gets or sets the movement.
        /// </summary>
        /// <value>Movement.</value>
        public Movement Movement
        {
            get => movement;

            set => movement = value;
        }

        /// <summary>
        /// Gets or sets the axis.
        /// </summary>
        /// <value>The axis.</value>
        public Axis Axis
        {
            get => axis;

            set => axis = value;
        }

        /// <summary>
        /// Gets or sets the shifting value.
        /// </summary>
        /// <value>The shifting value.</value>
        public double ShiftingValue { get => shiftingValue; set => shiftingValue = value; }

        /// <summary>
        /// Gets or sets the start value.
        /// </summary>
        /// <value>The start value.</value>
        public double StartValue { get; set; }

        /// <summary>
        /// Gets or sets the end value.
        /// </summary>
        /// <value>The end value.</value>
        public double EndValue { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [in degree].
        /// </summary>
        /// <value><c>true</c> if [in degree]; otherwise, <c>false</c>.</value>
        public bool InDegree { get; set; }

        /// <summary>
        /// Gets or sets the radial working distance.
        /// </summary>
        /// <value>The radial working distance.</value>
        public double WorkingRadius { get; set; }

        /// <summary>
        /// Gets or sets the memo start coordinate value, it is used in the smooth trajectory.
        /// </summary>
        /// <value>The memo start coordinate value.</value>
        public AxisCoordinateValue MemoStartCoordinateValue { get; set; }

        /// <summary>
        /// Gets or sets the memo end coordinate value, it is used in the smooth trajectory.
        /// </summary>
        /// <value>The memo end coordinate value.</value>
        public AxisCoordinateValue MemoEndCoordinateValue { get; set; }

        /// <summary>
        /// Gets a value indicating whether the axis of the segment is not a linear axis.
        /// </summary>
        /// <value><c>true</c> if the axis turns; otherwise, <c>false</c>.</value>
        public bool IsRotary
        {
            get => this.Axis.Type != EnumAxisType.Linear;
        }

        /// <summary>
        /// Copies the segment: the six coordinate values are cloned, so changing a copy's
        /// coordinates leaves this segment unchanged. Movement and Axis are shared references, so
        /// the copy still points at the same parent movement and the same machine axis.
        /// FunctionParameter is not copied, so a clone always starts with it null.
        /// </summary>
        public object Clone()
        {
            var newMovement = new AxisSegment();

            newMovement.DifferencePositionRTCPMode = this.DifferencePositionRTCPMode;

            // Clone is called without a null check here, so all six coordinate properties must be
            // non-null when cloning. The constructor sets them, but a setter given null makes
            // Clone throw a NullReferenceException.
            newMovement.StartCoordinateValue = (AxisCoordinateValue)this.StartCoordinateValue.Clone();
            newMovement.EndCoordinateValue = (AxisCoordinateValue)this.EndCoordinateValue.Clone();
            newMovement.InvertedPrograming = this.InvertedPrograming;
            // Sharing the parent keeps a cloned segment attached to the original movement. A
            // caller that puts the copy into another movement has to set Movement again.
            newMovement.Movement = this.Movement;
            newMovement.Axis = this.Axis;
            newMovement.StartValue = this.StartValue;
            newMovement.EndValue = this.EndValue;
            newMovement.InDegree = this.InDegree;
            newMovement.WorkingRadius = this.WorkingRadius;
            newMovement.StartCoordinateValueUsualSystem = (AxisCoordinateValue)this.StartCoordinateValueUsualSystem.Clone();
            newMovement.EndCoordinateValueUsualSystem = (AxisCoordinateValue)this.EndCoordinateValueUsualSystem.Clone();
            // Copied as-is with the other scalar offsets. It is not recomputed from the
            // coordinates.
            newMovement.ShiftingValue = this.ShiftingValue;
            newMovement.MemoStartCoordinateValue = (AxisCoordinateValue)this.MemoStartCoordinateValue.Clone();
            newMovement.MemoEndCoordinateValue = (AxisCoordinateValue)this.MemoEndCoordinateValue.Clone();

            return newMovement;
        }
    }
}
