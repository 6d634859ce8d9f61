using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Chamfer;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the function classes read the channel state declared in InterpretationDataChannel.cs (usable axes, plane, spindle, feed, function data), and the few values they keep on it that it does not declare.
    /// </summary>
    public partial class InterpretationDataChannel
    {
        /// <summary>Usable axes of the channel by direction (Item1: index in the geometry list, Item2: axis).</summary>
        public IDictionary<EnumAxisDirection, Tuple<int, Axis>> PlaneAxesDirections
        {
            get { return this.m_UsableAxes; }
            set { this.m_UsableAxes = value; }
        }

        /// <summary>Usable axes of the channel by direction (Item1: index in the geometry list, Item2: axis).</summary>
        public IDictionary<EnumAxisDirection, Tuple<int, Axis>> ModeAxisDictionary
        {
            get { return this.m_UsableAxes; }
            set { this.m_UsableAxes = value; }
        }

        /// <summary>Usable axes of the channel by direction (Item1: index in the geometry list, Item2: axis).</summary>
        public IDictionary<EnumAxisDirection, Tuple<int, Axis>> AxisDirectionDictionary
        {
            get { return this.m_UsableAxes; }
            set { this.m_UsableAxes = value; }
        }

        /// <summary>Usable axes of the channel by direction (Item1: index in the geometry list, Item2: axis).</summary>
        public IDictionary<EnumAxisDirection, Tuple<int, Axis>> DirectionAxes
        {
            get { return this.m_UsableAxes; }
            set { this.m_UsableAxes = value; }
        }

        /// <summary>Usable axes of the channel by direction (Item1: index in the geometry list, Item2: axis).</summary>
        public IDictionary<EnumAxisDirection, Tuple<int, Axis>> AxesCoordinates
        {
            get { return this.m_UsableAxes; }
            set { this.m_UsableAxes = value; }
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> GetOperationAxisFromDirection(EnumAxisDirection _Direction)
        {
            return this.SearchChannelAxis(_Direction);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> GetAxisFromDirection(EnumAxisDirection _Direction)
        {
            return this.SearchChannelAxis(_Direction);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> GetMachineAxisByLetter(EnumAxisDirection _Direction)
        {
            return this.SearchChannelAxis(_Direction);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> GetLinearAxis(EnumAxisDirection _Direction)
        {
            return this.SearchChannelAxis(_Direction);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> FindAxisByDirection(EnumAxisDirection _Direction)
        {
            return this.SearchChannelAxis(_Direction);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> GetAxisTuple(EnumAxisDirection _Direction)
        {
            return this.SearchChannelAxis(_Direction);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> SearchAxisByDirection(EnumAxisDirection _Direction)
        {
            return this.SearchChannelAxis(_Direction);
        }

        /// <summary>Under the name the functions use.</summary>
        public bool HasAxis(EnumAxisDirection _Direction)
        {
            return this.ContainsUsableAxisDirection(_Direction);
        }

        /// <summary>Under the name the functions use.</summary>
        public bool IsDirectionValid(EnumAxisDirection _Direction)
        {
            return this.ContainsUsableAxisDirection(_Direction);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> FindAxis(string _UsualName)
        {
            return this.SearchChannelAxis(_UsualName);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> FindMachineAxis(string _UsualName)
        {
            return this.SearchChannelAxis(_UsualName);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> FindGeometricAxis(string _UsualName)
        {
            return this.SearchChannelAxis(_UsualName);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> GetMachineAxisByName(string _UsualName)
        {
            return this.SearchChannelAxis(_UsualName);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> GetAxisWithName(string _UsualName)
        {
            return this.SearchChannelAxis(_UsualName);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> GetCurrentAxisByName(string _UsualName)
        {
            return this.SearchChannelAxis(_UsualName);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> FindChannelAxis(string _UsualName)
        {
            return this.SearchChannelAxis(_UsualName);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> FindNCAxis(string _UsualName)
        {
            return this.SearchChannelAxis(_UsualName);
        }

        /// <summary>Under the name the functions use.</summary>
        public Tuple<int, Axis> GetAxisByLetter(string _UsualName)
        {
            return this.SearchChannelAxis(_UsualName);
        }

        /// <summary><see cref="ISOPlane"/> under the name the functions use.</summary>
        public EnumISOPlane WorkingPlane
        {
            get { return this.ISOPlane; }
            set { this.ISOPlane = value; }
        }

        /// <summary><see cref="ISOPlane"/> under the name the functions use.</summary>
        public EnumISOPlane IsoPlane
        {
            get { return this.ISOPlane; }
            set { this.ISOPlane = value; }
        }

        /// <summary><see cref="ISOPlane"/> under the name the functions use.</summary>
        public EnumISOPlane MachiningPlane
        {
            get { return this.ISOPlane; }
            set { this.ISOPlane = value; }
        }

        /// <summary><see cref="ISOPlane"/> under the name the functions use.</summary>
        public EnumISOPlane ActivePlane
        {
            get { return this.ISOPlane; }
            set { this.ISOPlane = value; }
        }

        /// <summary><see cref="ISOPlane"/> under the name the functions use.</summary>
        public EnumISOPlane MachiningInterpolationPlane
        {
            get { return this.ISOPlane; }
            set { this.ISOPlane = value; }
        }

        /// <summary><see cref="ISOPlane"/> under the name the functions use.</summary>
        public EnumISOPlane ActualPlane
        {
            get { return this.ISOPlane; }
            set { this.ISOPlane = value; }
        }

        /// <summary><see cref="ISOPlane"/> under the name the functions use.</summary>
        public EnumISOPlane CurrentPlane
        {
            get { return this.ISOPlane; }
            set { this.ISOPlane = value; }
        }

        /// <summary><see cref="ISOPlane"/> under the name the functions use.</summary>
        public EnumISOPlane ConfigurationMode
        {
            get { return this.ISOPlane; }
            set { this.ISOPlane = value; }
        }

        /// <summary><see cref="MemoIsoPlane"/> under the name the functions use.</summary>
        public EnumISOPlane PreviousISOPlane
        {
            get { return this.MemoIsoPlane; }
            set { this.MemoIsoPlane = value; }
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetPlane(EnumISOPlane _Plane)
        {
            this.ISOPlane = _Plane;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetPreviousPlane(EnumISOPlane _Plane)
        {
            this.MemoIsoPlane = _Plane;
        }

        /// <summary><see cref="FunctionData"/> under the name the functions use.</summary>
        public Dictionary<Type, FunctionData> ModalValues
        {
            get { return this.FunctionData; }
            set { this.FunctionData = value; }
        }

        /// <summary><see cref="FunctionData"/> under the name the functions use.</summary>
        public Dictionary<Type, FunctionData> ModalParameters
        {
            get { return this.FunctionData; }
            set { this.FunctionData = value; }
        }

        /// <summary><see cref="FunctionData"/> under the name the functions use.</summary>
        public Dictionary<Type, FunctionData> FunctionsData
        {
            get { return this.FunctionData; }
            set { this.FunctionData = value; }
        }

        /// <summary><see cref="FunctionData"/> under the name the functions use.</summary>
        public Dictionary<Type, FunctionData> FunctionDataCollection
        {
            get { return this.FunctionData; }
            set { this.FunctionData = value; }
        }

        /// <summary><see cref="LastModalFunction"/> under the name the functions use.</summary>
        public IInterpretableFunction ActiveModalFunction
        {
            get { return this.LastModalFunction; }
            set { this.LastModalFunction = value; }
        }

        /// <summary><see cref="LastModalFunction"/> under the name the functions use.</summary>
        public IInterpretableFunction LastFunction
        {
            get { return this.LastModalFunction; }
            set { this.LastModalFunction = value; }
        }

        /// <summary><see cref="LastModalFunction"/> under the name the functions use.</summary>
        public IInterpretableFunction LastMotionFunction
        {
            get { return this.LastModalFunction; }
            set { this.LastModalFunction = value; }
        }

        /// <summary><see cref="LastModalFunction"/> under the name the functions use.</summary>
        public IInterpretableFunction ModalFunction
        {
            get { return this.LastModalFunction; }
            set { this.LastModalFunction = value; }
        }

        /// <summary><see cref="ThreadingBlock"/> under the name the functions use.</summary>
        public ThreadingBlockAction ThreadingBlockAction
        {
            get { return this.ThreadingBlock; }
            set { this.ThreadingBlock = value; }
        }

        /// <summary><see cref="ThreadingActive"/> under the name the functions use.</summary>
        public bool ThreadingInProcess
        {
            get { return this.ThreadingActive; }
            set { this.ThreadingActive = value; }
        }

        /// <summary><see cref="ThreadingActive"/> under the name the functions use.</summary>
        public bool IsThreadingActive
        {
            get { return this.ThreadingActive; }
            set { this.ThreadingActive = value; }
        }

        /// <summary><see cref="IsToolCompensationActive"/> under the name the functions use.</summary>
        public bool ToolCompensationActive
        {
            get { return this.IsToolCompensationActive; }
            set { this.IsToolCompensationActive = value; }
        }

        /// <summary><see cref="IsToolCompensationActive"/> under the name the functions use.</summary>
        public bool ToolCorrectionActive
        {
            get { return this.IsToolCompensationActive; }
            set { this.IsToolCompensationActive = value; }
        }

        /// <summary><see cref="IsToolCompensationActive"/> under the name the functions use.</summary>
        public bool IsToolComensationActivated
        {
            get { return this.IsToolCompensationActive; }
            set { this.IsToolCompensationActive = value; }
        }

        /// <summary><see cref="ToolCompensation"/> under the name the functions use.</summary>
        public EnumToolCompensation MachineToolCompensation
        {
            get { return this.ToolCompensation; }
            set { this.ToolCompensation = value; }
        }

        /// <summary><see cref="ToolCompensation"/> under the name the functions use.</summary>
        public EnumToolCompensation ToolCompensationMode
        {
            get { return this.ToolCompensation; }
            set { this.ToolCompensation = value; }
        }

        /// <summary><see cref="FeedMode"/> under the name the functions use.</summary>
        public EnumFeedMode ActualFeedType
        {
            get { return this.FeedMode; }
            set { this.FeedMode = value; }
        }

        /// <summary><see cref="FeedMode"/> under the name the functions use.</summary>
        public EnumFeedMode MachiningFeedMode
        {
            get { return this.FeedMode; }
            set { this.FeedMode = value; }
        }

        /// <summary><see cref="FeedMode"/> under the name the functions use.</summary>
        public EnumFeedMode CurrentFeedMode
        {
            get { return this.FeedMode; }
            set { this.FeedMode = value; }
        }

        /// <summary><see cref="Feed"/> under the name the functions use.</summary>
        public double ActualFeedValue
        {
            get { return this.Feed; }
            set { this.Feed = value; }
        }

        /// <summary><see cref="ChannelVariables"/> under the name the functions use.</summary>
        public IDictionary<int, VariableValue> Variables
        {
            get { return this.ChannelVariables; }
            set { this.ChannelVariables = value; }
        }

        /// <summary>Under the name the functions use.</summary>
        public bool ContinuousMode
        {
            get { return !this.ExactStop; }
            set { this.ExactStop = !value; }
        }

        /// <summary><see cref="EnergyOptimization"/> under the name the functions use.</summary>
        public bool EnergyOptimizationActive
        {
            get { return this.EnergyOptimization; }
            set { this.EnergyOptimization = value; }
        }

        /// <summary><see cref="PolygoningModeActive"/> under the name the functions use.</summary>
        public bool IsPolygoningEnabled
        {
            get { return this.PolygoningModeActive; }
            set { this.PolygoningModeActive = value; }
        }

        /// <summary><see cref="SLOModeActivated"/> under the name the functions use.</summary>
        public bool SLOActive
        {
            get { return this.SLOModeActivated; }
            set { this.SLOModeActivated = value; }
        }

        /// <summary>Under the name the functions use.</summary>
        public bool IsPolarCoordinateActive
        {
            get { return this.PolarCoordinateLinearAxisRegister != null; }
        }

        /// <summary>Under the name the functions use.</summary>
        public bool IsPolarInterpolationActive
        {
            get { return this.PolarCoordinateLinearAxisRegister != null; }
        }

        /// <summary><see cref="AxisRegisters"/> under the name the functions use.</summary>
        public IDictionary<Axis, AxisRegister> Axis
        {
            get { return this.AxisRegisters; }
            set { this.AxisRegisters = value; }
        }

        /// <summary><see cref="AxisRegisters"/> under the name the functions use.</summary>
        public IDictionary<Axis, AxisRegister> PhysicalAxesPosition
        {
            get { return this.AxisRegisters; }
            set { this.AxisRegisters = value; }
        }

        /// <summary>Under the name the functions use (<see cref="LockElements"/>).</summary>
        public IEnumerable<LockElement> GetLockMoves()
        {
            return this.LockElements;
        }

        /// <summary><see cref="InversePosition"/> under the name the functions use.</summary>
        public List<Axis> MirroredAxes
        {
            get { return this.InversePosition; }
            set { this.InversePosition = value; }
        }

        /// <summary><see cref="InverseGeometryPosition"/> under the name the functions use.</summary>
        public List<Axis> InvertedAxes
        {
            get { return this.InverseGeometryPosition; }
            set { this.InverseGeometryPosition = value; }
        }

        /// <summary><see cref="ActiveToolNumber"/> under the name the functions use.</summary>
        public ActiveToolValue ActualTool
        {
            get { return this.ActiveToolNumber; }
            set { this.ActiveToolNumber = value; }
        }

        /// <summary>Selects absolute (true) or relative (false) distance mode.</summary>
        public void SetDistanceMode(bool _Absolute)
        {
            this.RelativeMoveEnabled = !_Absolute;
        }

        public bool IsModeDistanceAbsolute { get; set; }

        /// <summary><see cref="ActiveToolNumber"/> under the name the functions use.</summary>
        public ActiveToolValue ToolManager
        {
            get { return this.ActiveToolNumber; }
            set { this.ActiveToolNumber = value; }
        }

        /// <summary>Spindle the channel works with.</summary>
        public Spindle ActualSpindle { get; set; }

        /// <summary><see cref="ActualSpindle"/> under the name the functions use.</summary>
        public Spindle CurrentSpindle
        {
            get { return this.ActualSpindle; }
            set { this.ActualSpindle = value; }
        }

        /// <summary><see cref="ActualSpindle"/> under the name the functions use.</summary>
        public Spindle ActiveSpindle
        {
            get { return this.ActualSpindle; }
            set { this.ActualSpindle = value; }
        }

        /// <summary>Under the name the functions use.</summary>
        public void ActivateSpindle(Spindle _Spindle)
        {
            this.ActualSpindle = _Spindle;
        }

        /// <summary><see cref="FeedReferenceSpindle"/> under the name the functions use.</summary>
        public Spindle FeedSpindle
        {
            get { return this.FeedReferenceSpindle; }
            set { this.FeedReferenceSpindle = value; }
        }

        /// <summary><see cref="LastSpindleSelected"/> under the name the functions use.</summary>
        public int SelectedSpindle
        {
            get { return this.LastSpindleSelected; }
            set { this.LastSpindleSelected = value; }
        }

        /// <summary>Under the name the functions use.</summary>
        public void SelectSpindle(int _Spindle)
        {
            this.LastSpindleSelected = _Spindle;
        }

        /// <summary><see cref="ExactStop"/> under the name the functions use.</summary>
        public bool ExactStopMode
        {
            get { return this.ExactStop; }
            set { this.ExactStop = value; }
        }

        /// <summary><see cref="BindingTypeContinuousMode"/> under the name the functions use.</summary>
        public int BindingType
        {
            get { return this.BindingTypeContinuousMode; }
            set { this.BindingTypeContinuousMode = value; }
        }

        /// <summary><see cref="ChamferData"/> under the name the functions use.</summary>
        public ComputeChamfer CurrentChamfer
        {
            get { return this.ChamferData; }
            set { this.ChamferData = value; }
        }

        /// <summary><see cref="ChamferData"/> under the name the functions use.</summary>
        public ComputeChamfer PendingChamfer
        {
            get { return this.ChamferData; }
            set { this.ChamferData = value; }
        }

        /// <summary>Under the name the functions use (<see cref="ToolCompensation"/>).</summary>
        public EnumToolCompensation GetToolCompensationPieceRegister()
        {
            return this.ToolCompensation;
        }

        /// <summary>Writes an R variable of the channel (a user variable).</summary>
        public void AddRValue(VariableValue _VariableValue)
        {
            this.SetUserVariableValue(_VariableValue);
        }

        /// <summary>Under the name the functions use.</summary>
        public void InsertFreeAxis(Axis _Axis)
        {
            this.AddOneUsableAxis(_Axis);
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetVirtualFeed(double _Feed)
        {
            this.Feed = _Feed;
        }

        /// <summary>Under the name the functions use (<see cref="Feed"/>).</summary>
        public double GetVirtualFeed()
        {
            return this.Feed;
        }

        /// <summary>Under the name the functions use (<see cref="Feed"/>).</summary>
        public double GetNominalFeed()
        {
            return this.Feed;
        }

        /// <summary><see cref="PendingFunctions"/> under the name the functions use.</summary>
        public IList<IInterpretableFunction> FunctionsList
        {
            get { return this.PendingFunctions; }
            set { this.PendingFunctions = value; }
        }

        /// <summary><see cref="PendingFunctions"/> under the name the functions use.</summary>
        public IList<IInterpretableFunction> Functions
        {
            get { return this.PendingFunctions; }
            set { this.PendingFunctions = value; }
        }

        /// <summary><see cref="PendingFunctions"/> under the name the functions use.</summary>
        public IList<IInterpretableFunction> ProgramFunctions
        {
            get { return this.PendingFunctions; }
            set { this.PendingFunctions = value; }
        }

        /// <summary><see cref="PendingFunctions"/> under the name the functions use.</summary>
        public IList<IInterpretableFunction> NextMovements
        {
            get { return this.PendingFunctions; }
            set { this.PendingFunctions = value; }
        }

        /// <summary>Following axes of the active locks.</summary>
        public List<Axis> LockedAxes
        {
            get { return this.LockElements.Select(l => l.FollowerAxis).ToList(); }
        }

        /// <summary>True when the channel has no usable axis.</summary>
        public bool IsEmpty
        {
            get { return !this.UsableAxes.Any(); }
        }

        /// <summary>Under the name the functions use (<see cref="LastModalFunction"/>).</summary>
        public IInterpretableFunction GetCurrentMove()
        {
            return this.LastModalFunction;
        }

        /// <summary>Axis direction last set on the channel.</summary>
        public EnumAxisDirection AxisDirection { get; set; }

        /// <summary>Under the name the functions use.</summary>
        public void SetAxisDirection(EnumAxisDirection _Direction)
        {
            this.AxisDirection = _Direction;
        }

        /// <summary>Spline movements recorded on the channel.</summary>
        public List<Movement> SplineMovements { get; set; } = new List<Movement>();

        /// <summary>Under the name the functions use.</summary>
        public void AddSplineMovement(Movement _Movement)
        {
            this.SplineMovements.Add(_Movement);
        }

        public List<IInterpretableFunction> RepeatedDataAction { get; set; } = new List<IInterpretableFunction>();

        public Stack<IInterpretableFunction> FeedFunctionStatesStack { get; set; } = new Stack<IInterpretableFunction>();

        public List<Axis> ToolOrientedAxes { get; set; } = new List<Axis>();

        public List<Axis> XAxes { get; set; } = new List<Axis>();

        public List<Axis> SecondXAxes { get; set; } = new List<Axis>();

        public List<Axis> CornerRetractorAxes { get; set; } = new List<Axis>();

        public List<Axis> Af1RetractorAxes { get; set; } = new List<Axis>();

        public Tuple<Axis, Axis> PlaneAxes { get; set; }

        public ActionBlock CurrentActionBlock { get; set; }

        public IInterpretableFunction CurrentCodeElement { get; set; }

        public IInterpretableFunction EndSynchronoSFunction { get; set; }

        public IInterpretableFunction SynchroSFunction { get; set; }

        public IInterpretableFunction ContinuePathGenerationFunction { get; set; }

        public IInterpretableFunction FunctionInstance { get; set; }

        public bool m_IgnoreProbe { get; set; }

        public bool m_IsNpos_WatchModeActive { get; set; }

        public bool m_IsProbeActivated { get; set; }

        public bool m_IPO_SPLINE { get; set; }

        public bool m_IPO_BSPLINE { get; set; }

        public bool m_IsFirstBlock { get; set; }

        public bool m_IS_JOC { get; set; }

        public bool IsRecordingSpline { get; set; }

        public bool ComputationExecuted { get; set; }

        public bool ComputationPending { get; set; }

        public bool IsRadiusProgramming { get; set; }

        public bool IsReferenceChannel { get; set; }

        public bool IsCAxisInterpolationActive { get; set; }

        public bool InChamfer { get; set; }

        public bool IsResume { get; set; }

        public bool IsToolSetForbidden { get; set; }

        public bool IsCalculatorDisabled { get; set; }

        public bool IsFeedOverrideLocked { get; set; }

        public bool ContinueInterpretation { get; set; }

        public bool TimedThreading { get; set; }

        public bool WorkingPlaneErrorPresent { get; set; }

        public bool Selected { get; set; }

        public bool IsMaster { get; set; }

        public bool IsCurrentChannel { get; set; }

        public int HoleType { get; set; }

        public int m_Epsilon { get; set; }

        public int SpindleNumber { get; set; }

        public double ActualPosition { get; set; }

        public double ChamferLenght { get; set; }

        public double m_FeedReferenceRadius { get; set; }
    }
}
