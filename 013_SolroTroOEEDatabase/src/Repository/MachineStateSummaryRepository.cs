/*
 * Repository for machine state summaries that loads each summary's alarm links, and the alarm
 * behind each link, whenever summaries are read, added or updated. Reads go through the context's
 * summary set, and every tracked result then has its AlarmMachineStateSummaries collection and
 * each link's Alarm reference loaded explicitly. Updates copy scalar values onto the existing
 * entity, then reconcile its alarm collection against the new one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolroTro.OEE.DataModel.State;
using SolroTro.OEE.Database.Context;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using SolroTro.OEE.Database.Utilities;

namespace SolroTro.OEE.Database.Repository
{
    public class MachineStateSummaryRepository : Repository<MachineStateSummary>, IMachineStateSummaryRepository
    {
        public MachineStateSummaryRepository(MachineStateContext _DbContext) : base(_DbContext)
        {
        }

        /// <summary>
        /// Typed view of the base repository's context, used for the summary set and for every
        /// Entry call below.
        /// </summary>
        public MachineStateContext MachineStateContext => m_DbContext as MachineStateContext;

        public override IEnumerable<MachineStateSummary> GetAll()
        {
            IQueryable<MachineStateSummary> machineStateSummaries = MachineStateContext.MachineStateSummaries.AsQueryable();
            // Loading alarms enumerates the query once here; the returned IQueryable is still
            // lazy, so a caller's enumeration runs it again and receives the tracked instances
            // already filled.
            LoadAlarms(machineStateSummaries);
            return machineStateSummaries;
        }

        public override IEnumerable<MachineStateSummary> Find(System.Linq.Expressions.Expression<Func<MachineStateSummary, bool>> _Predicate)
        {
            IQueryable<MachineStateSummary> machineStateSummaries = MachineStateContext.MachineStateSummaries.Where(_Predicate);
            LoadAlarms(machineStateSummaries);
            return machineStateSummaries;
        }

        public override MachineStateSummary GetById(int _Id)
        {
            // Find returns null when no summary has this key, and loading is skipped in that case.
            MachineStateSummary machineStateSummary = MachineStateContext.MachineStateSummaries.Find(new object[] { _Id });
            if (machineStateSummary != null)
            {
                LoadAlarms(machineStateSummary);
            }
            return machineStateSummary;
        }

        /// <summary>
        /// Builds a new summary by passing each state to AddState in list order; an empty list
        /// gives an empty summary, and nothing is added to the context.
        /// </summary>
        public MachineStateSummary CreateMachineStateSummary(IList<MachineStateBase> _MachineStates)
        {
            MachineStateSummary machineStateSummary = new MachineStateSummary();
            foreach(MachineStateBase machineState in _MachineStates)
            {
                machineStateSummary.AddState(machineState);
            }
            return machineStateSummary;
        }

        public override void Add(MachineStateSummary _Entity)
        {
            // A summary not yet known to the context is detached, so LoadAlarms leaves its own
            // alarm collection as it is before it is added.
            LoadAlarms(_Entity);
            base.Add(_Entity);
        }

        public override void AddRange(IEnumerable<MachineStateSummary> _Entities)
        {
            foreach (MachineStateSummary machineStateSummary in _Entities)
            {
                LoadAlarms(machineStateSummary);
            }
            base.AddRange(_Entities);
        }

        protected override void UpdateInternal(MachineStateSummary _ExistingEntity, MachineStateSummary _NewEntity)
        {
            // A null on either side makes the update a no-op.
            if (_ExistingEntity == null || _NewEntity == null)
            {
                return;
            }

            // Both sides are loaded so the comparison below sees complete alarm collections.
            LoadAlarms(_ExistingEntity);
            LoadAlarms(_NewEntity);

            // Copies simple attributes (MachineStateSummary is not Alarm aware, if you add a new Alarm column in the context you should manually copy it down)
            MachineStateContext.Entry(_ExistingEntity).CurrentValues.SetValues(_NewEntity);

            // Remove the Alarms in _ExistingEntity that don't exist in _NewEntity
            foreach (AlarmMachineStateSummary alarm in _ExistingEntity.AlarmMachineStateSummaries.Except(_NewEntity.AlarmMachineStateSummaries, new AlarmMachineStateSummaryEqualityComparer()).ToList())
            {
                // Removal walks a ToList snapshot, because removing from the collection while
                // enumerating it would throw.
                _ExistingEntity.AlarmMachineStateSummaries.Remove(alarm);
            }

            _ExistingEntity.AddAlarms(_NewEntity.AlarmMachineStateSummaries);
        }

        private void LoadAlarms(IQueryable<MachineStateSummary> _MachineStateSummaries)
        {
            // Enumerating the queryable executes it against the database.
            foreach (MachineStateSummary machineStateSummary in _MachineStateSummaries)
            {
                LoadAlarms(machineStateSummary);
            }
        }

        private void LoadAlarms(MachineStateSummary _MachineStateSummary)
        {
            // EF Core 1.1 left an untracked (new) summary as it was when loading its navigations;
            // later EF Core versions overwrite them, e.g. with null when no row matches, so
            // untracked summaries are left alone here as before.
            if (MachineStateContext.Entry(_MachineStateSummary).State == EntityState.Detached) return;
            // One query per summary for its alarm links, then one per link for its Alarm.
            MachineStateContext.Entry(_MachineStateSummary).Collection(s => s.AlarmMachineStateSummaries).Load();
            foreach (AlarmMachineStateSummary alarmMachineStateSummary in _MachineStateSummary.AlarmMachineStateSummaries)
            {
                MachineStateContext.Entry(alarmMachineStateSummary).Reference(a => a.Alarm).Load();
            }
        }
    }
}
