using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.DataModel.State;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.Database.Utilities;

namespace SolroTro.OEE.Database.Repository
{
	/// <summary>
	/// Repository for machine state periods. Alarm states carry their AlarmMachineStateAlarms and
	/// each linked Alarm, so every read and write path here makes sure those are loaded.
	/// </summary>
	public class MachineStateRepository : Repository<MachineStateBase>, IMachineStateRepository
	{
		#region Constructor

		public MachineStateRepository(MachineStateContext _DbContext)
			: base(_DbContext)
		{
		}

		#endregion

		#region Override

		public override IEnumerable<MachineStateBase> GetAll()
		{
			var nonAlarmMachineStates = MachineStateContext.MachineStates.Where(s => !(s is AlarmMachineState));
			// Alarm states are read on their own through OfType with Include, so their alarms come
			// back eagerly. The other query excludes alarm states by type so no row is fetched twice.
			// Union and OrderBy then run in memory after ToList, giving one list sorted by
			// StartDateTime.
			var machineStates = MachineStateContext.MachineStates.OfType<AlarmMachineState>().Include(d => d.AlarmMachineStateAlarms).ThenInclude(a => a.Alarm)
				.ToList().Union(nonAlarmMachineStates.ToList()).OrderBy(s => s.StartDateTime);
			return machineStates.ToList();
		}

		public override MachineStateBase GetById(int _Id)
		{
			var machineState = MachineStateContext.MachineStates.Find(_Id);
			LoadAlarms(machineState);

			return machineState;
		}

		public override IEnumerable<MachineStateBase> Find(System.Linq.Expressions.Expression<Func<MachineStateBase, bool>> _Predicate)
		{
			IList<MachineStateBase> machineStates = MachineStateContext.MachineStates.Where(_Predicate).ToList();
			LoadAlarms(machineStates);

			return machineStates;
		}

		#endregion

		#region IMachineStateRepository

		public IList<MachineStateBase> GetMachineStatesInDateTimeRange(DateTime _StartDateTime, DateTime _EndDateTime)
		{
			var alarmMachineStates = (from s in MachineStateContext.MachineStates
				where !(s is AlarmMachineState) && s.StartDateTime >= _StartDateTime.ToUniversalTime() && s.EndDateTime <= _EndDateTime.ToUniversalTime()
				select s).ToList();

			var machineStates = MachineStateContext.MachineStates.OfType<AlarmMachineState>().Include(d => d.AlarmMachineStateAlarms)
				.ThenInclude(a => a.Alarm).Where(s => s.StartDateTime >= _StartDateTime.ToUniversalTime() && s.EndDateTime <= _EndDateTime.ToUniversalTime()).ToList().Union(alarmMachineStates).OrderBy(s => s.StartDateTime);

			return machineStates.ToList();
		}

		public IList<MachineStateBase> GetMachineStatesIntersectingWithDateTimeRange(DateTime _StartDateTime, DateTime _EndDateTime)
		{
			var alarmMachineStates = (from s in MachineStateContext.MachineStates
				where !(s is AlarmMachineState)
					&& !(_StartDateTime.ToUniversalTime() >= s.EndDateTime || s.StartDateTime >= _EndDateTime.ToUniversalTime())
				select s).AsNoTracking().ToList();

			var machineStates = MachineStateContext.MachineStates.OfType<AlarmMachineState>().Include(d => d.AlarmMachineStateAlarms).ThenInclude(a => a.Alarm)
				.Where(s => !(_StartDateTime.ToUniversalTime() >= s.EndDateTime || s.StartDateTime >=  _EndDateTime.ToUniversalTime()))
				.AsNoTracking().ToList().Union(alarmMachineStates).OrderBy(s => s.StartDateTime);

			return machineStates.ToList();
		}

		public IList<MachineStateBase> GetMachineStatesInIdRange(int _MinId, int _MaxId)
		{
			var alarmMachineStates = (from s in MachineStateContext.MachineStates
				where !(s is AlarmMachineState) && s.Id >= _MinId && s.Id <= _MaxId
				select s).AsNoTracking();

			var alarmMachineStatesList = alarmMachineStates.ToList();
			var machineStates = MachineStateContext.MachineStates.OfType<AlarmMachineState>().Include(d => d.AlarmMachineStateAlarms)
				.ThenInclude(a => a.Alarm).Where(s => s.Id >= _MinId && s.Id <= _MaxId).AsNoTracking().ToList()
				.Union(alarmMachineStatesList).OrderBy(s => s.StartDateTime);

			return machineStates.ToList();
		}

		public MachineStateBase GetLastMachineState()
		{
			// The row with the latest StartDateTime is returned. On an empty table this is null,
			// and LoadAlarms skips it because the type check fails.
			var machineState = MachineStateContext.MachineStates.OrderBy(s => s.StartDateTime).LastOrDefault();
			LoadAlarms(machineState);
			return machineState;
		}

		public AlarmMachineState CreateOrUpdateAlarmState(DateTime _StartDateTime, DateTime _EndDateTime, IList<Alarm> _Alarms, string _WorkOrderId)
		{
			AlarmMachineState alarmMachineState = null;

			// Existence is checked first with a no-tracking query. The record is then loaded
			// tracked so that changing EndDateTime or alarms is picked up on save. The match is on
			// the exact StartDateTime, so any other start value creates a new record.
			if (MachineStateContext.MachineStates.OfType<AlarmMachineState>().AsNoTracking().Any(s => s.StartDateTime == _StartDateTime))
			{
				//Get the existing record with alarms
				alarmMachineState = MachineStateContext.MachineStates.OfType<AlarmMachineState>().Include(d => d.AlarmMachineStateAlarms).ThenInclude(a => a.Alarm).FirstOrDefault(s => s.StartDateTime == _StartDateTime);
			}

			//If no record with this StartDateTime exists
			if (alarmMachineState == null)
			{
				//Create a new MachineState record
				alarmMachineState = new AlarmMachineState(_StartDateTime, _EndDateTime, new List<AlarmMachineStateAlarm>()) { WorkOrderId = _WorkOrderId};
				// The new record gets the alarms before Add, so Add loads them along with the
				// state.
				alarmMachineState.AddAlarms(_Alarms);
				Add(alarmMachineState);
			}
			else
			{
				// For an existing period only the alarms and EndDateTime change. WorkOrderId keeps
				// its first value.
				alarmMachineState.AddAlarms(_Alarms);
				//Update the EndDateTime of the existing record
				alarmMachineState.EndDateTime = _EndDateTime;
			}

			return alarmMachineState;
		}

		public OffMachineState CreateOrUpdateOffState(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
		{
			OffMachineState offMachineState = null;

			if (MachineStateContext.MachineStates.OfType<OffMachineState>().AsNoTracking().Any(s => s.StartDateTime == _StartDateTime))
			{
				offMachineState = MachineStateContext.MachineStates.OfType<OffMachineState>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
			}

			//If no record with this StartDateTime exists
			if (offMachineState == null)
			{
				//Create a new MachineState record
				offMachineState = new OffMachineState(_StartDateTime, _EndDateTime) { WorkOrderId = _WorkOrderId };
				Add(offMachineState);
			}
			else
			{
				//Update the EndDateTime of the existing record
				offMachineState.EndDateTime = _EndDateTime;
			}

			return offMachineState;
		}

		public PowerOnMachineState CreateOrUpdatePowerOnState(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
		{
			PowerOnMachineState offMachineState = null;

			if (MachineStateContext.MachineStates.OfType<PowerOnMachineState>().AsNoTracking().Any(s => s.StartDateTime == _StartDateTime))
			{
				offMachineState = MachineStateContext.MachineStates.OfType<PowerOnMachineState>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
			}

			//If no record with this StartDateTime exists
			if (offMachineState == null)
			{
				//Create a new MachineState record
				offMachineState = new PowerOnMachineState(_StartDateTime, _EndDateTime) { WorkOrderId = _WorkOrderId };
				Add(offMachineState);
			}
			else
			{
				//Update the EndDateTime of the existing record
				offMachineState.EndDateTime = _EndDateTime;
			}

			return offMachineState;
		}

		public ProductionMachineState CreateOrUpdateProductionState(DateTime _StartDateTime, DateTime _EndDateTime, int _PartCount, int _MinimalPartTime, int _FeedOverride, int _SpindleOverride, string _WorkOrderId)
		{
			ProductionMachineState prodMachineState = null;

			if (MachineStateContext.MachineStates.OfType<ProductionMachineState>().AsNoTracking().Any(s => s.StartDateTime == _StartDateTime))
			{
				prodMachineState = MachineStateContext.MachineStates.OfType<ProductionMachineState>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
			}

			//If no record with this StartDateTime exists
			if (prodMachineState == null)
			{
				//Create a new MachineState record
				prodMachineState = new ProductionMachineState(_StartDateTime, _EndDateTime, _PartCount, _MinimalPartTime, _FeedOverride, _SpindleOverride) { WorkOrderId = _WorkOrderId };
				Add(prodMachineState);
			}
			else
			{
				//Update the EndDateTime of the existing record
				prodMachineState.EndDateTime = _EndDateTime;
				// Production counters are overwritten by the latest values, not summed, so callers
				// pass running totals.
				prodMachineState.FeedOverride = _FeedOverride;
				prodMachineState.MinimalPartTime = _MinimalPartTime;
				prodMachineState.PartCount = _PartCount;
				prodMachineState.SpindleOverride = _SpindleOverride;
			}

			return prodMachineState;
		}

		public SetupMachineState CreateOrUpdateSetupState(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
		{
			SetupMachineState setupMachineState = null;

			if (MachineStateContext.MachineStates.OfType<SetupMachineState>().AsNoTracking().Any(s => s.StartDateTime == _StartDateTime))
			{
				setupMachineState = MachineStateContext.MachineStates.OfType<SetupMachineState>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
			}

			//If no record with this StartDateTime exists
			if (setupMachineState == null)
			{
				//Create a new MachineState record
				setupMachineState = new SetupMachineState(_StartDateTime, _EndDateTime) { WorkOrderId = _WorkOrderId };
				Add(setupMachineState);
			}
			else
			{
				//Update the EndDateTime of the existing record
				setupMachineState.EndDateTime = _EndDateTime;

			}

			return setupMachineState;
		}

		public UnknownMachineState CreateOrUpdateUnknownState(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
		{
			UnknownMachineState unknownMachineState = null;

			if (MachineStateContext.MachineStates.OfType<UnknownMachineState>().AsNoTracking().Any(s => s.StartDateTime == _StartDateTime))
			{
				unknownMachineState = MachineStateContext.MachineStates.OfType<UnknownMachineState>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
			}

			//If no record with this StartDateTime exists
			if (unknownMachineState == null)
			{
				//Create a new MachineState record
				unknownMachineState = new UnknownMachineState(_StartDateTime, _EndDateTime) { WorkOrderId = _WorkOrderId };
				Add(unknownMachineState);
			}
			else
			{
				//Update the EndDateTime of the existing record
				unknownMachineState.EndDateTime = _EndDateTime;
			}

			return unknownMachineState;
		}

		public WarmUpMachineState CreateOrUpdateWarmUpState(DateTime _StartDateTime, DateTime _EndDateTime, string _WorkOrderId)
		{
			WarmUpMachineState warmUpMachineState = null;

			if (MachineStateContext.MachineStates.OfType<WarmUpMachineState>().AsNoTracking().Any(s => s.StartDateTime == _StartDateTime))
			{
				warmUpMachineState = MachineStateContext.MachineStates.OfType<WarmUpMachineState>().FirstOrDefault(s => s.StartDateTime == _StartDateTime);
			}

			//If no record with this StartDateTime exists
			if (warmUpMachineState == null)
			{
				//Create a new MachineState record
				warmUpMachineState = new WarmUpMachineState(_StartDateTime, _EndDateTime) { WorkOrderId = _WorkOrderId };
				Add(warmUpMachineState);
			}
			else
			{
				//Update the EndDateTime of the existing record
				warmUpMachineState.EndDateTime = _EndDateTime;
			}
				return warmUpMachineState;
		}

		public override void Add(MachineStateBase _Entity)
		{
			//When adding an alarm state, it comes from the machine with its related alarms having only id set
			//So it is needed to get from DB the actual alarms
			if (_Entity.MachineState != EnumMachineState.Alarm)
			{
				base.Add(_Entity);
				return;
			}

			// Alarm states arrive with alarms that have only their id set, so the linked rows are
			// loaded from the context before the state is added.
			var alarmMachineState = _Entity as AlarmMachineState;
			LoadAlarms(alarmMachineState);

			base.Add(alarmMachineState);
		}

		public override void AddRange(IEnumerable<MachineStateBase> _Entities)
		{

			//When adding an alarm state, it comes from the machine with its related alarms having only id set
			//So it is needed to get from DB the actual alarms
			foreach (var entity in _Entities)
			{
				// Only alarm states need their links loaded. Everything is then passed to the base
				// AddRange in one call.
				if (entity.MachineState == EnumMachineState.Alarm)
				{
					var alarmMachineState = entity as AlarmMachineState;
					LoadAlarms(alarmMachineState);
				}
			}
			
			base.AddRange(_Entities);
		}

		protected override void UpdateInternal(MachineStateBase _ExistingEntity, MachineStateBase _NewEntity)
		{
			// The update is silently skipped when either entity is null or the state kind differs,
			// because one kind cannot be turned into another in place.
			if (_ExistingEntity == null || _NewEntity == null || _NewEntity.MachineState != _ExistingEntity.MachineState) { return; }

			if (_NewEntity.MachineState != EnumMachineState.Alarm)
			{
				base.UpdateInternal(_ExistingEntity, _NewEntity);
				return;
			}

			var existingAlarmMachineState = _ExistingEntity as AlarmMachineState;
			var newAlarmMachineState = _NewEntity as AlarmMachineState;

			LoadAlarms(existingAlarmMachineState);
			LoadAlarms(newAlarmMachineState);

			//Update values, only updates non entity framework collection properties (need to remove/add in collection to do that)
			MachineStateContext.Entry(existingAlarmMachineState).CurrentValues.SetValues(newAlarmMachineState);

			//AlarmMachineStateAlarm: if the alarm was removed, remove it from the AlarmMachineStateAlarm 
			foreach (var alarmMachineStateAlarm in existingAlarmMachineState.AlarmMachineStateAlarms.Except(newAlarmMachineState.AlarmMachineStateAlarms, new AlarmMachineStateAlarmEqualityComparer()).ToList())
			{
				// Links missing from the new state, as judged by
				// AlarmMachineStateAlarmEqualityComparer, are removed. Except is copied with
				// ToList so the collection is not changed while it is being enumerated.
				existingAlarmMachineState.AlarmMachineStateAlarms.Remove(alarmMachineStateAlarm);
			}

			// Links are added after the removals, so alarms that both states share stay in the
			// collection.
			existingAlarmMachineState.AddAlarms(newAlarmMachineState.AlarmMachineStateAlarms);
		}

		private void LoadAlarms(IList<MachineStateBase> _MachineStates)
		{
			foreach (var machineState in _MachineStates.OfType<AlarmMachineState>())
			{
				LoadAlarms(machineState);
			}
		}

		private void LoadAlarms(AlarmMachineState _AlarmMachineState)
		{
			// An untracked (new or deserialized) state is not loaded from the database, which would
			// overwrite its links; each link whose alarm is untracked (a deserialized copy) gets the
			// stored alarm of the same AlarmId and Path instead, so adding the state does not
			// insert its alarms a second time. The alarms are stored before the state.
			if (MachineStateContext.Entry(_AlarmMachineState).State == EntityState.Detached)
			{
				foreach (var alarmMachineStateAlarm in _AlarmMachineState.AlarmMachineStateAlarms.Where(a => MachineStateContext.Entry(a.Alarm).State == EntityState.Detached))
				{
					alarmMachineStateAlarm.Alarm = MachineStateContext.Alarms.First(a => a.AlarmId == alarmMachineStateAlarm.Alarm.AlarmId && a.Path == alarmMachineStateAlarm.Alarm.Path);
				}
				return;
			}
			// This uses explicit loading: first the link collection, then each link's Alarm
			// reference. Without the second step Alarm stays unset on links that are not already
			// tracked.
			MachineStateContext.Entry(_AlarmMachineState).Collection(s => s.AlarmMachineStateAlarms).Load();
			foreach (var alarmMachineStateAlarm in _AlarmMachineState.AlarmMachineStateAlarms)
			{
				MachineStateContext.Entry(alarmMachineStateAlarm).Reference(a => a.Alarm).Load();
			}
		}

		private void LoadAlarms(MachineStateBase _MachineState)
		{
			// Non-alarm states and null pass through without any database access.
			if (_MachineState is AlarmMachineState)
			{
				LoadAlarms((AlarmMachineState)_MachineState);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// If the base context is of any other type, the as-cast yields null and every query here
		/// fails.
		/// </summary>
		public MachineStateContext MachineStateContext => m_DbContext as MachineStateContext;

		#endregion
	}
}
