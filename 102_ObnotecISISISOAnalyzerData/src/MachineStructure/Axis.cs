/*
 * Describes one machine axis: its limits, speeds, reference positions, representation flags and
 * link to a spindle. The constructor reads most settings from ArrayDimensionResolver at fixed
 * offsets, each as an Int32 or a Double, and turns Int32 flags into bools by testing for nonzero.
 * Direction, Type, AssociateSpindle, RotaryAxisDirection, ModifyGeometry and
 * PositionDependingToolAngle are not set by the constructor and keep their default values until a
 * caller assigns them.
 */
using System;
using System.Collections.Generic;
using Support;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    public partial class Axis : MachineElementBase
    {
        public Axis()
        {
            IncrementalName = string.Empty;
            // Any nonzero Int32 gives true and zero gives false; every bool filled below uses the
            // same test.
            IsDiameterAxis = ArrayDimensionResolver.GetInt32(844) != 0;
            IsMdiProgramedDiameterAxis = ArrayDimensionResolver.GetInt32(848) != 0;
            LimitPositionMax = ArrayDimensionResolver.GetDouble(852);
            LimitPositionMin = ArrayDimensionResolver.GetDouble(860);
            RapidFeedSpeed = ArrayDimensionResolver.GetDouble(868);
            Acceleration = ArrayDimensionResolver.GetDouble(876);
            SuperExactStopAcceleration = ArrayDimensionResolver.GetDouble(884);
            // The Int32 result is widened implicitly to fit the double property
            // AllowedPositionsPeriod.
            AllowedPositionsPeriod = ArrayDimensionResolver.GetInt32(892);
            TableName = string.Empty;

            // The Int32 is cast straight to the enum, so a value with no matching
            // EnumAxisValueType member is kept as an undefined enum value rather than rejected.
            ValueType = (EnumAxisValueType)ArrayDimensionResolver.GetInt32(896);
            // Starts empty, mapping a position value to a string; the constructor adds no entries.
            AllowedPositions = new Dictionary<double, string>();

            // This local is just another reference to the new Axis, so the assignment made through
            // it below sets this axis's own AxisRepresentation.
            Axis axisRepresentation = this;

            AxisRepresentation axisRepresentation1 = new AxisRepresentation();
            axisRepresentation1.IsPerSpindleSpeed = ArrayDimensionResolver.GetInt32(900) != 0;
            axisRepresentation1.IsManualHandlingPerSpindleSpeed = ArrayDimensionResolver.GetInt32(904) != 0;
            axisRepresentation.AxisRepresentation = axisRepresentation1;
            Power = ArrayDimensionResolver.GetDouble(908);
            AssociateSpindleName = string.Empty;

            IsProgrammable = ArrayDimensionResolver.GetInt32(916) != 0;
            DefaultDirectionAxis = ArrayDimensionResolver.GetInt32(920) != 0;
            IsPresent = ArrayDimensionResolver.GetInt32(924) != 0;
            HasResourceGraph = ArrayDimensionResolver.GetInt32(928) != 0;
            ReferenceProgram = ArrayDimensionResolver.GetDouble(932);
            ReferenceMachine = ArrayDimensionResolver.GetDouble(940);
            // IncrementalName and TableName both end as null, because these later assignments
            // replace the empty strings set at the start.
            IncrementalName = null;
            SecondReferenceMachine = ArrayDimensionResolver.GetDouble(948);
            TableName = null;
            IncrementalTable = ArrayDimensionResolver.GetInt32(956) != 0;
            AxisPositiveDirection = ArrayDimensionResolver.GetInt32(960);
        }

        /// <summary>
        /// Takes a string, two doubles and a bool and returns a double; it is null until assigned,
        /// so invoking it earlier throws NullReferenceException.
        /// </summary>
        public Func<string, double, double, bool, double> PositionDependingToolAngle { get; set; }
        public string TableName { get; set; }
        public string IncrementalName { get; set; }
        public double ReferenceProgram { get; set; }
        public double ReferenceMachine { get; set; }
        public double SecondReferenceMachine { get; set; }
        public bool IsDiameterAxis { get; set; }
        public bool IsMdiProgramedDiameterAxis { get; set; }
        public double LimitPositionMax { get; set; }
        public double LimitPositionMin { get; set; }
        public double RapidFeedSpeed { get; set; }
        public EnumAxisDirection Direction { get; set; }
        public EnumAxisType Type { get; set; }
        public EnumAxisValueType ValueType { get; set; }
        public Dictionary<double, string> AllowedPositions { get; set; }
        public double AllowedPositionsPeriod { get; set; }
        public AxisRepresentation AxisRepresentation { get; set; }
        public string AssociateSpindleName { get; set; }
        /// <summary>
        /// Only AssociateSpindleName is initialized, to an empty string; this Spindle reference
        /// stays null until assigned.
        /// </summary>
        public Spindle AssociateSpindle { get; set; }
        public bool IsProgrammable { get; set; }
        public bool DefaultDirectionAxis { get; set; }
        public bool IsPresent { get; set; }
        public bool HasResourceGraph { get; set; }
        public bool IncrementalTable { get; set; }
        public double Acceleration { get; set; }
        public double SuperExactStopAcceleration { get; set; }
        /// <summary>
        /// Not created by the constructor, so it is null until a caller assigns a list.
        /// </summary>
        public List<double> RotaryAxisDirection { get; set; }

        //informations sur les moteurs des axes
        public double Power { get; set; }

        public bool ModifyGeometry { get; set; }

        public int AxisPositiveDirection { get; set; }

        /// <summary>
        /// Number of axes a machine can hold. The value is not part of the source, so reading it
        /// throws NotSupportedException.
        /// </summary>
        public static int TOTAL_NUMBER_OF_AXIS
        {
            get { throw new NotSupportedException("TOTAL_NUMBER_OF_AXIS is not available."); }
        }
    }
}
