/*
 * Maintains machine-state history and the summaries and indicators derived from it. Each method
 * works through a unit of work created from the shared context factory. Indicator requests first
 * go through CreateOrUpdateMachineStateSummary. That method reads states clipped to the merged
 * time slots from TimeSlotService. New summaries and indicators are stored only for ranges
 * MustSaveSummary accepts. ChangeMachineTime rolls history back to a new clock time by removing or
 * trimming states and deleting later summaries and indicators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.DataModel.State;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.Database.UnitOfWork;
using SolroTro.OEE.DataModel.StopCode;
using System.Linq.Expressions;
using SolroTro.Common.Extensions;
using Microsoft.EntityFrameworkCore;

namespace SolroTro.OEE.Database.Service
{
    public class MachineStateService : ServiceBase
    {
        public MachineStateService(DbContextFactory _DbContextFactory)
            :base(_DbContextFactory)
        {
        }

        /// <summary>
        /// True only when the state from GetLastMachineState ends after the given time, meaning the
        /// clock now reads earlier than recorded history. Returns false when no state is stored.
        /// </summary>
        public bool IsMachineTimeChanged(DateTime _CurrentTime)
        {
            bool changed = false;
            using (var uow = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                MachineStateBase lastMachineState = uow.MachineStates.GetLastMachineState();
                if (lastMachineState != null && lastMachineState.EndDateTime > _CurrentTime)
                    changed = true;
            }
            return changed;
        }

        public bool ChangeMachineTime(DateTime _NewDateTime)
        {
            bool succesful = false;

            using (var uow = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                // The range runs to DateTime.MaxValue, so every state reaching past the new time
                // is fetched. States starting at or after it are removed whole.
                IList<MachineStateBase> intersectingMachineStates = uow.MachineStates.GetMachineStatesIntersectingWithDateTimeRange(_NewDateTime, DateTime.MaxValue);
                uow.MachineStates.RemoveRange(intersectingMachineStates.Where(s => s.StartDateTime >= _NewDateTime).ToList());
                // The intersecting state that starts before the new time is cut short at the new
                // time. States queued for removal just above are not updated.
                MachineStateBase closestState = intersectingMachineStates.FirstOrDefault(s => s.StartDateTime < _NewDateTime);
                if (closestState != null)
                {
                    closestState.EndDateTime = _NewDateTime;
                    uow.MachineStates.AddOrUpdate(closestState);
                }

                // Summaries and indicators ending after the new time are deleted, not trimmed.
                // CreateOrUpdateMachineStateSummary returns a stored summary unchanged, so
                // deletion is what lets them be recomputed later.
                IList<MachineStateSummary> intersectingMachineStateSummaries = uow.MachineStateSummaries.Find(s => s.EndDateTime > _NewDateTime).ToList();
                uow.MachineStateSummaries.RemoveRange(intersectingMachineStateSummaries);

                IList<Indicator> intersectingIndicators = uow.Indicators.Find(i => i.EndDateTime > _NewDateTime).ToList();
                uow.Indicators.RemoveRange(intersectingIndicators);

                // Success is reported when Complete saves at least one row.
                succesful = uow.Complete() > 0;
            }

            return succesful;
        }

        /// <summary>
        /// The range runs from midnight to one tick before the next midnight. For example, 10:30
        /// gives 00:00:00 to 23:59:59.9999999 of that day. That is one tick short of a day, within
        /// the one-second tolerance of MustSaveSummary.
        /// </summary>
        public MachineStateSummary CreateOrUpdateDailyMachineStateSummary(DateTime _DateTime, string _TimeZoneId)
        {
            var start = _DateTime.Date;
            var end = _DateTime.Date.AddDays(1).AddTicks(-1);
            return CreateOrUpdateMachineStateSummary(start, end, _TimeZoneId);
        }

        /// <summary>
        /// States are collected per merged time slot and passed through Clip with that slot's
        /// bounds. Time outside every slot is left out. A state intersecting two slots is added
        /// once for each, and no slots gives an empty list.
        /// </summary>
        public IList<MachineStateBase> GetMachineStatesInDateTimeRange(DateTime _StartDateTime, DateTime _EndDateTime)
        {
            List<MachineStateBase> machineStates = new List<MachineStateBase>();

            TimeSlotService timeSlotService = new TimeSlotService(m_DbContextFactory);
            var timeSlots = timeSlotService.GetTimeSlotsWithoutOverlapInDateRange(_StartDateTime, _EndDateTime);
            using (var uow = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                foreach (TimeSlot timeSlot in timeSlots)
                {
                    IList<MachineStateBase> machineStatesIntersectingWithTimeSlot =
                        uow.MachineStates.GetMachineStatesIntersectingWithDateTimeRange(timeSlot.StartDateTime, timeSlot.EndDateTime)
                        .Select(s => s.Clip(timeSlot.StartDateTime, timeSlot.EndDateTime))
                        .ToList();
                    machineStates.AddRange(machineStatesIntersectingWithTimeSlot);
                }
            }

            return machineStates;
        }

        public IList<MachineStateBase> GetMachineStatesInIdRange(int _MinId, int _MaxId)
        {
            List<MachineStateBase> machineStates = new List<MachineStateBase>();

            using (var uow = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                // ToList runs the query before the unit of work is disposed.
                machineStates = uow.MachineStates.GetMachineStatesInIdRange(_MinId, _MaxId).ToList();
            }

            return machineStates;
        }
        
        public MachineStateSummary CreateOrUpdateMachineStateSummary(DateTime _StartDateTime, DateTime _EndDateTime, string _TimeZoneId)
        {
            MachineStateSummary stateSummary;
            int id;
            using (var uow = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                // A stored summary with exactly this start and end is returned without
                // recomputation.
                stateSummary = uow.MachineStateSummaries.Find(s => s.StartDateTime == _StartDateTime && s.EndDateTime == _EndDateTime).FirstOrDefault();
                id = stateSummary?.Id ?? 0;
                if (stateSummary != null)
                    return stateSummary;

                // With no states in any time slot, the method returns null and stores nothing.
                IList<MachineStateBase> machineStates = this.GetMachineStatesInDateTimeRange(_StartDateTime, _EndDateTime);
                if (machineStates.Count <= 0)
                    return null;

                stateSummary = uow.MachineStateSummaries.CreateMachineStateSummary(machineStates);
                stateSummary.StartDateTime = _StartDateTime;
                stateSummary.EndDateTime = _EndDateTime;
                stateSummary.Id = id;

                foreach (AlarmMachineStateSummary alarmMachineStateSummary in stateSummary.AlarmMachineStateSummaries)
                {
                    // Each alarm on the summary is replaced by the entity loaded by its id through
                    // this unit of work, so the saved summary refers to alarms tracked by this
                    // context.
                    alarmMachineStateSummary.Alarm = uow.Alarms.GetById(alarmMachineStateSummary.Alarm.Id);
                }

                // Summaries for other ranges are returned to the caller but not stored.
                if (MustSaveSummary(_StartDateTime, _EndDateTime, _TimeZoneId))
                {
                    uow.MachineStateSummaries.AddOrUpdate(stateSummary);
                    uow.Complete();
                }
            }

            return stateSummary;
        }

        public Indicator CreateOrUpdateIndicator(DateTime _StartDateTime, DateTime _EndDateTime, string _TimeZoneId)
        {
            // A range without machine states yields null here and no indicator.
            MachineStateSummary stateSummary = this.CreateOrUpdateMachineStateSummary(_StartDateTime, _EndDateTime, _TimeZoneId);
            if (stateSummary == null)
                return null;

            using (var uow = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                // GetDowntimeConfiguration may add a default configuration, which the Complete
                // calls below then also save.
                var downtimeConfiguration = uow.DowntimeConfiguration.GetDowntimeConfiguration();
                Indicator indicator = uow.Indicators.Find(i => i.StartDateTime == _StartDateTime && i.EndDateTime == _EndDateTime).FirstOrDefault();
                if (indicator != null)
                {
                    // These changes to the stored indicator are saved by calling Complete.
                    indicator.ActualOperationTime = stateSummary.GetActualOperationTime(downtimeConfiguration);
                    indicator.TheoreticalOutput = stateSummary.GetTheoreticalOutput();
                    indicator.ActualOutput = stateSummary.GetActualOutput();
                    indicator.PlannedProductionTime = stateSummary.GetPlannedProductionTime();
                    uow.Complete();
                }
                else
                {
                    // The new indicator takes its bounds from the summary, which match the
                    // requested range.
                    indicator = new Indicator(stateSummary.GetPlannedProductionTime(), stateSummary.GetActualOperationTime(downtimeConfiguration),
                        stateSummary.GetTheoreticalOutput(), stateSummary.GetActualOutput(), stateSummary.StartDateTime, stateSummary.EndDateTime);
                    // Like summaries, new indicators are stored only for accepted ranges. Others
                    // are returned unsaved and are recomputed on each later request.
                    if (MustSaveSummary(_StartDateTime, _EndDateTime, _TimeZoneId))
                    {
                        uow.Indicators.Add(indicator);
                        uow.Complete();
                    }
                }
                return indicator;
            }
        }

        /// <summary>
        /// A stored indicator for the exact range is returned as is, without refresh. Only a
        /// missing one is computed through CreateOrUpdateIndicator.
        /// </summary>
        public Indicator GetOrCreateIndicator(DateTime _StartDateTime, DateTime _EndDateTime, string _TimeZoneId)
        {
            Indicator indicator = null;

            using (var uow = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                indicator = uow.Indicators.Find(s => s.StartDateTime == _StartDateTime && s.EndDateTime == _EndDateTime).FirstOrDefault();
            }

            return indicator ?? this.CreateOrUpdateIndicator(_StartDateTime, _EndDateTime, _TimeZoneId);
        }

        /// <summary>
        /// Determines whether a summary of the given range is stored.
        /// </summary>
        /// <remarks>
        /// A summary is stored when the range, in the given time zone, covers a full day, week,
        /// month or year, with a tolerance of one second.
        /// </remarks>
        private bool MustSaveSummary(DateTime _StartDateTime, DateTime _EndDateTime, string _TimeZoneId)
        {
            // FindSystemTimeZoneById throws for an unknown id. ConvertTimeFromUtc treats both
            // times as UTC and throws for a DateTime whose Kind is Local.
            TimeZoneInfo timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(_TimeZoneId);
            DateTimeOffset start = TimeZoneInfo.ConvertTimeFromUtc(_StartDateTime, timeZoneInfo);
            DateTimeOffset end = TimeZoneInfo.ConvertTimeFromUtc(_EndDateTime, timeZoneInfo);
            // The day and week checks look only at length, so any 24-hour or 7-day span counts,
            // whatever time it starts.
            TimeSpan duration = end - start;

            //always save a summary if it is a full day or week
            if (duration.Equals(TimeSpan.FromDays(1), TimeSpan.FromSeconds(1)))
                return true;
            // A month must start on the 1st in local time and last that month's day count, within
            // one second. For example, a range starting on 1 April needs 30 days.
            if (duration.Equals(TimeSpan.FromDays(7), TimeSpan.FromSeconds(1)))
                return true;

            //save a summary if it is a full month
            if (start.Day == 1 && duration.Equals(TimeSpan.FromDays(DateTime.DaysInMonth(start.Year, start.Month)), TimeSpan.FromSeconds(1)))
                return true;

            //save a summary if it is a full year
            if (start.Day == 1 && start.Month == 1)
            {
                // The year target is one tick short of a year measured from the start's local
                // midnight. That is 365 days for a common year or 366 for a leap year, less a
                // tick.
                if (duration.Equals(start.Date.AddYears(1).AddTicks(-1) - start.Date, TimeSpan.FromSeconds(1)))
                    return true;
            }

            // Other lengths, such as a single shift, are computed on request but never stored.
            return false;
        }

    }
}
