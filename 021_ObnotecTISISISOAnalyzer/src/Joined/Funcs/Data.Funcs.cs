using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// Names under which the function classes (spindle, axis switching, shifting, devices, tool, ...) reach members of the
    /// analyzer data model (102) declared under other names.
    /// </summary>
    internal static class DataFuncsNames
    {
        extension(ActionBlock _ActionBlock)
        {
            /// <summary>Machine actions of the block (<see cref="ActionBlock.MachineActions"/>).</summary>
            internal IList<MachineAction> Operations
            {
                get { return _ActionBlock.MachineActions; }
                set { _ActionBlock.MachineActions = value; }
            }

            /// <summary>Adds a machine action to the block.</summary>
            internal void Add(MachineAction _Action)
            {
                _ActionBlock.MachineActions.Add(_Action);
            }

            /// <summary>Adds machine actions to the block.</summary>
            internal void AddActions(List<MachineAction> _Actions)
            {
                foreach (MachineAction action in _Actions)
                {
                    _ActionBlock.MachineActions.Add(action);
                }
            }
        }

        extension(IAxisCoordinateValue _Coordinates)
        {
            /// <summary>Program position (<see cref="IAxisCoordinateValue.ProgramCoordinate"/>).</summary>
            internal double Value
            {
                get { return _Coordinates.ProgramCoordinate; }
            }

            /// <summary>Machine (real) position (<see cref="IAxisCoordinateValue.MachineCoordinate"/>).</summary>
            internal double RealValue
            {
                get { return _Coordinates.MachineCoordinate; }
            }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Number of channels of the machine.</summary>
            internal int ChannelCount
            {
                get { return _Machine.Channels.Count; }
            }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary>Whether the parameter was programmed (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool IsUsed
            {
                get { return _Parameter.HasValue; }
            }

            /// <summary>Whether the parameter was programmed (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool IsAssigned
            {
                get { return _Parameter.HasValue; }
            }

            /// <summary>Whether the parameter was not programmed.</summary>
            internal bool IsEmpty
            {
                get { return !_Parameter.HasValue; }
            }

            /// <summary>Whether the parameter was programmed (<see cref="FunctionParameter.HasValue"/>).</summary>
            internal bool IsNotEmpty()
            {
                return _Parameter.HasValue;
            }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>The machine structure (this definition).</summary>
            internal MachineDefinition MachineStructure
            {
                get { return _Machine; }
            }

            /// <summary>The machine structure (this definition).</summary>
            internal MachineDefinition Structure
            {
                get { return _Machine; }
            }

            /// <summary>Channel of the machine with the given number.</summary>
            internal Channel GetChannel(int _Channel)
            {
                return _Machine.Channels[_Channel];
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle _Spindle)
        {
            /// <summary>Maximal rotation speed of the spindle.</summary>
            internal double MaximalSpindleSpeed
            {
                get { return _Spindle.MaximumRotationSpeed; }
            }

            /// <summary>Number (index) of the spindle.</summary>
            internal int Index
            {
                get { return _Spindle.Number; }
            }

            /// <summary>Name of the axis associated with the spindle (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle.AssociateRotaryAxisName"/>).</summary>
            internal string AxisAssociated
            {
                get { return _Spindle.AssociateRotaryAxisName; }
            }

            /// <summary>Name of the axis associated with the spindle (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle.AssociateRotaryAxisName"/>).</summary>
            internal string AxisName
            {
                get { return _Spindle.AssociateRotaryAxisName; }
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>Index of the axis in its channel (<see cref="Axis.AssociatedAxisIndex"/>).</summary>
            internal int ChannelAxisIndex
            {
                get { return _Axis.AssociatedAxisIndex; }
            }

            /// <summary>Channel (path) of the axis (<see cref="MachineElementBase.PathNumber"/>).</summary>
            internal int Channel
            {
                get { return _Axis.PathNumber; }
            }

            /// <summary>Channel (path) of the axis (<see cref="MachineElementBase.PathNumber"/>).</summary>
            internal int ChannelNumber
            {
                get { return _Axis.PathNumber; }
            }

            /// <summary>Channel (path) of the axis (<see cref="MachineElementBase.PathNumber"/>).</summary>
            internal int ChannelIndex
            {
                get { return _Axis.PathNumber; }
            }

            /// <summary>Direction of the rotation axis (<see cref="Axis.RotaryAxisDirection"/>).</summary>
            internal List<double> RotationDirection
            {
                get { return _Axis.RotaryAxisDirection; }
            }

            /// <summary>Direction of the rotation axis (<see cref="Axis.RotaryAxisDirection"/>).</summary>
            internal List<double> RotationAxis
            {
                get { return _Axis.RotaryAxisDirection; }
            }

            /// <summary>Whether the axis is a rotary axis.</summary>
            internal bool IsRotationAxis
            {
                get { return _Axis.Type == EnumAxisType.RotaryAxis; }
            }

            /// <summary>Geometric direction of the axis (<see cref="Axis.Direction"/>).</summary>
            internal EnumAxisDirection GeometricAxis
            {
                get { return _Axis.Direction; }
            }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Tools of the machine by key (<see cref="MachineDefinition.ToolInformations"/>).</summary>
            internal IDictionary<int, ToolInformation> Tools
            {
                get { return _Machine.ToolInformations; }
            }

            /// <summary>Tools of the machine by key (<see cref="MachineDefinition.ToolInformations"/>).</summary>
            internal IDictionary<int, ToolInformation> ToolList
            {
                get { return _Machine.ToolInformations; }
            }
        }

        extension(ToolInformation _Tool)
        {
            /// <summary>Geometries of the tool by name (<see cref="ToolInformation.GeometryValues"/>).</summary>
            internal IDictionary<string, GeometryValues> Geometries
            {
                get { return _Tool.GeometryValues; }
            }
        }

        extension(GeometryValues _Geometry)
        {
            /// <summary>Name of the geometry (<see cref="GeometryValues.ProgrammationName"/>).</summary>
            internal string Name
            {
                get { return _Geometry.ProgrammationName; }
            }

            /// <summary>Axis (programming name) of the geometry (<see cref="GeometryValues.ProgrammationName"/>).</summary>
            internal string Axis
            {
                get { return _Geometry.ProgrammationName; }
            }

            /// <summary>Channel (path) of the geometry (<see cref="GeometryValues.PathNumber"/>).</summary>
            internal int ChannelNumber
            {
                get { return _Geometry.PathNumber; }
            }

            /// <summary>Total value of the geometry (<see cref="GeometryValues.GetGlobalGeometry"/>).</summary>
            internal double GetValue()
            {
                return _Geometry.GetGlobalGeometry();
            }

            /// <summary>Length of the tool geometry (<see cref="GeometryValues.ToolGeometry"/>).</summary>
            internal double Length
            {
                get { return _Geometry.ToolGeometry; }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.ConstantSurfaceSpeedParameter _Parameter)
        {
            /// <summary>Maximal spindle speed (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.ConstantSurfaceSpeedParameter.MaximumSpeed"/>).</summary>
            internal double MaximalSpindleSpeedPerMinute
            {
                get { return _Parameter.MaximumSpeed; }
                set { _Parameter.MaximumSpeed = value; }
            }
        }

        extension(Channel _Channel)
        {
            /// <summary>Main (material) spindle of the channel (<see cref="Channel.MaterialSpindle"/>).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle MainSpindle
            {
                get { return _Channel.MaterialSpindle; }
            }

            /// <summary>Master (material) spindle of the channel (<see cref="Channel.MaterialSpindle"/>).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle MasterSpindle
            {
                get { return _Channel.MaterialSpindle; }
            }

            /// <summary>Default (material) spindle of the channel (<see cref="Channel.MaterialSpindle"/>).</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle DefaultSpindle
            {
                get { return _Channel.MaterialSpindle; }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.LockElement _LockElement)
        {
            /// <summary>Axis the lock element locks (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.LockElement.FollowerAxis"/>).</summary>
            internal Axis Axis
            {
                get { return _LockElement.FollowerAxis; }
            }
        }

        /// <summary>Adds the machine actions to the result's action blocks, as one block.</summary>
        internal static void AddRange(this IList<ActionBlock> _ActionBlocks, IEnumerable<MachineAction> _Actions)
        {
            _ActionBlocks.Add(new ActionBlock() { MachineActions = new List<MachineAction>(_Actions) });
        }
    }
}
