using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Chamfer;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
	/// <summary>
	/// This is the interpreter state of one channel. Snapshots hold only changed variables and
	/// point back to the previous snapshot through ReferenceSnapshot, so variables must be read
	/// through the GetRecursive* and GetAll* methods. Non-variable state is copied in full on every
	/// snapshot.
	/// </summary>
	public partial class InterpretationDataChannel
	{
		#region Public properties

		public bool NotAuthorizedToolChanged { get; set; }

		public bool AdaptFeedToolCompensation { get; set; }

		public bool AlreadyInvertedValue { get; set; }

		public bool StopThreadingOnTopEncoder { get; set; }

		/// <summary>
		/// Interpretation in SLO mode
		/// </summary>
		public bool SLOModeActivated { get; set; }

		/// <summary>
		/// Machine position before RTCP activation
		/// </summary>
		public Dictionary<ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, double> MachinePositionBeforeRTCPActivation { get; set; }

		/// <summary>
		/// Flag added to know if we are in M890 chips breaker
		/// </summary>
		public bool ActiveOscillationChipsBreaker { get; set; }

		/// <summary>
		/// Use by gcodes G75 and G76 to know which
		/// mebers of the axis register is neccesary to recover
		/// </summary>
		public int LastSpindleSelected { get; set; }

		/// <summary>
		/// List of the slave locking axes no move list
		/// </summary>		
		public List<ISIS.ISOAnalyzer.Data.MachineStructure.Axis> SlaveLockingAxesNoMove { get; set; }

		/// <summary>
		/// List of the axes that has been inverse second geometry
		/// </summary>
		public List<ISIS.ISOAnalyzer.Data.MachineStructure.Axis> InverseGeometryPosition { get; set; }

		/// <summary>
		/// List of the axes which position must be inverted
		/// </summary>
		public List<ISIS.ISOAnalyzer.Data.MachineStructure.Axis> InversePosition { get; set; }

		/// <summary>
		/// If we are in Energy optimization mode or not
		/// </summary>
		public bool EnergyOptimization { get; set; }

		/// <summary>
		/// List of the locked zones
		/// </summary>
		public List<ISIS.ISOAnalyzer.Data.MachineActions.LockElement> LockElements { get; set; }

		/// <summary>
		/// the current tool compensation enabled
		/// </summary>
		public EnumToolCompensation ToolCompensation { get; set; }

		/// <summary>
		/// the current tool compensation binding type
		/// </summary>
		public EnumToolCompensationLinkType ToolCompensationBinding { get; set; }

		/// <summary>
		/// flag to say the interpretFunction for -G42/-G41, is the first movement after de "G40"
		/// </summary>		
		public bool FirstMoveAfterToolCompensationOff { get; set; }

		/// <summary>
		/// Added function to add a move when we have -G42/-G41, because we don't know where will be the tool compensation point
		/// </summary>
		public List<IInterpretableFunction> AddedMoveToToolCompensationOffFunction { get; set; }

		/// <summary>
		/// EnterUntilStop blockin or not blocking
		/// </summary>
		public bool ExactStop { get; set; }

		/// <summary>
		/// Indicates current G223 continuous mode binding type: corner or curve
		/// </summary>
		public int BindingTypeContinuousMode { get; set; }

		public bool StopAtEndMovement { get; set; }

		/// <summary>
		/// Indicates current G305 tuning axis acceleratation factor. 
		/// This factor is executed for axis acclereation of last executed (G1/G0) movement if this factor is different from 100%
		/// </summary>
		public int TuningAccelerationFactor { get; set; }

		/// <summary>
		/// Contains the polygoning parameters of the channel for not affect different programmed channels.
		/// </summary>
		public PolygoningParameters PolygoningParameters { get; set; }

		/// <summary>
		/// Indicates that a polygoning movement has been launched in current moment
		/// </summary>
		public bool PolygoningModeActive { get; set; }

		/// <summary>
		/// last modal function executed by a list of functions (mainly used by G66 definition)
		/// </summary>
		public IInterpretableFunction LastModalFunction { get; set; }

		private int m_Channel;

		public int Channel
		{
			get { return this.m_Channel; }
			set
			{
				this.m_Channel = value;
			}
		}

		public double Feed { get; set; }

		public EnumFeedMode FeedMode { get; set; }

		/// <summary>
		/// Feed reference spindle. 
		/// Only has sense for functions that have nominal speed parameter as Thread or Drill, Pecking cycles. Default should be master spindle
		/// </summary>
		public ISIS.ISOAnalyzer.Data.MachineStructure.Spindle FeedReferenceSpindle
		{
			get;
			set;
		}

		public bool RelativeMoveEnabled { get; set; }

		public bool MachineCoordinateActive { get; set; }

		/// <summary>
		/// flag for the G53, to say we are in Reference point return mode without return to original position.
		/// So if we are in G53 mode, if we have a G50 function, we should not do the TransformIsoDatosObnotecDatosPartprog call
		/// and open the DialogBox for ask the value that will change the actual position
		/// </summary>
		public bool G53ModeActive { get; set; }

		/// <summary>
		/// Channel active tool number
		/// </summary>
		public ActiveToolValue ActiveToolNumber { get; set; }

		/// <summary>
		/// Dictionary that contains all usable axes
		/// </summary>	
		private IDictionary<ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis>> m_UsableAxes { get; set; }

		/// <summary>
		/// READ ONLY. Enumerable dictionary pair with the Direction (Key) - (Item1: Index inside the geometry list, Item2: Axis object)
		/// </summary>
		public IEnumerable<KeyValuePair<ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis>>> UsableAxes
		{
			get
			{
				// An empty sequence is returned instead of null, so callers can enumerate without
				// checking. The sequence is a live view over the dictionary, not a copy.
				return m_UsableAxes?.AsEnumerable() ?? Enumerable.Empty<KeyValuePair<ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis>>>();
			}
		}

		public void ClearUsableAxes()
		{
			// This throws if m_UsableAxes is null. The constructor and both copy methods always
			// create it, so that only happens if nothing ever built it.
			this.m_UsableAxes.Clear();
		}

		public void RemoveOneUsableAxis(ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection _Direction)
		{
			if (this.m_UsableAxes.ContainsKey(_Direction))
			{
				this.m_UsableAxes.Remove(_Direction);
			}
		}

		public void AddOneUsableAxis(ISIS.ISOAnalyzer.Data.MachineStructure.Axis _Axis)
		{
			// Only one axis is kept per direction. The first one added stays, unless a later axis
			// for the same direction is the reference axis, which then replaces it. The stored
			// index is -1 when the axis has no AssociatedAxis.
			if (!this.m_UsableAxes.ContainsKey(_Axis.Direction))
			{
				this.m_UsableAxes.Add(_Axis.Direction, new Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis>((_Axis.AssociatedAxis?.AssociatedAxisIndex ?? -1), _Axis));
			}
			else if (_Axis.AxisRepresentation.IsFirstReference)
			{
				this.m_UsableAxes[_Axis.Direction] = new Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis>((_Axis.AssociatedAxis?.AssociatedAxisIndex ?? -1), _Axis);
			}
		}

		/// <summary>
		/// Return if the dictionary contains an usable axis with the direction like the parameter
		/// </summary>
		/// <param name="_Direction">Direction looking for</param>
		/// <returns>boolean value</returns>
		public bool ContainsUsableAxisDirection(ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection _Direction)
		{
			return this.m_UsableAxes.ContainsKey(_Direction);
		}

		public Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis> SearchChannelAxis(ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection _Direction)
		{
			Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis> _Return = null;
			if (this.m_UsableAxes.ContainsKey(_Direction))
			{
				// The key is known to be present, so this match always finds the entry.
				System.Collections.Generic.KeyValuePair<ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis>>? _FoundAxis = this.m_UsableAxes.FirstOrDefault((_Kvp) => (_Kvp.Key
					== _Direction));
				_Return = _FoundAxis.Value.Value;
			}
			return _Return;
		}

		public Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis> SearchChannelAxis(string _UsualName)
		{
			Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis> _Return = null;

			// Lookup is by UsualName first. The first match in dictionary order is taken if
			// several axes share the name.
			if (this.m_UsableAxes.Any((_Kvp) => _Kvp.Value.Item2.UsualName == _UsualName))
			{
				System.Collections.Generic.KeyValuePair<ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis>>? _FoundAxis = this.m_UsableAxes.FirstOrDefault((_Kvp) => (_Kvp.Value.Item2.UsualName
					== _UsualName));
				_Return = _FoundAxis.Value.Value;
			}

			System.Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis> _Result = _Return;
			// When no axis has that UsualName, the ConstructionSheetName is tried. If neither
			// matches, FirstOrDefault gives a default pair whose Value is null, so null is
			// returned.
			if (_Return == null)
			{
				System.Collections.Generic.KeyValuePair<ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis>>? _FoundAxis = this.m_UsableAxes.FirstOrDefault((_Kvp) => (_Kvp.Value.Item2.ConstructionSheetName
					== _UsualName));
				_Result = _FoundAxis.Value.Value;
			}

			return _Result;
		}

		public Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis> SearchChannelAxisByIncremental(string _IncrementalName)
		{
			Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis> _Return = null;
			// The first axis whose IncrementalName matches is returned, or null when none does.
			if (this.m_UsableAxes.Any((_Kvp) => _Kvp.Value.Item2.IncrementalName == _IncrementalName))
			{
				System.Collections.Generic.KeyValuePair<ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis>>? _FoundAxis = this.m_UsableAxes.FirstOrDefault((_Kvp) => (_Kvp.Value.Item2.IncrementalName
					== _IncrementalName));
				_Return = _FoundAxis.Value.Value;
			}
			return _Return;
		}

		public Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis> SearchChannelAxisByUsualName(string _UsualName)
		{
			Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis> _Return = null;
			// Same as the first lookup step of the string SearchChannelAxis, but without the
			// ConstructionSheetName fallback.
			if (this.m_UsableAxes.Any((_Kvp) => _Kvp.Value.Item2.UsualName == _UsualName))
			{
				System.Collections.Generic.KeyValuePair<ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis>>? _FoundAxis = this.m_UsableAxes.FirstOrDefault((_Kvp) => (_Kvp.Value.Item2.UsualName
					== _UsualName));
				_Return = _FoundAxis.Value.Value;
			}
			return _Return;
		}

		/// <summary>
		/// Keys are Axis objects shared with the machine structure, so lookups depend on the same
		/// instances being used.
		/// </summary>
		public IDictionary<ISIS.ISOAnalyzer.Data.MachineStructure.Axis, AxisRegister> AxisRegisters { get; set; }

		public bool TWPModeActive { get; set; }

		public bool RTCPMode { get; set; }

		/// <summary>
		/// Last G925 or G926 movement with all final parameters values calculated.
		/// </summary>
		public Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement LastMovementG925_G926 { get; set; }

		/// <summary>
		/// Indicates that threading mode has started but threading function execution has not started yet.
		/// </summary>
		public bool ThreadingActive { get; set; }

		/// <summary>
		/// Reference to the current threading block executed.
		/// </summary>
		public ISIS.ISOAnalyzer.Data.MachineActions.Threading.ThreadingBlockAction ThreadingBlock { get; set; }

		/// <summary>
		/// This is copied entry by entry into each snapshot, so the snapshot's dictionary is
		/// independent of the live one.
		/// </summary>
		public IDictionary<string, bool> ModeG950ToolSpindles { get; set; }

		/// <summary>
		/// Dictionary that relates the variable key with his value.
		/// </summary>
		public IDictionary<int, VariableValue> UserVariables { get; set; }
		/// <summary>
		/// Dictionary that relates the variable key with his value.
		/// </summary>
		public IDictionary<int, VariableValue> ChannelVariables { get; set; }
		/// <summary>
		/// Dictionary that relates the variable key with his value.
		/// </summary>
		public IDictionary<int, VariableValue> ChannelVariables1To33 { get; set; }
		/// <summary>
		/// Dictionary that relates the variable key with his value.
		/// </summary>
		public IDictionary<int, VariableValue> LocalVariables { get; set; }

		/// <summary>
		/// Set the value for the wished variable.
		/// This method is the only way to update common variable values.
		/// </summary>
		/// <param name="_VariableValue">New Variable value. This variable most contain key value.</param>
		public void SetUserVariableValue(VariableValue _VariableValue)
		{
			// The variable is stored under its Key, replacing any entry already there.
			if (this.UserVariables.ContainsKey((_VariableValue.Key)))
			{
				this.UserVariables[(_VariableValue.Key)] = _VariableValue;
			}
			else
			{
				this.UserVariables.Add((_VariableValue.Key), _VariableValue);
			}

			// The variable is also stored under its Value number, but only when that number is
			// above a threshold read from embedded data. An existing entry is replaced, and
			// otherwise a new one is added if the number is above a second threshold. Add throws
			// if that key already exists.
			if (_VariableValue.GlobalNumber > EmbeddedDataReader.ReadInt32(84976) && this.UserVariables.ContainsKey(_VariableValue.GlobalNumber))
			{
				this.UserVariables[(_VariableValue.GlobalNumber)] = _VariableValue;
			}
			else if (_VariableValue.GlobalNumber > EmbeddedDataReader.ReadInt32(84980))
			{
				this.UserVariables.Add((_VariableValue.GlobalNumber), _VariableValue);
			}

			// Both numbers the variable may be stored under are checked, so it is marked
			// communable if either one falls in the 32000 to 32999 range.
			SetIsCommunable((_VariableValue.Key), _VariableValue);
			SetIsCommunable((_VariableValue.GlobalNumber), _VariableValue);
		}

		/// <summary>
		/// Set the value for the wished variable.
		/// This method is the only way to update common variable values of one channel.
		/// </summary>
		/// <param name="_VariableValue">New Variable value. This variable most contain key value.</param>
		public void SetGlobalOneChannelVariableValue(VariableValue _VariableValue)
		{
			if (this.ChannelVariables.ContainsKey((_VariableValue.Key)))
			{
				this.ChannelVariables[(_VariableValue.Key)] = _VariableValue;
			}
			else
			{
				this.ChannelVariables.Add((_VariableValue.Key), _VariableValue);
			}

			if (_VariableValue.GlobalNumber > EmbeddedDataReader.ReadInt32(84984) && this.ChannelVariables.ContainsKey(_VariableValue.GlobalNumber))
			{
				this.ChannelVariables[(_VariableValue.GlobalNumber)] = _VariableValue;
			}
			else if (_VariableValue.GlobalNumber > EmbeddedDataReader.ReadInt32(84988))
			{
				this.ChannelVariables.Add((_VariableValue.GlobalNumber), _VariableValue);
			}

			SetIsCommunable((_VariableValue.Key), _VariableValue);
			SetIsCommunable((_VariableValue.GlobalNumber), _VariableValue);
		}

		/// <summary>
		/// Set the value for the wished variable.
		/// This method is the only way to update common variable values of one channel.
		/// </summary>
		/// <param name="_VariableValue">New Variable value. This variable most contain key value.</param>
		public void SetLocalVariableValue(VariableValue _VariableValue)
		{
			if (this.LocalVariables.ContainsKey((_VariableValue.Key)))
			{
				this.LocalVariables[(_VariableValue.Key)] = _VariableValue;
			}
			else
			{
				this.LocalVariables.Add((_VariableValue.Key), _VariableValue);
			}

			// Unlike the user and channel setters, local variables are always stored under their
			// Value number as well, with no threshold check.
			if (this.LocalVariables.ContainsKey((_VariableValue.GlobalNumber)))
			{
				this.LocalVariables[(_VariableValue.GlobalNumber)] = _VariableValue;
			}
			else
			{
				this.LocalVariables.Add((_VariableValue.GlobalNumber), _VariableValue);
			}

			SetIsCommunable((_VariableValue.Key), _VariableValue);
			SetIsCommunable((_VariableValue.GlobalNumber), _VariableValue);
		}

		/// <summary>
		/// Set if variable is communable or not.
		/// </summary>
		private void SetIsCommunable(int _Key, VariableValue _VariableValue)
		{
			// The flag is only ever set, never cleared. For example, key 32500 marks the variable
			// communable, key 33000 leaves the flag as it was, and both range bounds are
			// inclusive.
			_VariableValue.IsCommunable = _VariableValue.IsCommunable || (_Key >= 32000 && _Key <= 32999);
		}

		public EnumISOPlane ISOPlane { get; set; }

		public EnumISOPlane MemoIsoPlane { get; set; }

		public ComputeChamfer ChamferData { get; set; }

		public IList<IInterpretableFunction> PendingFunctions { get; set; }

		public IList<IInterpretableFunction> ChamferFunctions { get; set; }

		public bool IsInterpretationSuspended { get; set; }

		public bool AngleFunctionWithoutCoordinate { get; set; }

		public RotaryAxisState RotaryAxisState { get; set; }

		public AxisRegister PolarCoordinateLinearAxisRegister { get; set; }

		public AxisRegister PolarCoordinateRotaryAxisRegister { get; set; }

		public double PartRadiusBeforePolarCorrdinateON { get; set; }

		public int NextPolarCoordinateIdentifier { get; set; }

		public Dictionary<Type, FunctionData> FunctionData { get; set; }

		/// <summary>
		/// Get a saved function data.
		/// </summary>
		/// <typeparam name="T">Type of the function data to look for in FunctionData dictionary</typeparam>
		/// <returns>Trequired type</returns>
		public T GetFunctionData<T>() where T : FunctionData
		{
			// The dictionary is keyed by the exact type, so the data must have been stored under
			// typeof(T). A missing entry throws KeyNotFoundException rather than returning null.
			return (T)(this.FunctionData[typeof(T)]);
		}

		public double GrooveDrillingCycleReturnValue { get; set; }

		public double DiameterDrillingCycleReturnValue { get; set; }

		/// <summary>
		/// This is the snapshot most recently produced by GenerateSnapshotState. It decides whether
		/// the next snapshot copies all variables or only dirty ones.
		/// </summary>
		private InterpretationDataChannel m_LastSnapshot;

		/// <summary>
		/// This is the previous snapshot in the chain, or null for the first one. The variable
		/// lookups follow it until a key is found.
		/// </summary>
		protected InterpretationDataChannel ReferenceSnapshot { get; set; }

		/// <summary>
		/// Each mode and value starts from a setting read from embedded data. Collections always
		/// start empty and non-null, which the copy methods rely on when they call Add on the new
		/// instance.
		/// </summary>
		public InterpretationDataChannel()
		{
			this.AxisRegisters = new Dictionary<ISIS.ISOAnalyzer.Data.MachineStructure.Axis, AxisRegister>();
			this.m_UsableAxes = new Dictionary<ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis>>();
			this.PendingFunctions = new List<IInterpretableFunction>();
			this.ChamferFunctions = new List<IInterpretableFunction>();
			this.TWPModeActive = (EmbeddedDataReader.ReadInt32(85028) != 0);
			this.RTCPMode = (EmbeddedDataReader.ReadInt32(85032) != 0);
			this.ModeG950ToolSpindles = new Dictionary<string, bool>();
			this.ActiveToolNumber = new ActiveToolValue();
			this.EnergyOptimization = (EmbeddedDataReader.ReadInt32(85036) != 0);
			this.ActiveOscillationChipsBreaker = (EmbeddedDataReader.ReadInt32(85040) != 0);
			this.LastModalFunction = null;
			this.ISOPlane = (ISIS.ISOAnalyzer.Data.EnumISOPlane)EmbeddedDataReader.ReadInt32(85044);
			this.MemoIsoPlane = (ISIS.ISOAnalyzer.Data.EnumISOPlane)EmbeddedDataReader.ReadInt32(85048);
			this.FeedMode = (EnumFeedMode)EmbeddedDataReader.ReadInt32(85052);
			this.AdaptFeedToolCompensation = (EmbeddedDataReader.ReadInt32(85056) != 0);
			this.PolygoningModeActive = (EmbeddedDataReader.ReadInt32(85060) != 0);
			this.RotaryAxisState = new RotaryAxisState();
			this.PolarCoordinateLinearAxisRegister = null;
			this.PolarCoordinateRotaryAxisRegister = null;
			this.TuningAccelerationFactor = (EmbeddedDataReader.ReadInt32(85064));
			this.GrooveDrillingCycleReturnValue = EmbeddedDataReader.ReadDouble(85068);
			this.DiameterDrillingCycleReturnValue = EmbeddedDataReader.ReadDouble(85076);
			this.FunctionData = new Dictionary<Type, FunctionData>();
			this.UserVariables = new Dictionary<int, VariableValue>();
			this.ChannelVariables = new Dictionary<int, VariableValue>();
			this.ChannelVariables1To33 = new Dictionary<int, VariableValue>();
			this.LocalVariables = new Dictionary<int, VariableValue>();
			this.PolygoningParameters = new PolygoningParameters();
			this.FirstMoveAfterToolCompensationOff = (EmbeddedDataReader.ReadInt32(85084) != 0);
			this.ToolCompensation = (EnumToolCompensation)EmbeddedDataReader.ReadInt32(85088);
			this.ToolCompensationBinding = (EnumToolCompensationLinkType)EmbeddedDataReader.ReadInt32(85092);
			this.AddedMoveToToolCompensationOffFunction = new List<IInterpretableFunction>();
			this.NotAuthorizedToolChanged = (EmbeddedDataReader.ReadInt32(85096) != 0);
			this.AlreadyInvertedValue = (EmbeddedDataReader.ReadInt32(85100) != 0);
			// Feed is read as an integer and widened to double, so its starting value is always
			// whole.
			this.Feed = EmbeddedDataReader.ReadInt32(85104);
			this.StopThreadingOnTopEncoder = (EmbeddedDataReader.ReadInt32(85108) != 0);
			this.MachinePositionBeforeRTCPActivation = new Dictionary<ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, double>();
			this.LockElements = new List<ISIS.ISOAnalyzer.Data.MachineActions.LockElement>();
			this.SLOModeActivated = (EmbeddedDataReader.ReadInt32(85112) != 0);
			this.FeedReferenceSpindle = null;
			this.RelativeMoveEnabled = (EmbeddedDataReader.ReadInt32(85116) != 0);
			this.InverseGeometryPosition = new List<ISIS.ISOAnalyzer.Data.MachineStructure.Axis>();
			this.InversePosition = new List<ISIS.ISOAnalyzer.Data.MachineStructure.Axis>();
			this.SlaveLockingAxesNoMove = new List<ISIS.ISOAnalyzer.Data.MachineStructure.Axis>();
			this.Channel = EmbeddedDataReader.ReadInt32(85120);
			this.MachineCoordinateActive = (EmbeddedDataReader.ReadInt32(85124) != 0);
			this.G53ModeActive = (EmbeddedDataReader.ReadInt32(85128) != 0);
			this.LastMovementG925_G926 = null;
			this.ThreadingActive = (EmbeddedDataReader.ReadInt32(85132) != 0);
			this.AngleFunctionWithoutCoordinate = (EmbeddedDataReader.ReadInt32(85136) != 0);
			this.IsInterpretationSuspended = (EmbeddedDataReader.ReadInt32(85140) != 0);
			this.StopAtEndMovement = (EmbeddedDataReader.ReadInt32(85144) != 0);
		}

		#endregion

		/// <summary>
		/// Copy the current object and returns the copy result (deep-copy)
		/// </summary>		
		public InterpretationDataChannel GenerateSnapshotState()
		{
			// The new instance starts from constructor defaults, and every field copied below
			// overwrites them.
			InterpretationDataChannel _Return = new InterpretationDataChannel();

			_Return.BindingTypeContinuousMode = this.BindingTypeContinuousMode;
			_Return.LastSpindleSelected = this.LastSpindleSelected;
			_Return.ExactStop = this.ExactStop;
			_Return.FeedMode = this.FeedMode;
			// ChamferData, RotaryAxisState, PolygoningParameters, FeedReferenceSpindle,
			// LastMovementG925_G926 and the inverse and locking axis lists are assigned by
			// reference. A change made through the snapshot to one of these objects also shows in
			// the live state.
			_Return.ChamferData = this.ChamferData;
			// The active tool value is cloned, so later tool changes on the live state do not
			// alter the snapshot.
			_Return.ActiveToolNumber = (ActiveToolValue)((ICloneable)this.ActiveToolNumber).Clone();
			_Return.AxisRegisters = new Dictionary<ISIS.ISOAnalyzer.Data.MachineStructure.Axis, AxisRegister>();
			// A new dictionary is built, so adding or removing usable axes later does not affect
			// the snapshot. The tuples and Axis objects themselves are shared.
			_Return.m_UsableAxes = new Dictionary<ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis>>(this.m_UsableAxes);
			_Return.ISOPlane = this.ISOPlane;
			_Return.MemoIsoPlane = this.MemoIsoPlane;
			_Return.PartRadiusBeforePolarCorrdinateON = this.PartRadiusBeforePolarCorrdinateON;
			_Return.NextPolarCoordinateIdentifier = this.NextPolarCoordinateIdentifier;
			_Return.TWPModeActive = this.TWPModeActive;
			_Return.RTCPMode = this.RTCPMode;
			_Return.RotaryAxisState = this.RotaryAxisState;
			_Return.GrooveDrillingCycleReturnValue = this.GrooveDrillingCycleReturnValue;
			_Return.DiameterDrillingCycleReturnValue = this.DiameterDrillingCycleReturnValue;
			_Return.PolygoningModeActive = this.PolygoningModeActive;
			_Return.AdaptFeedToolCompensation = this.AdaptFeedToolCompensation;
			_Return.PolygoningParameters = this.PolygoningParameters;
			_Return.FirstMoveAfterToolCompensationOff = this.FirstMoveAfterToolCompensationOff;
			_Return.ToolCompensation = this.ToolCompensation;
			_Return.ToolCompensationBinding = this.ToolCompensationBinding;
			_Return.NotAuthorizedToolChanged = this.NotAuthorizedToolChanged;
			_Return.AlreadyInvertedValue = this.AlreadyInvertedValue;
			_Return.Feed = this.Feed;
			_Return.StopThreadingOnTopEncoder = this.StopThreadingOnTopEncoder;
			_Return.EnergyOptimization = this.EnergyOptimization;
			_Return.ActiveOscillationChipsBreaker = this.ActiveOscillationChipsBreaker;
			_Return.SLOModeActivated = this.SLOModeActivated;
			_Return.FeedReferenceSpindle = this.FeedReferenceSpindle;
			_Return.RelativeMoveEnabled = this.RelativeMoveEnabled;
			// The null-conditional keeps a missing polar register as null in the copy. Otherwise
			// the copy gets its own clone.
			_Return.PolarCoordinateLinearAxisRegister = (AxisRegister)this.PolarCoordinateLinearAxisRegister?.Clone();
			_Return.PolarCoordinateRotaryAxisRegister = (AxisRegister)this.PolarCoordinateRotaryAxisRegister?.Clone();
			_Return.InverseGeometryPosition = this.InverseGeometryPosition;
			_Return.InversePosition = this.InversePosition;
			_Return.SlaveLockingAxesNoMove = this.SlaveLockingAxesNoMove;
			// This links the new snapshot to the previous one, which is what lets the incremental
			// variable copy below stay small. It must point at the snapshot taken before this
			// call, which is why m_LastSnapshot is only replaced at the end.
			_Return.ReferenceSnapshot = this.m_LastSnapshot;
			_Return.Channel = this.Channel;
			_Return.G53ModeActive = this.G53ModeActive;
			_Return.LastMovementG925_G926 = this.LastMovementG925_G926;
			_Return.ThreadingActive = this.ThreadingActive;
			_Return.AngleFunctionWithoutCoordinate = this.AngleFunctionWithoutCoordinate;
			_Return.IsInterpretationSuspended = this.IsInterpretationSuspended;
			_Return.StopAtEndMovement = this.StopAtEndMovement;

			// Function lists are new lists holding the same function objects, so adding to or
			// removing from either list leaves the other unchanged.
			foreach (IInterpretableFunction _Function in this.AddedMoveToToolCompensationOffFunction)
			{
				_Return.AddedMoveToToolCompensationOffFunction.Add(_Function);
			}

			IEnumerator<KeyValuePair<string, bool>> _ModeKvpEnumerator = this.ModeG950ToolSpindles.GetEnumerator();
			while (_ModeKvpEnumerator.MoveNext())
			{
				_Return.ModeG950ToolSpindles.Add(_ModeKvpEnumerator.Current.Key, _ModeKvpEnumerator.Current.Value);
			}

			IEnumerator<IInterpretableFunction> _ChamferEnumerator = this.ChamferFunctions.GetEnumerator();
			while (_ChamferEnumerator.MoveNext())
			{
				_Return.ChamferFunctions.Add(_ChamferEnumerator.Current);
			}

			IEnumerator<KeyValuePair<ISIS.ISOAnalyzer.Data.MachineStructure.Axis, AxisRegister>> _AxisRegistersKvPEnumerator = this.AxisRegisters.GetEnumerator();
			while (_AxisRegistersKvPEnumerator.MoveNext())
			{
				// Axis keys are shared, but each register is cloned so later position updates on
				// the live state do not change the snapshot.
				_Return.AxisRegisters.Add(_AxisRegistersKvPEnumerator
					.Current
					.Key, (AxisRegister)_AxisRegistersKvPEnumerator.Current.Value.Clone());
			}

			foreach (KeyValuePair<Type, FunctionData> _KeyValuePair in this.FunctionData)
			{
				// Each function data entry must implement ICloneable. The cast throws otherwise.
				_Return.FunctionData.Add(_KeyValuePair.Key, (FunctionData)((ICloneable)_KeyValuePair.Value).Clone());
			}

			// With no earlier snapshot, every variable is copied so this snapshot can be the base
			// of the chain. Otherwise only variables flagged IsDirty are copied, and unchanged
			// ones are found through ReferenceSnapshot by the GetRecursive* and GetAll* methods. A
			// reader that looks only at this snapshot's own dictionaries will therefore see just
			// the changes. IsDirty is read here but never cleared.
			if (this.m_LastSnapshot == null)
			{
				foreach (KeyValuePair<int, VariableValue> _VariableKvp in this.UserVariables)
				{
					_Return.UserVariables[_VariableKvp.Key] = (VariableValue)((ICloneable)_VariableKvp.Value).Clone();

					// A variable can be stored under both its Key and its Value number. When an
					// entry's Value differs from its Key, it is also registered under its Key,
					// unless that key is already present in the copy.
					if (_VariableKvp.Value.Key != _VariableKvp.Value.GlobalNumber)
					{
						if (!_Return.UserVariables.ContainsKey(_VariableKvp.Value.Key))
						{
							_Return.UserVariables.Add(_VariableKvp.Value.Key, (VariableValue)((ICloneable)_VariableKvp.Value).Clone());
						}
					}

					// The communable flag is re-derived from the Value number. It is only ever
					// set, never cleared, so a flag already true on the original stays true.
					_Return.SetIsCommunable(_VariableKvp.Value.GlobalNumber, _VariableKvp.Value);
				}

				foreach (KeyValuePair<int, VariableValue> _VariableKvp in this.ChannelVariables)
				{
					_Return.ChannelVariables[_VariableKvp.Key] = (VariableValue)((ICloneable)_VariableKvp.Value).Clone();

					if (_VariableKvp.Value.Key != _VariableKvp.Value.GlobalNumber)
					{
						if (!_Return.ChannelVariables.ContainsKey(_VariableKvp.Value.Key))
						{
							_Return.ChannelVariables.Add(_VariableKvp.Value.Key, (VariableValue)((ICloneable)_VariableKvp.Value).Clone());
						}
					}

					_Return.SetIsCommunable(_VariableKvp.Value.GlobalNumber, _VariableKvp.Value);
				}

				foreach (KeyValuePair<int, VariableValue> _VariableKvp in this.ChannelVariables1To33)
				{
					_Return.ChannelVariables1To33[_VariableKvp.Key] = (VariableValue)((ICloneable)_VariableKvp.Value).Clone();

					if (_VariableKvp.Value.Key != _VariableKvp.Value.GlobalNumber)
					{
						if (!_Return.ChannelVariables1To33.ContainsKey(_VariableKvp.Value.Key))
						{
							_Return.ChannelVariables1To33.Add(_VariableKvp.Value.Key, (VariableValue)((ICloneable)_VariableKvp.Value).Clone());
						}
					}

					_Return.SetIsCommunable(_VariableKvp.Value.GlobalNumber, _VariableKvp.Value);
				}

				foreach (KeyValuePair<int, VariableValue> _VariableKvp in this.LocalVariables)
				{
					_Return.LocalVariables[_VariableKvp.Key] = (VariableValue)((ICloneable)_VariableKvp.Value).Clone();

					if (_VariableKvp.Value.Key != _VariableKvp.Value.GlobalNumber)
					{
						if (!_Return.LocalVariables.ContainsKey(_VariableKvp.Value.Key))
						{
							_Return.LocalVariables.Add(_VariableKvp.Value.Key, (VariableValue)((ICloneable)_VariableKvp.Value).Clone());
						}
					}

					_Return.SetIsCommunable(_VariableKvp.Value.GlobalNumber, _VariableKvp.Value);
				}
			}
			else
			{
				foreach (KeyValuePair<int, VariableValue> _VariableKvp in this.UserVariables)
				{
					if (_VariableKvp.Value.IsDirty)
					{
						_Return.UserVariables[_VariableKvp.Key] = (VariableValue)((ICloneable)_VariableKvp.Value).Clone();

						if (_VariableKvp.Value.Key != _VariableKvp.Value.GlobalNumber)
						{
							if (!_Return.UserVariables.ContainsKey(_VariableKvp.Value.Key))
							{
								_Return.UserVariables.Add(_VariableKvp.Value.Key, (VariableValue)((ICloneable)_VariableKvp.Value).Clone());
							}
						}

						_Return.SetIsCommunable(_VariableKvp.Value.GlobalNumber, _VariableKvp.Value);
					}
				}

				foreach (KeyValuePair<int, VariableValue> _VariableKvp in this.ChannelVariables)
				{
					if (_VariableKvp.Value.IsDirty)
					{
						_Return.ChannelVariables[_VariableKvp.Key] = (VariableValue)((ICloneable)_VariableKvp.Value).Clone();

						if (_VariableKvp.Value.Key != _VariableKvp.Value.GlobalNumber)
						{
							if (!_Return.ChannelVariables.ContainsKey(_VariableKvp.Value.Key))
							{
								_Return.ChannelVariables.Add(_VariableKvp.Value.Key, (VariableValue)((ICloneable)_VariableKvp.Value).Clone());
							}
						}

						_Return.SetIsCommunable(_VariableKvp.Value.GlobalNumber, _VariableKvp.Value);
					}
				}

				foreach (KeyValuePair<int, VariableValue> _VariableKvp in this.ChannelVariables1To33)
				{
					if (_VariableKvp.Value.IsDirty)
					{
						_Return.ChannelVariables1To33[_VariableKvp.Key] = (VariableValue)((ICloneable)_VariableKvp.Value).Clone();

						if (_VariableKvp.Value.Key != _VariableKvp.Value.GlobalNumber)
						{
							if (!_Return.ChannelVariables1To33.ContainsKey(_VariableKvp.Value.Key))
							{
								_Return.ChannelVariables1To33.Add(_VariableKvp.Value.Key, (VariableValue)((ICloneable)_VariableKvp.Value).Clone());
							}
						}

						_Return.SetIsCommunable(_VariableKvp.Value.GlobalNumber, _VariableKvp.Value);
					}
				}

				foreach (KeyValuePair<int, VariableValue> _VariableKvp in this.LocalVariables)
				{
					if (_VariableKvp.Value.IsDirty)
					{
						_Return.LocalVariables[_VariableKvp.Key] = (VariableValue)((ICloneable)_VariableKvp.Value).Clone();

						if (_VariableKvp.Value.Key != _VariableKvp.Value.GlobalNumber)
						{
							if (!_Return.LocalVariables.ContainsKey(_VariableKvp.Value.Key))
							{
								_Return.LocalVariables.Add(_VariableKvp.Value.Key, (VariableValue)((ICloneable)_VariableKvp.Value).Clone());
							}
						}

						_Return.SetIsCommunable(_VariableKvp.Value.GlobalNumber, _VariableKvp.Value);
					}
				}
			}

			// Recording the new snapshot here makes the next call copy only dirty variables and
			// chain to this one. The first call has no previous snapshot and takes the full-copy
			// branch.
			this.m_LastSnapshot = _Return;

			return _Return;
		}

		/// <summary>
		/// As GenerateSnapshotState does, but instead of returning a incremental reference snapshot, all items in data are assigned to the final result.
		/// </summary>
		public InterpretationDataChannel TakeLastFullState()
		{
			// This builds the same copy as GenerateSnapshotState, except that the variables are
			// taken from the whole chain.
			InterpretationDataChannel _Return = new InterpretationDataChannel();
			_Return.BindingTypeContinuousMode = this.BindingTypeContinuousMode;
			_Return.LastSpindleSelected = this.LastSpindleSelected;
			_Return.ExactStop = this.ExactStop;
			_Return.FeedMode = this.FeedMode;
			_Return.ChamferData = this.ChamferData;
			_Return.ActiveToolNumber = (ActiveToolValue)((ICloneable)this.ActiveToolNumber).Clone();
			_Return.AxisRegisters = new Dictionary<ISIS.ISOAnalyzer.Data.MachineStructure.Axis, AxisRegister>();
			_Return.m_UsableAxes = new Dictionary<ISIS.ISOAnalyzer.Data.MachineStructure.EnumAxisDirection, Tuple<int, ISIS.ISOAnalyzer.Data.MachineStructure.Axis>>(this.m_UsableAxes);
			_Return.ISOPlane = this.ISOPlane;
			_Return.MemoIsoPlane = this.MemoIsoPlane;
			_Return.PartRadiusBeforePolarCorrdinateON = this.PartRadiusBeforePolarCorrdinateON;
			_Return.NextPolarCoordinateIdentifier = this.NextPolarCoordinateIdentifier;
			_Return.TWPModeActive = this.TWPModeActive;
			_Return.RTCPMode = this.RTCPMode;
			_Return.RotaryAxisState = this.RotaryAxisState;
			_Return.GrooveDrillingCycleReturnValue = this.GrooveDrillingCycleReturnValue;
			_Return.DiameterDrillingCycleReturnValue = this.DiameterDrillingCycleReturnValue;
			_Return.PolygoningModeActive = this.PolygoningModeActive;
			_Return.AdaptFeedToolCompensation = this.AdaptFeedToolCompensation;
			_Return.ActiveOscillationChipsBreaker = this.ActiveOscillationChipsBreaker;
			_Return.PolygoningParameters = this.PolygoningParameters;
			_Return.FirstMoveAfterToolCompensationOff = this.FirstMoveAfterToolCompensationOff;
			_Return.ToolCompensation = this.ToolCompensation;
			_Return.ToolCompensationBinding = this.ToolCompensationBinding;
			_Return.NotAuthorizedToolChanged = this.NotAuthorizedToolChanged;
			_Return.AlreadyInvertedValue = this.AlreadyInvertedValue;
			_Return.Feed = this.Feed;
			_Return.StopThreadingOnTopEncoder = this.StopThreadingOnTopEncoder;
			_Return.EnergyOptimization = this.EnergyOptimization;
			_Return.SLOModeActivated = this.SLOModeActivated;
			_Return.FeedReferenceSpindle = this.FeedReferenceSpindle;
			_Return.RelativeMoveEnabled = this.RelativeMoveEnabled;
			_Return.PolarCoordinateLinearAxisRegister = (AxisRegister)this.PolarCoordinateLinearAxisRegister?.Clone();
			_Return.PolarCoordinateRotaryAxisRegister = (AxisRegister)this.PolarCoordinateRotaryAxisRegister?.Clone();
			_Return.InverseGeometryPosition = this.InverseGeometryPosition;
			_Return.InversePosition = this.InversePosition;
			_Return.SlaveLockingAxesNoMove = this.SlaveLockingAxesNoMove;
			_Return.ReferenceSnapshot = this.m_LastSnapshot;
			_Return.Channel = this.Channel;
			_Return.G53ModeActive = this.G53ModeActive;
			_Return.LastMovementG925_G926 = this.LastMovementG925_G926;
			_Return.ThreadingActive = this.ThreadingActive;
			_Return.AngleFunctionWithoutCoordinate = this.AngleFunctionWithoutCoordinate;
			_Return.IsInterpretationSuspended = this.IsInterpretationSuspended;
			_Return.StopAtEndMovement = this.StopAtEndMovement;

			foreach (IInterpretableFunction _Function in this.AddedMoveToToolCompensationOffFunction)
			{
				_Return.AddedMoveToToolCompensationOffFunction.Add(_Function);
			}

			IEnumerator<KeyValuePair<string, bool>> _ModeKvpEnumerator = this.ModeG950ToolSpindles.GetEnumerator();
			while (_ModeKvpEnumerator.MoveNext())
			{
				_Return.ModeG950ToolSpindles.Add(_ModeKvpEnumerator.Current.Key, _ModeKvpEnumerator.Current.Value);
			}

			IEnumerator<IInterpretableFunction> _ChamferEnumerator = this.ChamferFunctions.GetEnumerator();
			while (_ChamferEnumerator.MoveNext())
			{
				_Return.ChamferFunctions.Add(_ChamferEnumerator.Current);
			}

			IEnumerator<KeyValuePair<ISIS.ISOAnalyzer.Data.MachineStructure.Axis, AxisRegister>> _AxisRegistersKvPEnumerator = this.AxisRegisters.GetEnumerator();
			while (_AxisRegistersKvPEnumerator.MoveNext())
			{
				_Return.AxisRegisters.Add(_AxisRegistersKvPEnumerator
					.Current
					.Key, (AxisRegister)_AxisRegistersKvPEnumerator.Current.Value.Clone());
			}

			foreach (KeyValuePair<Type, FunctionData> _KeyValuePair in this.FunctionData)
			{
				_Return.FunctionData.Add(_KeyValuePair.Key, (FunctionData)((ICloneable)_KeyValuePair.Value).Clone());
			}

			// Variables are flattened from the whole snapshot chain and cloned, so the result
			// holds every variable without needing its chain. ReferenceSnapshot is still set
			// above, but lookups stop at the first match, which is always in this state's own
			// dictionaries. Unlike GenerateSnapshotState, this method does not change
			// m_LastSnapshot.
			Dictionary<int, VariableValue>.Enumerator _VariablesEnumerator = this.GetAllLocalVariables().GetEnumerator();
			while (_VariablesEnumerator.MoveNext())
			{
				_Return.LocalVariables.Add(_VariablesEnumerator.Current.Key, (VariableValue)((ICloneable)_VariablesEnumerator.Current.Value).Clone());
			}

			_VariablesEnumerator = this.GetAllChannelVariables().GetEnumerator();
			while (_VariablesEnumerator.MoveNext())
			{
				_Return.ChannelVariables.Add(_VariablesEnumerator.Current.Key, (VariableValue)((ICloneable)_VariablesEnumerator.Current.Value).Clone());
			}

			_VariablesEnumerator = this.GetAllChannelVariables1To33().GetEnumerator();
			while (_VariablesEnumerator.MoveNext())
			{
				_Return.ChannelVariables1To33.Add(_VariablesEnumerator.Current.Key, (VariableValue)((ICloneable)_VariablesEnumerator.Current.Value).Clone());
			}

			_VariablesEnumerator = this.GetAllUserVariables().GetEnumerator();
			while (_VariablesEnumerator.MoveNext())
			{
				_Return.UserVariables.Add(_VariablesEnumerator.Current.Key, (VariableValue)((ICloneable)_VariablesEnumerator.Current.Value).Clone());
			}
			return _Return;
		}

		/// <summary>
		/// Search for the User variable in all state and return the user variable value
		/// </summary>
		/// <param name="_Key">Key (id) of the variable that we want to retrieve</param>
		/// <returns>The variable value, or null if it is not found</returns>
		public VariableValue GetRecursiveUserVariableValue(int _Key, InterpretationDataChannel _Data = null)
		{
			// When _Data is given, the search starts from that state instead of this one.
			InterpretationDataChannel _CurrentState = _Data ?? this;
			// The walk goes from the given state back through each ReferenceSnapshot, so the
			// newest snapshot holding the key wins. A variable left unchanged since an earlier
			// snapshot is found further down the chain. Null is returned only when no state in the
			// chain has the key.
			for (; _CurrentState != null; _CurrentState = _CurrentState.ReferenceSnapshot)
			{

				if (_CurrentState.UserVariables.ContainsKey(_Key))
				{
					return _CurrentState.UserVariables[_Key];
				}
			}

			return null;
		}

		/// <summary>
		/// Search for the Channel variable in all state and return the channel variable value
		/// </summary>
		/// <param name="_Key">Key (id) of the variable that we want to retrieve</param>
		/// <returns>The variable value, or null if it is not found</returns>
		public VariableValue GetRecursiveChannelVariableValue(int _Key, InterpretationDataChannel _Data = null)
		{
			InterpretationDataChannel _CurrentState = _Data ?? this;
			for (; _CurrentState != null; _CurrentState = _CurrentState.ReferenceSnapshot)
			{

				if (_CurrentState.ChannelVariables.ContainsKey(_Key))
				{
					return _CurrentState.ChannelVariables[_Key];
				}
			}

			return null;
		}

		/// <summary>
		/// Search for the Channel variable in all state and return the channel variable value
		/// </summary>
		/// <param name="_Key">Key (id) of the variable that we want to retrieve</param>
		/// <returns>The variable value, or null if it is not found</returns>
		public VariableValue GetRecursiveChannelVariableValue1To33(int _Key, InterpretationDataChannel _Data = null)
		{
			InterpretationDataChannel _CurrentState = _Data ?? this;
			for (; _CurrentState != null; _CurrentState = _CurrentState.ReferenceSnapshot)
			{

				if (_CurrentState.ChannelVariables1To33.ContainsKey(_Key))
				{
					return _CurrentState.ChannelVariables1To33[_Key];
				}
			}

			return null;
		}

		/// <summary>
		/// Search for the Local variable in all state and return the local variable value
		/// </summary>
		/// <param name="_Key">Key (id) of the variable that we want to retrieve</param>
		/// <returns>The variable value, or null if it is not found</returns>
		public VariableValue GetRecursiveLocalVariableValue(int _Key, InterpretationDataChannel _Data = null)
		{
			InterpretationDataChannel _CurrentState = _Data ?? this;
			for (; _CurrentState != null; _CurrentState = _CurrentState.ReferenceSnapshot)
			{

				if (_CurrentState.LocalVariables.ContainsKey(_Key))
				{
					return _CurrentState.LocalVariables[_Key];
				}
			}

			return null;
		}

		/// <summary>
		/// Return all user variables saved in each data snapshot
		/// </summary>
		public Dictionary<int, VariableValue> GetAllUserVariables()
		{
			// Keys that appear in several snapshots are returned once, with the newest value.
			InterpretationDataChannel _CurrentState = this;
			Dictionary<int, VariableValue> _Return = new Dictionary<System.Int32, VariableValue>();
			while (_CurrentState != null)
			{
				IEnumerator<KeyValuePair<int, VariableValue>> _ChannelVariablesEnumerator = _CurrentState.UserVariables.GetEnumerator();
				while (_ChannelVariablesEnumerator.MoveNext())
				{
					KeyValuePair<int, VariableValue> _VarKvp = _ChannelVariablesEnumerator.Current;
					// The walk starts at this state and moves to older snapshots, so the first
					// value seen for a key is the newest one and later ones are skipped. The
					// returned dictionary holds the same VariableValue objects as the chain, not
					// clones.
					if (!_Return.ContainsKey(_VarKvp.Key))
					{
						_Return.Add(_VarKvp.Key, _VarKvp.Value);
					}
				}
				_CurrentState = _CurrentState.ReferenceSnapshot;
			}
			return _Return;
		}

		/// <summary>
		/// Return all channel variables saved in each data snapshot
		/// </summary>
		public Dictionary<int, VariableValue> GetAllChannelVariables()
		{
			InterpretationDataChannel _CurrentState = this;
			Dictionary<int, VariableValue> _Return = new Dictionary<Int32, VariableValue>();
			while (_CurrentState != null)
			{
				IEnumerator<KeyValuePair<int, VariableValue>> _ChannelVariablesEnumerator = _CurrentState.ChannelVariables.GetEnumerator();
				while (_ChannelVariablesEnumerator.MoveNext())
				{
					KeyValuePair<int, VariableValue> _VarKvp = _ChannelVariablesEnumerator.Current;
					if (!_Return.ContainsKey(_VarKvp.Key))
					{
						_Return.Add(_VarKvp.Key, _VarKvp.Value);
					}
				}
				_CurrentState = _CurrentState.ReferenceSnapshot;
			}
			return _Return;
		}

		/// <summary>
		/// Return all channel variables saved in each data snapshot
		/// </summary>
		public Dictionary<int, VariableValue> GetAllChannelVariables1To33()
		{
			InterpretationDataChannel _CurrentState = this;
			Dictionary<int, VariableValue> _Return = new Dictionary<Int32, VariableValue>();
			while (_CurrentState != null)
			{
				IEnumerator<KeyValuePair<int, VariableValue>> _ChannelVariablesEnumerator = _CurrentState.ChannelVariables1To33.GetEnumerator();
				while (_ChannelVariablesEnumerator.MoveNext())
				{
					KeyValuePair<int, VariableValue> _VarKvp = _ChannelVariablesEnumerator.Current;
					if (!_Return.ContainsKey(_VarKvp.Key))
					{
						_Return.Add(_VarKvp.Key, _VarKvp.Value);
					}
				}
				_CurrentState = _CurrentState.ReferenceSnapshot;
			}
			return _Return;
		}

		/// <summary>
		/// Return all local variables saved in each data snapshot
		/// </summary>
		public Dictionary<int, VariableValue> GetAllLocalVariables()
		{
			InterpretationDataChannel _CurrentState = this;
			Dictionary<int, VariableValue> _Return = new Dictionary<Int32, VariableValue>();
			while (_CurrentState != null)
			{
				IEnumerator<KeyValuePair<int, VariableValue>> _ChannelVariablesEnumerator = _CurrentState.LocalVariables.GetEnumerator();
				while (_ChannelVariablesEnumerator.MoveNext())
				{
					KeyValuePair<int, VariableValue> _VarKvp = _ChannelVariablesEnumerator.Current;
					if (!_Return.ContainsKey(_VarKvp.Key))
					{
						_Return.Add(_VarKvp.Key, _VarKvp.Value);
					}
				}
				_CurrentState = _CurrentState.ReferenceSnapshot;
			}
			return _Return;
		}
	}
}
