using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the function classes (spindle, axis switching, shifting, devices, tool, ...) read and write the channel
    /// state declared in InterpretationDataChannel.cs, and the few values they keep on it that it does not declare.
    /// </summary>
    public partial class InterpretationDataChannel
    {
        #region Usable axes

        /// <summary>Usable axis with the given usual name (<see cref="SearchChannelAxisByUsualName"/>).</summary>
        public Tuple<int, Axis> GetAxisPresence(string _UsualName)
        {
            return this.SearchChannelAxisByUsualName(_UsualName);
        }

        /// <summary>Usable axis with the given usual name (<see cref="SearchChannelAxisByUsualName"/>).</summary>
        public Tuple<int, Axis> GetAxisByChannelIndex(string _UsualName)
        {
            return this.SearchChannelAxisByUsualName(_UsualName);
        }

        /// <summary>Removes the usable axis of the given direction (<see cref="RemoveOneUsableAxis"/>).</summary>
        public void RemoveAxis(EnumAxisDirection _Direction)
        {
            this.RemoveOneUsableAxis(_Direction);
        }

        /// <summary>Adds a usable axis (<see cref="AddOneUsableAxis"/>).</summary>
        public void AddAxesUsed(Axis _Axis)
        {
            this.AddOneUsableAxis(_Axis);
        }

        /// <summary>Directions of the axis switches the channel took part in.</summary>
        public List<EnumAxisDirection> AxisSwitches { get; } = new List<EnumAxisDirection>();

        /// <summary>Records an axis switch of the channel.</summary>
        public void AddAxisSwitch(EnumAxisDirection _Direction)
        {
            this.AxisSwitches.Add(_Direction);
        }

        /// <summary>Axis slots the axis-switching functions free and assign.</summary>
        public ChannelAxisSlots Axes
        {
            get { return this.m_AxisSlots ?? (this.m_AxisSlots = new ChannelAxisSlots(this)); }
        }

        private ChannelAxisSlots m_AxisSlots;

        #endregion Usable axes

        #region Axis switching state

        /// <summary>Switching state of the channel (3 once the axes are switched).</summary>
        public int SwitchState { get; set; }

        /// <summary>Channel that switches axes with this one.</summary>
        public IntraChannelInformation IntraChannelInformation { get; set; } = new IntraChannelInformation();

        /// <summary>Last result interpreted on the channel.</summary>
        public InterpreterResult LastInterpretationData { get; set; }

        #endregion Axis switching state

        #region Tool

        /// <summary>Active tool of the channel (<see cref="ActiveTool"/>).</summary>
        public ActiveToolValue GetActiveTool()
        {
            return this.ActiveTool;
        }

        #endregion Tool

        #region Shifting

        /// <summary>Axis registers of the channel (<see cref="AxisRegisters"/>).</summary>
        public IDictionary<Axis, AxisRegister> ChannelAxisRegisters
        {
            get { return this.AxisRegisters; }
        }

        /// <summary>Axis registers of the channel (<see cref="AxisRegisters"/>).</summary>
        public IDictionary<Axis, AxisRegister> InterpretationAxes
        {
            get { return this.AxisRegisters; }
        }

        /// <summary>Axes of the channel by direction (<see cref="PlaneAxesDirections"/>).</summary>
        public IDictionary<EnumAxisDirection, Tuple<int, Axis>> AxisDirections
        {
            get { return this.PlaneAxesDirections; }
        }

        /// <summary>Whether an origin shift is active on the channel.</summary>
        public bool IsOriginShifted { get; set; }

        /// <summary>Configuration (turning or milling) of the channel.</summary>
        public ChannelConfiguration Configuration { get; } = new ChannelConfiguration();

        /// <summary>Geometric spindles and axes of the channel.</summary>
        public ChannelGeometry Values
        {
            get { return new ChannelGeometry(this); }
        }

        #endregion Shifting

        /// <summary>Axis of the channel with the given name (<see cref="GetAxis(string)"/>).</summary>
        public Tuple<int, Axis> GetAxisFromName(string _Name)
        {
            return this.GetAxis(_Name);
        }

        /// <summary>Axis of the channel with the given name (<see cref="GetAxis(string)"/>).</summary>
        public Tuple<int, Axis> GetAxisByName(string _Name)
        {
            return this.GetAxis(_Name);
        }

        /// <summary>Index of the axis the channel's axes are based on.</summary>
        public int BaseAxisIndex { get; set; }

        /// <summary>Sets <see cref="BaseAxisIndex"/>.</summary>
        public void BaseAxes(int _AxisIndex)
        {
            this.BaseAxisIndex = _AxisIndex;
        }

        #region Polygoning

        /// <summary>Whether polygoning is enabled on the channel (<see cref="IsPolygoningEnabled"/>).</summary>
        public bool IsChannelWithPolygon()
        {
            return this.IsPolygoningEnabled;
        }

        /// <summary>Active tool number of the channel.</summary>
        public int NumberOfTool
        {
            get { return this.ActiveTool.ActiveToolNumber; }
        }

        /// <summary>Whether the revolving spindle is locked against speed changes.</summary>
        public bool LockedRevolvingSpindle { get; set; }

        /// <summary>Sets <see cref="LockedRevolvingSpindle"/>.</summary>
        public void SetLockedRevolvingSpindle(bool _Locked)
        {
            this.LockedRevolvingSpindle = _Locked;
        }

        #endregion Polygoning

        #region Tool compensation, pause

        /// <summary>Sets the link of the tool compensation (<see cref="ToolCompensationBinding"/>).</summary>
        public void SetToolCompensationLinkType(EnumToolCompensationLinkType _LinkType)
        {
            this.ToolCompensationBinding = _LinkType;
        }

        /// <summary>Link of the tool compensation (<see cref="ToolCompensationBinding"/>).</summary>
        public EnumToolCompensationLinkType GetToolCompensationLinkType()
        {
            return this.ToolCompensationBinding;
        }

        /// <summary>Whether the channel is defining a local subprogram.</summary>
        public bool UsingLocalSubprogram { get; set; }

        /// <summary>Local subprogram the channel is defining.</summary>
        public LocalSubprogram CurrentLocalSP { get; set; } = new LocalSubprogram();

        #endregion Tool compensation, pause

        /// <summary>Program lines of the labels found in the channel, by label number.</summary>
        public Dictionary<int, int> LinesLabelFound { get; } = new Dictionary<int, int>();

        #region B axis (SwissDeco)

        /// <summary>Axis registers of the channel (<see cref="AxisRegisters"/>).</summary>
        public IDictionary<Axis, AxisRegister> AxisRegisterDictionary
        {
            get { return this.AxisRegisters; }
        }

        /// <summary>Usable axes of the channel (<see cref="UsableAxes"/>).</summary>
        public IEnumerable<KeyValuePair<EnumAxisDirection, Tuple<int, Axis>>> PathParameters
        {
            get { return this.UsableAxes; }
        }

        /// <summary>B-axis settings of the channel while the B axis is active, or null.</summary>
        public BAxisSettings BAxisSettings { get; set; }

        /// <summary>Whether machine coordinates are programmed (<see cref="MachineCoordinateActive"/>).</summary>
        public bool IsMachineCoordinateProgrammed
        {
            get { return this.MachineCoordinateActive; }
            set { this.MachineCoordinateActive = value; }
        }

        /// <summary>Whether machine coordinates were newly programmed.</summary>
        public bool IsNewMachineCoordinateProgrammed { get; set; }

        #endregion B axis (SwissDeco)

        #region Inclined plane

        /// <summary>Channel number (<see cref="Channel"/>).</summary>
        public int Name
        {
            get { return this.Channel; }
        }

        /// <summary>Usable axes of the channel (<see cref="UsableAxes"/>).</summary>
        public IEnumerable<KeyValuePair<EnumAxisDirection, Tuple<int, Axis>>> AxisLake
        {
            get { return this.UsableAxes; }
        }

        /// <summary>Inclined plane active on the channel.</summary>
        public InclinedPlaneParameter InclinedPlane { get; set; }

        /// <summary>Axes of the channel that are turned into the inclined plane.</summary>
        public List<Axis> InclinedPlaneAxes { get; } = new List<Axis>();

        /// <summary>Register of the X axis before the plane (<see cref="InclinedPlaneParameter.AxisRegisterX"/>).</summary>
        public AxisRegister RegisterX
        {
            get { return this.InclinedPlane.AxisRegisterX; }
        }

        /// <summary>Register of the Y axis before the plane (<see cref="InclinedPlaneParameter.AxisRegisterY"/>).</summary>
        public AxisRegister RegisterY
        {
            get { return this.InclinedPlane.AxisRegisterY; }
        }

        /// <summary>Register of the Z axis before the plane (<see cref="InclinedPlaneParameter.AxisRegisterZ"/>).</summary>
        public AxisRegister RegisterZ
        {
            get { return this.InclinedPlane.AxisRegisterZ; }
        }

        /// <summary>Register of the rotation axis before the plane (<see cref="InclinedPlaneParameter.AxisRegisterRotary"/>).</summary>
        public AxisRegister RegisterC
        {
            get { return this.InclinedPlane.AxisRegisterRotary; }
        }

        /// <summary>Origin of the plane (<see cref="InclinedPlaneParameter.Origin"/>).</summary>
        public System.Windows.Media.Media3D.Vector3D Origin
        {
            get { return this.InclinedPlane.Origin; }
        }

        /// <summary>Angle of the plane (<see cref="InclinedPlaneParameter.Angle"/>).</summary>
        public double InclinedPlaneAngle
        {
            get { return this.InclinedPlane.Angle; }
        }

        /// <summary>Matrix of the rotation about the given direction by the given angle (<see cref="InclinedPlaneParameter.RotationMatrix"/>).</summary>
        public System.Windows.Media.Media3D.Matrix3D GetTransformationMatrix(List<double> _RotaryAxisDirection, double _Angle)
        {
            return this.InclinedPlane.RotationMatrix(_RotaryAxisDirection, _Angle);
        }

        #endregion Inclined plane
    }
}
