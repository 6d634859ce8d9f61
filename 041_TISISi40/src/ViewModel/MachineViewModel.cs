/*
 * Presents one machine's monitoring data to a WPF view by fetching it through an OEEClient and
 * exposing the results as bindable properties and observable collections. Two thread-pool timers
 * drive periodic refreshes of the current state (every second) and the machine infos (every ten
 * seconds), while the summary, state-period and OEE-indicator refreshes run only when callers
 * invoke the Update methods with a time range. Each Update method runs the blocking client call on
 * a background task, then fills a collection and raises its ready flag. The ready flags feed
 * AllDataReady and IsUpdateInProgress, and PauseDataUpdate/ResumeDataUpdate gate every Update
 * method through one shared flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Obnotec.TISIS.Monitoring;
using TISIS.i40.Extensions;
using SolroTro.OEE.Client;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.DataModel.State;
using static SolroTro.ServiceInterface.DataModel.Alarm;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using Application = System.Windows.Application;

namespace TISIS.i40.ViewModel
{
	public class MachineViewModel : ViewModelBase
	{
		#region Consts

		private const int CURRENT_STATE_UPDATE_DELAY_MS = 1000;
		private const int MACHINE_INFOS_UPDATE_DELAY_MS = 10000;

		#endregion

		#region Class members

		/// <summary>
		/// These fields keep the timers referenced for the view model's lifetime, and Dispose stops
		/// them through them.
		/// </summary>
		private          Timer m_UpdateCurrentMachineStateTimer;
		private          Timer m_UpdateMachineInfosTimer;

		private          bool m_AllDataReady;
		private          EnumMachineState m_CurrentMachineState;
		private          bool m_CurrentStateReady;
		private          bool m_IsUpdateInProgress;
		private          int m_MachineId;
		private          bool m_MachineInfosReady;
		private          string m_MachineName;
		private          TRIMachine m_TRIMachine;
		private          EnumMachineType m_MachineType;
		private          double m_OEE;
		private          bool m_OEEValuesDataReady;
		private          bool m_StateDurationDataReady;
		private          bool m_StatePeriodDataReady;
		private          bool m_TimeSlotsReady;
		private          string m_DbFolder;
		/// <summary>
		/// Shared gate read at the start of each Update method; while false, those methods return
		/// before touching any ready flag or collection.
		/// </summary>
		private          bool m_UpdateAllData;
		private          bool m_IsConnected;

		#endregion

		#region Constructors

		/// <summary>
		/// m_DbFolder is assigned before TRIMachine because that property's setter calls
		/// InitOEEClient, which reads the folder.
		/// </summary>
		public MachineViewModel(TRIMachine _TRIMachine, string _DbFolder)
		{
			m_DbFolder = _DbFolder;

			TRIMachine = _TRIMachine;

			Init();
		}

		/// <summary>
		/// MachineId is set before TRIMachine = null so that InitOEEClient builds the offline
		/// client with this id.
		/// </summary>
		public MachineViewModel(int _MachineId, string _MachineName, string _DbFolder)
		{
			m_DbFolder = _DbFolder;

			MachineId   = _MachineId;
			MachineName = _MachineName;

			TRIMachine = null;

			Init();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Runs after OEEClient exists, because the timers start firing immediately and their
		/// callbacks call into the client.
		/// </summary>
		private void Init()
		{
			m_CurrentMachineState = EnumMachineState.Unknow;
			// Subscribing here lets every later Add re-hook duration items and recompute
			// DurationSum.
			StateDurations.CollectionChanged += HandleDurationsCollectionChanged;

			m_OEE = 0.0;

			m_UpdateAllData = true;

			// The three data flags start true so AllDataReady reflects no pending range query;
			// CurrentStateReady, MachineInfosReady and TimeSlotsReady start false.
			m_StateDurationDataReady = true;
			m_StatePeriodDataReady   = true;
			m_OEEValuesDataReady     = true;
			m_AllDataReady           = true;

			// A due time of 0 fires both callbacks right away on a thread-pool thread, then
			// repeats at the given period.
			m_UpdateCurrentMachineStateTimer = new Timer(UpdateCurrentStateCallback, null, 0, CURRENT_STATE_UPDATE_DELAY_MS);
			m_UpdateMachineInfosTimer =
				new Timer(UpdateMachineInfosTimerCallback, null, 0, MACHINE_INFOS_UPDATE_DELAY_MS);
		}

		public void PauseDataUpdate()
		{
			m_UpdateAllData = false;
		}

		public void ResumeDataUpdate()
		{
			m_UpdateAllData = true;
		}

		/// <summary>
		/// Replaces any existing client, so calling this again disposes the previous connection
		/// first.
		/// </summary>
		private void InitOEEClient()
		{
			OEEClient?.Dispose();

			if (TRIMachine == null)
			{
				// Without a machine the client is built offline with a placeholder host and port
				// 0, using the id from the second constructor.
				OEEClient = new OEEClient("0.0.0.0", 0, m_MachineId, m_DbFolder) {IsOnline = false};
			}
			else
			{
				// Port 0 is used while disconnected; TRIMachineOnPropertyChanged sets the real
				// port once the machine reports a connection.
				int lPort = TRIMachine.IsConnected ? TRIMachine.OEEServicePort : 0;
				OEEClient = new OEEClient(new Uri(TRIMachine.ServerURL).Host, lPort, TRIMachine.MachineId,
				                          m_DbFolder) {IsOnline = TRIMachine.IsConnected};
			}
		}

		public async void UpdateMachineStateSummary(DateTime _StartTime, DateTime _EndTime)
		{
			if (m_UpdateAllData == false) return;

			// Clearing the flag first also clears AllDataReady through the property setter until
			// the new summary is in place.
			StateDurationDataReady = false;

			MachineStateSummary lSummary = await GetMachineStateSummary(_StartTime, _EndTime);

			// Handlers are removed by hand because Clear raises a Reset event, and
			// HandleDurationsCollectionChanged only unhooks items on Remove.
			foreach (MachineStateDurationViewModel lDuration in StateDurations)
			{
				lDuration.PropertyChanged -= HandleStateDurationChanged;
			}

			StateDurations.Clear();
			// Each Add raises the collection event, which subscribes the new item and recomputes
			// DurationSum.
			foreach (MachineStateDurationViewModel lDurationViewModel in CreateStateDurationViewModels(lSummary))
			{
				StateDurations.Add(lDurationViewModel);
			}

			StateDurationDataReady = true;
		}

		/// <summary>
		/// Produces six durations in a fixed order, with info text only for Production (part count)
		/// and Alarm (alarm list); a null summary yields an empty list.
		/// </summary>
		private IList<MachineStateDurationViewModel> CreateStateDurationViewModels(MachineStateSummary _Summary)
		{
			IList<MachineStateDurationViewModel> lViewModels = new List<MachineStateDurationViewModel>();

			if (_Summary == null) return lViewModels;

			var lAlarms = _Summary.AlarmMachineStateSummaries.Select(s => s.Alarm).ToList();

			lViewModels.Add(new MachineStateDurationViewModel(_Summary.ProductionTime, EnumMachineState.Production,
			                                                  FormatStateInfo(EnumMachineState.Production,
			                                                                  _Summary.PartCount)));
			lViewModels.Add(new MachineStateDurationViewModel(_Summary.WarmUpTime, EnumMachineState.WarmUp, ""));
			lViewModels.Add(new MachineStateDurationViewModel(_Summary.SetupTime, EnumMachineState.Setup, ""));
			lViewModels.Add(new MachineStateDurationViewModel(_Summary.OffTime, EnumMachineState.Off, ""));
			lViewModels.Add(new MachineStateDurationViewModel(_Summary.PowerOnTime, EnumMachineState.PowerOn, ""));
			lViewModels.Add(new MachineStateDurationViewModel(_Summary.AlarmTime, EnumMachineState.Alarm,
			                                                  FormatStateInfo(EnumMachineState.Alarm, null, null, lAlarms)));

			return lViewModels;
		}

		public async Task<MachineStateSummary> GetMachineStateSummary(DateTime _StartTime, DateTime _EndTime)
		{
			// The blocking client call runs on a long-running task so the dispatcher thread stays
			// free; awaiting it from the UI thread resumes there.
			return await Task.Factory.StartNew(() =>
			                                   {
				                                   return OEEClient.GetMachineStateSummary(_StartTime,
				                                                                           _EndTime);
			                                   }, TaskCreationOptions.LongRunning);
		}

		public async void UpdateMachineStates(DateTime _StartTime, DateTime _EndTime)
		{
			if (m_UpdateAllData == false) return;

			StatePeriodDataReady = false;

			IList<MachineStateBase> lStates = await GetMachineStates(_StartTime, _EndTime);

			StatePeriods.Clear();

			foreach (MachineStateBase lMachineState in lStates)
			{
				var lInfo = FormatStateInfo(lMachineState);

				// Times are converted to local time for display here.
				StatePeriods.Add(new MachineStatePeriodViewModel(lMachineState.StartDateTime.ToLocalTime(),
				                                                 lMachineState.EndDateTime.ToLocalTime(), lMachineState.MachineState, lInfo, lMachineState.WorkOrderId));
			}

			StatePeriodDataReady = true;
		}

		public async Task<IList<MachineStateBase>> GetMachineStates(DateTime _StartTime, DateTime _EndTime)
		{
			return await Task.Factory.StartNew(() => { return OEEClient.GetMachineStates(_StartTime, _EndTime); },
			                                   TaskCreationOptions.LongRunning);
		}

		/// <summary>
		/// Builds the same period view models as UpdateMachineStates without touching StatePeriods,
		/// and keeps start and end times as returned, without ToLocalTime.
		/// </summary>
		public async Task<IList<MachineStatePeriodViewModel>> GetMachineStatePeriodViewModels(DateTime _StartTime,
			DateTime                                                                                   _EndTime)
		{
			IList<MachineStatePeriodViewModel> lMachineStates = new List<MachineStatePeriodViewModel>();

			foreach (MachineStateBase lMachineState in(await GetMachineStates(_StartTime, _EndTime)))
			{
				var lInfo = FormatStateInfo(lMachineState);
				lMachineStates.Add(new MachineStatePeriodViewModel(lMachineState.StartDateTime,
				                                                   lMachineState.EndDateTime, lMachineState.MachineState, lInfo, lMachineState.WorkOrderId));
			}

			return lMachineStates;
		}

		public async void UpdateDailyOEEIndicators(DateTime _StartTime, DateTime _EndTime)
		{
			if (m_UpdateAllData == false) return;

			OEEValuesDataReady = false;

			// Indicators are mapped one to one into the collection with local start and end times;
			// the end time is passed as given.
			IList<Indicator> lIndicator = await GetDailyOEEIndicators(_StartTime, _EndTime);

			OEEIndicators.Clear();

			foreach (Indicator lIndicatorDataModel in lIndicator)
			{
				OEEIndicators.Add(new OEEIndicatorViewModel(
					                  lIndicatorDataModel.PlannedProductionTime, lIndicatorDataModel.ActualOperationTime,
					                  lIndicatorDataModel.TheoreticalOutput, lIndicatorDataModel.ActualOutput,
					                  lIndicatorDataModel.OEE, lIndicatorDataModel.StartDateTime.ToLocalTime(),
					                  lIndicatorDataModel.EndDateTime.ToLocalTime()));
			}

			OEEValuesDataReady = true;
		}

		public async Task<IList<OEEIndicatorViewModel>> GetOEEIndicatorViewModels(DateTime _StartTime, DateTime _EndTime)
		{
			// The end time is passed through the Min extension with DateTime.Now before the query,
			// which UpdateDailyOEEIndicators does not do.
			_EndTime = _EndTime.Min(DateTime.Now);

			IList<OEEIndicatorViewModel> lIndicators = new List<OEEIndicatorViewModel>();

			IList<Indicator> lIndicator = await GetDailyOEEIndicators(_StartTime, _EndTime);

			foreach (Indicator lIndicatorDataModel in lIndicator)
			{
				lIndicators.Add(new OEEIndicatorViewModel(
					                lIndicatorDataModel.PlannedProductionTime, lIndicatorDataModel.ActualOperationTime,
					                lIndicatorDataModel.TheoreticalOutput, lIndicatorDataModel.ActualOutput,
					                lIndicatorDataModel.OEE, lIndicatorDataModel.StartDateTime.ToLocalTime(),
					                lIndicatorDataModel.EndDateTime.ToLocalTime()));
			}

			return lIndicators;
		}

		public async Task<IList<Indicator>> GetDailyOEEIndicators(DateTime _StartTime, DateTime _EndTime)
		{
			return await Task.Factory.StartNew(() =>
			                                   {
				                                   return OEEClient.GetDailyOeeIndicators(_StartTime,
				                                                                          _EndTime);
			                                   }, TaskCreationOptions.LongRunning);
		}

		/// <summary>
		/// Sets no ready flag; a null indicator leaves the previous OEE value in place.
		/// </summary>
		public async void UpdateOEEIndicator(DateTime _StartTime, DateTime _EndTime)
		{
			if (m_UpdateAllData == false) return;

			Indicator lIndicator = await GetOEEIndicator(_StartTime, _EndTime);

			if (lIndicator != null)
			{
				// ComputeOEE is called before reading OEE so the value reflects the indicator's
				// returned fields.
				lIndicator.ComputeOEE();
				OEE = lIndicator.OEE;
			}
		}

		public async Task<Indicator> GetOEEIndicator(DateTime _StartTime, DateTime _EndTime)
		{
			DateTime lMinEndTime = _EndTime.Min(DateTime.Now);

			return await Task.Factory.StartNew(() =>
			                                   {
				                                   return OEEClient.GetOEEIndicator(_StartTime,
				                                                                    lMinEndTime);
			                                   }, TaskCreationOptions.LongRunning);
		}

		/// <summary>
		/// Called from the one-second timer via the dispatcher, so CurrentStateReady toggles false
		/// then true on each successful tick.
		/// </summary>
		public async void UpdateCurrentState()
		{
			if (m_UpdateAllData == false) return;

			CurrentStateReady   = false;
			CurrentMachineState = await GetCurrentState();
			CurrentStateReady   = true;
		}

		public async Task<EnumMachineState> GetCurrentState()
		{
			return await Task.Factory.StartNew(() =>
			                                   {
				                                   var lSummary = OEEClient.GetCurrentState();
				                                   // A null answer from the client maps to Unknow
				                                   // rather than keeping the last state.
				                                   if (lSummary == null) return EnumMachineState.Unknow;

				                                   return lSummary.MachineState;
			                                   }, TaskCreationOptions.LongRunning);
		}

		public async void UpdateMachineInfos()
		{
			if (m_UpdateAllData == false) return;

			MachineInfosReady = false;

			MachineInfo lMachineInfos = await GetMachineInfos();

			// On a null answer MachineInfosReady stays false, which keeps IsUpdateInProgress true
			// until a later tick succeeds.
			if (lMachineInfos == null) return;

			MachineId         = lMachineInfos.MachineId;
			MachineName       = lMachineInfos.MachineName;
			MachineType       = lMachineInfos.MachineType;

			MachineInfosReady = true;
		}

		public async Task<MachineInfo> GetMachineInfos()
		{
			return await Task.Factory.StartNew(() =>
			                                   {
				                                   return OEEClient.GetMachineInfo();

			                                   }, TaskCreationOptions.LongRunning);
		}

		/// <summary>
		/// The time-slot methods below only wrap client calls on background tasks and change no
		/// view model state.
		/// </summary>
		public async Task<IList<TimeSlotSpecification>> GetTimeSlots(DateTime _StartDateTime, DateTime _EndDateTime)
		{
			return await Task.Factory.StartNew(() =>
			                                   {
				                                   return OEEClient.GetTimeSlotSpecificationsByDatetime(
					                                   _StartDateTime, _EndDateTime);
			                                   }, TaskCreationOptions.LongRunning);
		}

		public async Task<TimeSlotSpecification> CreateTimeSlotSpecification(
			TimeSlotSpecification _TimeSlotSpecification)
		{
			return await Task.Factory.StartNew(() =>
			                                   {
				                                   return OEEClient.InsertTimeSlotSpecification(_TimeSlotSpecification);
			                                   }, TaskCreationOptions.LongRunning);
		}

		public async Task<TimeSlotSpecification> UpdateTimeSlotSpecification(
			TimeSlotSpecification _TimeSlotSpecification)
		{
			return await Task.Factory.StartNew(() =>
			                                   {
				                                   return OEEClient.UpdateTimeSlotSpecification(_TimeSlotSpecification);
			                                   }, TaskCreationOptions.LongRunning);
		}

		public async Task<TimeSlotSpecification> ArchiveTimeSlotSpecification(
			TimeSlotSpecification _TimeSlotSpecification)
		{
			return await Task.Factory.StartNew(() =>
			                                   {
				                                   return
					                                   OEEClient.ArchiveTimeSlotSpecification(_TimeSlotSpecification);
			                                   }, TaskCreationOptions.LongRunning);
		}

		/// <summary>
		/// Stops both timers before disposing the client they call.
		/// </summary>
		public override void Dispose()
		{
			m_UpdateCurrentMachineStateTimer.Dispose();
			m_UpdateMachineInfosTimer.Dispose();
			OEEClient?.Dispose();
		}

		private void UpdateMachineInfosTimerCallback(object _State)
		{
			// Without a running WPF application there is no dispatcher to marshal to, so the tick
			// is skipped.
			if (Application.Current?.Dispatcher == null) return;

			// The Update methods touch bindable properties and collections, so they are run on the
			// dispatcher thread; BeginInvoke queues the call without blocking the timer thread.
			if (Application.Current.Dispatcher.CheckAccess())
			{
				UpdateMachineInfos();
			}
			else
			{
				Application.Current.Dispatcher.BeginInvoke(new Action(() => { UpdateMachineInfos(); }));
			}
		}

		private void UpdateCurrentStateCallback(object _State)
		{
			if (Application.Current?.Dispatcher == null) return;

			if (Application.Current.Dispatcher.CheckAccess())
			{
				UpdateCurrentState();
			}
			else
			{
				Application.Current.Dispatcher.BeginInvoke(new Action(() => { UpdateCurrentState(); }));
			}
		}

		/// <summary>
		/// Synchronized locks on this instance, since the ready setters can be reached from
		/// overlapping async continuations.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void CheckAllDataReady()
		{
			// Non-short-circuit & evaluates all three flags; TimeSlotsReady does not take part
			// here.
			AllDataReady = StatePeriodDataReady &
			               StateDurationDataReady &
			               OEEValuesDataReady;

			CheckIsUpdateInProgress();
		}

		[MethodImpl(MethodImplOptions.Synchronized)]
		private void CheckIsUpdateInProgress()
		{
			// An update counts as in progress unless AllDataReady and the other three ready flags
			// are all true.
			IsUpdateInProgress =
				!(AllDataReady &
				  MachineInfosReady &
				  CurrentStateReady &
				  TimeSlotsReady);
		}

		private void HandleDurationsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// The sum is recomputed for every collection action, including Reset from Clear.
			CalculateDurationSum();

			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (MachineStateDurationViewModel lDuration in e.NewItems)
				{
					// Added items get a Time-change handler so edits to one duration update
					// DurationSum.
					if (lDuration != null)
						lDuration.PropertyChanged += HandleStateDurationChanged;
				}
			}

			if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (MachineStateDurationViewModel lDuration in e.OldItems)
				{
					if (lDuration != null)
						lDuration.PropertyChanged -= HandleStateDurationChanged;
				}
			}
		}

		/// <summary>
		/// Production lines list part count and feed override when present; Alarm lines list one
		/// alarm each; other states give an empty string. For example, Production with a part count
		/// of 12 and no override gives "Number of parts: 12", since Trim drops the final newline.
		/// </summary>
		private string FormatStateInfo(EnumMachineState _MachineState, int? _PartCount,
			int?                                       _FeedOverride = null, IList<Alarm> _Alarms = null)
		{
			String lString = "";

			if (_MachineState == EnumMachineState.Production)
			{
				if (_PartCount != null)
					lString += String.Format("Number of parts: {0}\n", _PartCount);
				if (_FeedOverride != null)
					lString += String.Format("Override: {0}%\n", _FeedOverride);
			}
			else if (_MachineState == EnumMachineState.Alarm)
			{
				// Both callers pass a non-null alarm list for the Alarm state.
				foreach (Alarm lAlarm in _Alarms)
				{
					lString += String.Format("Alarm : {0} (path {1}) : {2}\n", lAlarm.AlarmId, lAlarm.Path,
					                         lAlarm.Message);
				}
			}

			return lString.Trim();
		}

		/// <summary>
		/// Pulls the alarms or the production counters from the concrete state type, then delegates
		/// to the overload above.
		/// </summary>
		private string FormatStateInfo(MachineStateBase _MachineState)
		{
			IList<Alarm> lAlarms    = new List<Alarm>();
			int?         lPartCount = null, lFeedOverride = null;

			if (_MachineState is AlarmMachineState)
			{
				lAlarms = ((AlarmMachineState) _MachineState).AlarmMachineStateAlarms
				                                              .Select(a => a.Alarm).ToList();
			}
			else if (_MachineState is ProductionMachineState)
			{
				var lMachineState = ((ProductionMachineState) _MachineState);

				lPartCount    = lMachineState.PartCount;
				lFeedOverride = lMachineState.FeedOverride;
			}

			return FormatStateInfo(_MachineState.MachineState, lPartCount, lFeedOverride, lAlarms);
		}

		/// <summary>
		/// Counts occurrences of each numeric id in a semicolon-separated string; for "3;3;5" it
		/// returns the EnumAlarmType name of 3 with count 2, a newline, then the name of 5 with
		/// count 1.
		/// </summary>
		private string FormatAlarmsInfo(string _AlarmsString)
		{
			string                    lStr  = "";
			string[]                  lAlarms = _AlarmsString.Split(new[] {";"}, StringSplitOptions.RemoveEmptyEntries);
			Dictionary<int, Int32>    lAlarmMap;

			lAlarmMap = new Dictionary<int, int>();
			
			foreach (string lAlarm in lAlarms)
			{
				// Entries that are not integers raise FormatException and are skipped without
				// affecting the counts.
				try
				{
					int lAlarmId;
					lAlarmId = Convert.ToInt32(lAlarm);
					if (!lAlarmMap.ContainsKey(lAlarmId))
					{
						lAlarmMap.Add(lAlarmId, 1);
					}
					else
					{
						lAlarmMap[lAlarmId] += 1;
					}

				}
				catch (FormatException)
				{
					
				}
				
			}

			foreach (KeyValuePair<int,Int32> pair in lAlarmMap)
			{
				// The newline goes between entries only, so the result has no trailing separator.
				if (lStr != "")
					lStr += "\n";
				lStr += ((EnumAlarmType) pair.Key).ToString() + ": " + pair.Value;
			}
			return lStr;
		}

		private void HandleStateDurationChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only changes to Time affect the total, so other property notifications are ignored.
			if (e.PropertyName == "Time")
				CalculateDurationSum();
		}


		/// <summary>
		/// Sums the Time of all current durations; with times 10, 20 and 5 the result is 35.
		/// </summary>
		private void CalculateDurationSum()
		{
			double lSum = 0.0;
			foreach (MachineStateDurationViewModel lDuration in StateDurations)
			{
				lSum += lDuration.Time;
			}

			DurationSum = lSum;
			// DurationSum is an auto-property, so the change notification is raised here by hand.
			OnPropertyChanged("DurationSum");
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// The ready setters notify only on an actual change and then recompute the aggregate
		/// flags.
		/// </summary>
		public bool MachineInfosReady
		{
			get { return m_MachineInfosReady; }
			set
			{
				if (m_MachineInfosReady != value)
				{
					m_MachineInfosReady = value;
					OnPropertyChanged("MachineInfosReady");
					CheckIsUpdateInProgress();
				}
			}
		}

		public bool CurrentStateReady
		{
			get { return m_CurrentStateReady; }
			set
			{
				if (m_CurrentStateReady != value)
				{
					m_CurrentStateReady = value;
					OnPropertyChanged("CurrentStateReady");
					CheckIsUpdateInProgress();
				}
			}
		}

		/// <summary>
		/// Replaced by InitOEEClient whenever TRIMachine is set, so holders of an old reference may
		/// find it disposed.
		/// </summary>
		public OEEClient OEEClient { get; private set; }

		public ObservableCollection<MachineStateDurationViewModel> StateDurations { get; } =
			new ObservableCollection<MachineStateDurationViewModel>();

		public ObservableCollection<MachineStatePeriodViewModel> StatePeriods { get; } =
			new ObservableCollection<MachineStatePeriodViewModel>();

		public ObservableCollection<OEEIndicatorViewModel> OEEIndicators { get; } =
			new ObservableCollection<OEEIndicatorViewModel>();

		public String MachineName
		{
			get { return m_MachineName; }
			set
			{
				if (m_MachineName != value)
				{
					m_MachineName = value;
					OnPropertyChanged("MachineName");
				}
			}
		}

		public EnumMachineState CurrentMachineState
		{
			get { return m_CurrentMachineState; }
			set
			{
				if (m_CurrentMachineState != value)
				{
					m_CurrentMachineState = value;
					OnPropertyChanged("CurrentMachineState");
				}
			}
		}

		public Double OEE
		{
			get { return m_OEE; }
			set
			{
				if (m_OEE != value)
				{
					m_OEE = value;
					OnPropertyChanged("OEE");
				}
			}
		}

		public bool StatePeriodDataReady
		{
			get { return m_StatePeriodDataReady; }
			set
			{
				if (m_StatePeriodDataReady != value)
				{
					m_StatePeriodDataReady = value;
					OnPropertyChanged("StatePeriodDataReady");
					CheckAllDataReady();
				}
			}
		}

		public bool StateDurationDataReady
		{
			get { return m_StateDurationDataReady; }
			set
			{
				if (m_StateDurationDataReady != value)
				{
					m_StateDurationDataReady = value;
					OnPropertyChanged("StateDurationDataReady");
					CheckAllDataReady();
				}
			}
		}

		public bool OEEValuesDataReady
		{
			get { return m_OEEValuesDataReady; }
			set
			{
				if (m_OEEValuesDataReady != value)
				{
					m_OEEValuesDataReady = value;
					OnPropertyChanged("OEEValuesDataReady");
					CheckAllDataReady();
				}
			}
		}


		public bool IsUpdateInProgress
		{
			get { return m_IsUpdateInProgress; }
			set
			{
				if (m_IsUpdateInProgress != value)
				{
					m_IsUpdateInProgress = value;
					OnPropertyChanged("IsUpdateInProgress");
				}
			}
		}

		public bool AllDataReady
		{
			get { return m_AllDataReady; }
			set
			{
				if (m_AllDataReady != value)
				{
					m_AllDataReady = value;
					OnPropertyChanged("AllDataReady");
				}
			}
		}

		public Double DurationSum { get; private set; }

		public bool TimeSlotsReady
		{
			get { return m_TimeSlotsReady; }
			set
			{
				if (m_TimeSlotsReady != value)
				{
					m_TimeSlotsReady = value;
					OnPropertyChanged("TimeSlotsReady");
					CheckAllDataReady();
				}
			}
		}

		/// <summary>
		/// MachineId, IsConnected and MachineType notify on every set, even if the value is
		/// unchanged.
		/// </summary>
		public int MachineId
		{
			get { return m_MachineId; }
			set
			{
				m_MachineId = value;
				OnPropertyChanged("MachineId");
			}
		}

		public bool IsConnected
		{
			get { return m_IsConnected; }
			set
			{
				m_IsConnected = value;
				OnPropertyChanged("IsConnected");
			}
		}

		public EnumMachineType MachineType
		{
			get { return m_MachineType; }
			set
			{
				m_MachineType = value;
				OnPropertyChanged("MachineType");
			}
		}

		/// <summary>
		/// Each set, even with the same machine, rebuilds the OEE client and moves the change
		/// subscription to the new machine.
		/// </summary>
		public TRIMachine TRIMachine
		{
			get { return m_TRIMachine; }
			set
			{
				if (m_TRIMachine != null)
				{
					m_TRIMachine.PropertyChanged -= TRIMachineOnPropertyChanged;
				}

				m_TRIMachine = value;
				OnPropertyChanged("TRIMachine");

				InitOEEClient();

				if (m_TRIMachine != null)
				{
					m_TRIMachine.PropertyChanged += TRIMachineOnPropertyChanged;

					// Id, name and connection are copied from the machine only when one is given;
					// a null machine keeps the previous values.
					MachineId   = m_TRIMachine.MachineId;
					MachineName = m_TRIMachine.DiscoveryMachineName;
					IsConnected = m_TRIMachine.IsConnected;
				}
			}
		}

		/// <summary>
		/// Keeps the id, name and connection state in step with the machine.
		/// </summary>
		private void TRIMachineOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs)
		{
			if (_PropertyChangedEventArgs.PropertyName.Equals(nameof(TRIMachine.MachineId)))
			{
				MachineId = TRIMachine.MachineId;
			}
			else if (_PropertyChangedEventArgs.PropertyName.Equals(nameof(TRIMachine.DiscoveryMachineName)))
			{
				MachineName = TRIMachine.DiscoveryMachineName;
			}
			else if (_PropertyChangedEventArgs.PropertyName.Equals(nameof(TRIMachine.IsConnected)))
			{
				if (IsConnected != TRIMachine.IsConnected)
				{
					IsConnected = TRIMachine.IsConnected;
				}

				// Only a change in connection toggles the client's online state; going offline
				// leaves the client's Port as it was.
				if (OEEClient != null && TRIMachine.IsConnected != OEEClient.IsOnline)
				{
					OEEClient.IsOnline = TRIMachine.IsConnected;
					if (TRIMachine.IsConnected)
					{
						OEEClient.Port = TRIMachine.OEEServicePort;
					}
				}
			}
		}

		#endregion
	}
}
