/*
 * Keeps stored stop codes and cached summaries consistent with the machine clock, and builds stop
 * code summaries over time ranges. Each method that touches the database opens and disposes its
 * own unit of work from the shared factory. Summaries are built from stop codes gathered per time
 * slot. Only whole local days, weeks, months or years are stored, and a later request with
 * identical bounds returns the stored row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolroTro.Common.Extensions;
using SolroTro.Common.Helpers;
using SolroTro.OEE.Database.UnitOfWork;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.DataModel.StopCode;

namespace SolroTro.OEE.Database.Service
{
    public class StopCodeService : ServiceBase
    {
        #region Constructor

        public StopCodeService(Context.DbContextFactory _DbContextFactory)
            : base(_DbContextFactory)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns true when the last stored stop code ends after the given time, meaning the clock
        /// now reads earlier than recorded data; returns false when there are no stop codes.
        /// </summary>
        public bool IsMachineTimeChanged(DateTime _CurrentTime)
        {
            var hasTimeBeenChanged = false;
            using (IUnitOfWork unitOfWork = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                var lastStopCode = unitOfWork.StopCodes.GetLastStopCode();
                if (lastStopCode != null && lastStopCode.EndDateTime > _CurrentTime)
                {
                    hasTimeBeenChanged = true;
                }
            }

            return hasTimeBeenChanged;
        }

        /// <summary>
        /// Rolls data back to an earlier time: later stop codes are removed, the one spanning the
        /// new time is cut to end there, and affected summaries are dropped, all written in one
        /// Complete call.
        /// </summary>
        public bool ChangeMachineTime(DateTime _NewDateTime)
        {
            var success = false;
            using (IUnitOfWork unitOfWork = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                // DateTime.MaxValue as the upper bound fetches every stop code that reaches past
                // the new time.
                var modifiedStopCodes = unitOfWork.StopCodes.GetStopCodesIntersectingWithDateTimeRange(_NewDateTime, DateTime.MaxValue);
                unitOfWork.StopCodes.RemoveRange(modifiedStopCodes.Where(s => s.StartDateTime >= _NewDateTime).ToList());
                // Only a stop code starting before the new time can span it; the others are
                // deleted above.
                var lastStopCode = modifiedStopCodes.FirstOrDefault(s => s.StartDateTime < _NewDateTime);
                if (lastStopCode != null)
                {
                    lastStopCode.EndDateTime = _NewDateTime;
                    unitOfWork.StopCodes.AddOrUpdate(lastStopCode);
                }

                // Stored summaries are returned as-is on an exact bounds match, so any ending
                // after the new time must be removed or they would still count the deleted stop
                // time.
                var dailySummariesInModifiedInterval = unitOfWork.StopCodeSummaries.Find(s => s.EndDateTime > _NewDateTime).ToList();
                unitOfWork.StopCodeSummaries.RemoveRange(dailySummariesInModifiedInterval);

                var modifications = unitOfWork.Complete();
                // Reports success when the rollback wrote rows.
                success = modifications > 0;
            }

            return success;
        }

        public StopCodeSummary CreateOrUpdateDailyStopCodeSummary(DateTime _DateTime, string _TimeZoneId)
        {
            // The range runs from midnight to the last tick before the next midnight. That is one
            // tick short of a full day, the span MustSaveSummary tests as daily.
            var dayStart = _DateTime.Date;
            var dayEnd = _DateTime.Date.AddDays(1).AddTicks(-1);

            return CreateOrUpdateStopCodeSummary(dayStart, dayEnd, _TimeZoneId);
        }

        public IList<StopCodeBase> GetStopCodesInDateTimeRange(DateTime _StartDateTime, DateTime _EndDateTime)
        {
            var stopCodes = new List<StopCodeBase>();
            var timeSlotService = new TimeSlotService(m_DbContextFactory);
            var timeSlots = timeSlotService.GetTimeSlotsWithoutOverlapInDateRange(_StartDateTime, _EndDateTime);

            using (IUnitOfWork unitOfWork = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                foreach (var timeSlot in timeSlots)
                {
                    // Only stop codes that meet a slot are fetched, and each is passed to Clip
                    // with that slot's bounds, so a stop code crossing two slots contributes one
                    // piece per slot.
                    var intersectingStopCodes = unitOfWork.StopCodes
                        .GetStopCodesIntersectingWithDateTimeRange(timeSlot.StartDateTime, timeSlot.EndDateTime)
                        .Select(s => s.Clip(timeSlot.StartDateTime, timeSlot.EndDateTime))
                        .ToList();

                    stopCodes.AddRange(intersectingStopCodes);
                }
            }

            return stopCodes;
        }


        public IList<StopCodeBase> GetStopCodesInIdRange(int _MinId, int _MaxId)
        {
            var stopCodes = new List<StopCodeBase>();

            using (IUnitOfWork unitOfWork = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                // ToList runs the query before the contexts are disposed at the end of the using
                // block.
                stopCodes = unitOfWork.StopCodes.GetStopCodesInIdRange(_MinId, _MaxId).ToList();
            }

            return stopCodes;
        }

        public StopCodeSummary CreateOrUpdateStopCodeSummary(DateTime _StartDateTime, DateTime _EndDateTime, string _TimeZoneId)
        {
            using (IUnitOfWork unitOfWork = new UnitOfWork.UnitOfWork(m_DbContextFactory))
            {
                // Bounds must match exactly; a matching stored summary is returned unchanged,
                // without recomputing.
                var dbSummary = unitOfWork.StopCodeSummaries.Find(s => s.StartDateTime == _StartDateTime && s.EndDateTime == _EndDateTime).FirstOrDefault();
                var existingDbSummaryId = dbSummary?.Id ?? 0;
                if (dbSummary != null)
                {
                    return dbSummary;
                }

                var stopCodes = GetStopCodesInDateTimeRange(_StartDateTime, _EndDateTime);
                // A range with no stop codes gives null, and nothing is stored.
                if (stopCodes.Count <= 0)
                {
                    return null;
                }

                dbSummary = unitOfWork.StopCodeSummaries.CreateStopCodeSummary(stopCodes);
                dbSummary.StartDateTime = _StartDateTime;
                dbSummary.EndDateTime = _EndDateTime;
                dbSummary.Id = existingDbSummaryId;

                // Spans of other lengths are returned computed but unsaved, so every request for
                // them recomputes.
                if (MustSaveSummary(_StartDateTime, _EndDateTime, _TimeZoneId))
                {
                    unitOfWork.StopCodeSummaries.AddOrUpdate(dbSummary);
                    unitOfWork.Complete();
                }

                return dbSummary;
            }
        }


        /// <summary>
        /// Treats both bounds as UTC and converts them to the given zone; an unknown zone id makes
        /// FindSystemTimeZoneById throw.
        /// </summary>
        private bool MustSaveSummary(DateTime _StartDateTime, DateTime _EndDateTime, string _TimeZoneId)
        {
            var timeZone = TimeZoneInfo.FindSystemTimeZoneById(_TimeZoneId);
            var localStartTime = TimeZoneInfo.ConvertTimeFromUtc(_StartDateTime, timeZone);
            var localEndTime = (DateTimeOffset)TimeZoneInfo.ConvertTimeFromUtc(_EndDateTime, timeZone);
            // Lengths are differences between local clock times, compared through the two-argument
            // Equals extension with one second; the daily span of a day minus one tick depends on
            // that argument.
            var duration = localEndTime - localStartTime;

            // Daily
            if (duration.Equals(TimeSpan.FromDays(1), TimeSpan.FromSeconds(1)))
            {
                return true;
            }

            // Weekly
            if (duration.Equals(TimeSpan.FromDays(7), TimeSpan.FromSeconds(1)))
            {
                return true;
            }

            // Monthly
            if (localStartTime.Day == 1 && duration.Equals(TimeSpan.FromDays(DateTime.DaysInMonth(localStartTime.Year, localStartTime.Month)), TimeSpan.FromSeconds(1)))
            {
                return true;
            }

            // Yearly
            if (localStartTime.Day == 1 && localStartTime.Month == 1 && duration.Equals((localStartTime.Date.AddYears(1).AddTicks(-1) - localStartTime.Date), TimeSpan.FromSeconds(1)))
            {
                return true;
            }

            // Monthly needs a start on the 1st and that month's length, e.g. 30 days for a 30-day
            // month; yearly needs a start on 1 January and a length of one year minus a tick.
            return false;
        }
        #endregion
    }
}
