/*
 * Describes working time that either happens once or repeats weekly on chosen weekdays, and turns
 * it into concrete UTC TimeSlot instances for a requested period.
 * GetTimeSlotsIntersectingWithDateTimeRange does the core work: it cuts each occurrence to the
 * validity window and the request, and for weekly slots also subtracts the exclusions.
 * DateTimeRangeIntersectsWith reuses it with an early exit. Weekly expansion runs through Ical.Net
 * with the stored zone ids, which must be resolvable by TimeZoneInfo.FindSystemTimeZoneById. The
 * copy constructor and Clone give deep copies of the exclusion list.
 */
using Ical.Net;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Runtime.Serialization;
using SolroTro.Common.Range;

namespace SolroTro.OEE.DataModel
{
    /// <summary>
    /// Defines a reusable time slot specification, that specifies:
    /// - Start time
    /// - End time
    /// - Recurrence (weekly or one time only)
    /// - A valid period during which the time slot specification will apply.
    /// </summary>
    [DataContract]
    public class TimeSlotSpecification : IEntity, ICloneable
    {
        #region private members

        private int m_Id;
        private EnumTimeSlotRecurrence m_Recurrence;
        /// <summary>
        /// Zone ids are the stored form; the StartTimeZoneInfo and EndTimeZoneInfo helpers look
        /// them up again on every get.
        /// </summary>
        private string m_StartTimeZoneInfoId;
        private string m_EndTimeZoneInfoId;
        /// <summary>
        /// Kept at UTC offset because the setters call ToUniversalTime, so local wall-clock time is
        /// recovered only by converting with the zone.
        /// </summary>
        private DateTimeOffset m_StartDateTime;
        private DateTimeOffset m_EndDateTime;
        private DateTime m_ValidFrom;
        private DateTime m_ValidUntil;
        /// <summary>
        /// Bit flags, so one slot may recur on several days.
        /// </summary>
        private EnumDayOfWeek m_RecurrenceDayOfWeek;
        private int m_RecurrenceInterval;
        private List<TimeSlotSpecificationExclusion> m_Exclusions;
        private string m_Label;

        #endregion

        #region constructor

        /// <summary>
        /// Sets RecurrenceInterval to 1 (every week), starts an empty exclusion list and defaults
        /// both zones. RecurrenceDayOfWeek stays at 0, for which HasDayOfWeekFlag reports no day,
        /// so a weekly slot built here has no occurrences until days are set.
        /// </summary>
        public TimeSlotSpecification(DateTimeOffset _StartDateTime, DateTimeOffset _EndDateTime, EnumTimeSlotRecurrence _Recurrence, DateTime _ValidFrom, DateTime _ValidUntil, string _Label)
        {
            this.StartDateTime = _StartDateTime;
            this.EndDateTime = _EndDateTime;
            this.Recurrence = _Recurrence;
            this.ValidFrom = _ValidFrom;
            this.ValidUntil = _ValidUntil;
            this.Label = _Label;

            this.RecurrenceInterval = 1;
            this.Exclusions = new List<TimeSlotSpecificationExclusion>();

            // FindSystemTimeZoneById throws TimeZoneNotFoundException when the host does not know
            // this id.
            this.StartTimeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time");
            this.EndTimeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time");
        }

        /// <summary>
        /// Same as above, without a label.
        /// </summary>
        public TimeSlotSpecification(DateTimeOffset _StartDateTime, DateTimeOffset _EndDateTime, EnumTimeSlotRecurrence _Recurrence, DateTime _ValidFrom, DateTime _ValidUntil)
            : this(_StartDateTime, _EndDateTime, _Recurrence, _ValidFrom, _ValidUntil, null)
        {
        }

        /// <summary>
        /// Chains to the main constructor, then overwrites Id, interval, weekday flags and both
        /// zones, which that constructor had set to defaults.
        /// </summary>
        public TimeSlotSpecification(TimeSlotSpecification _TimeSlotSpecification) :
            this(_TimeSlotSpecification.StartDateTime, _TimeSlotSpecification.EndDateTime, _TimeSlotSpecification.Recurrence,
                 _TimeSlotSpecification.ValidFrom, _TimeSlotSpecification.ValidUntil, _TimeSlotSpecification.Label)
        {
            this.Id = _TimeSlotSpecification.Id;
            this.RecurrenceInterval = _TimeSlotSpecification.RecurrenceInterval;
            this.RecurrenceDayOfWeek = _TimeSlotSpecification.RecurrenceDayOfWeek;
            this.StartTimeZoneInfo = _TimeSlotSpecification.StartTimeZoneInfo;
            this.EndTimeZoneInfo = _TimeSlotSpecification.EndTimeZoneInfo;

            // Each exclusion is cloned, so source and copy share no exclusion objects. Each clone
            // is pointed at this Id (copied from the source) and gets Id 0, the value AddExclusion
            // treats as new.
            foreach (TimeSlotSpecificationExclusion tse in _TimeSlotSpecification.Exclusions)
            {
                TimeSlotSpecificationExclusion copiedExclusion = (TimeSlotSpecificationExclusion)tse.Clone();
                copiedExclusion.TimeSlotSpecificationId = this.Id;
                copiedExclusion.Id = 0;

                this.Exclusions.Add(copiedExclusion);
            }
        }

        /// <summary>
        /// Leaves both zone ids null, so the zone helpers throw until they are set.
        /// RecurrenceInterval stays 0.
        /// </summary>
        public TimeSlotSpecification()
        {
            this.Exclusions = new List<TimeSlotSpecificationExclusion>();
        }

        #endregion

        #region public methods

        /// <summary>
        /// A null sequence is ignored. Each item goes through AddExclusion, so null items and Ids
        /// already present are skipped.
        /// </summary>
        public void AddExclusions(IEnumerable<TimeSlotSpecificationExclusion> _Exclusions)
        {
            if (_Exclusions == null)
            {
                return;
            }

            foreach (TimeSlotSpecificationExclusion tse in _Exclusions)
            {
                this.AddExclusion(tse);
            }
        }

        public void AddExclusion(TimeSlotSpecificationExclusion _Exclusion)
        {
            if (_Exclusion == null)
            {
                return;
            }

            // Duplicates are detected by Id only; new exclusions with Id 0 are always added.
            if (_Exclusion.Id != 0 && this.Exclusions.Any(e => e.Id == _Exclusion.Id))
            {
                return;
            }

            this.Exclusions.Add(_Exclusion);
        }

        /// <summary>
        /// The weekly case stops after the first occurrence that yields slots; the one-time case
        /// yields at most one slot anyway.
        /// </summary>
        public bool DateTimeRangeIntersectsWith(DateTime _StartDateTime, DateTime _EndDateTime)
        {
            return this.GetTimeSlotsIntersectingWithDateTimeRange(_StartDateTime, _EndDateTime, _BreakOnFirstFound: true).Count > 0;
        }

        /// <summary>
        /// A one-time slot gives at most one slot, the overlap of validity, stored span and
        /// request; exclusions are not applied there. A weekly slot gives, for each occurrence, its
        /// overlap with validity and request minus the exclusions, so one occurrence may yield
        /// several slots or none. Any other Recurrence value gives an empty list.
        /// </summary>
        public IList<TimeSlot> GetTimeSlotsIntersectingWithDateTimeRange(DateTime _StartDateTime, DateTime _EndDateTime, bool _BreakOnFirstFound = false)
        {
            IList<TimeSlot> occurrences = new List<TimeSlot>();

            // Each end is converted with its own zone, so the event's local wall-clock times
            // match the zone ids they are tagged with.
            DateTimeOffset convertedStartDateTime = TimeZoneInfo.ConvertTime(this.StartDateTime, this.StartTimeZoneInfo);
            DateTimeOffset convertedEndDateTime = TimeZoneInfo.ConvertTime(this.EndDateTime, this.EndTimeZoneInfo);

            // Made UTC so the request compares with ValidFrom, ValidUntil and the UTC occurrence
            // times.
            _StartDateTime = _StartDateTime.ToUniversalTime();
            _EndDateTime = _EndDateTime.ToUniversalTime();

            switch (this.Recurrence)
            {
                case EnumTimeSlotRecurrence.None:
                    {
                        // Example: validity 1 Jan–31 Dec, slot 3 Mar 06:00–14:00 UTC and request 3
                        // Mar 10:00–20:00 give one slot, 10:00–14:00. The ?. skips the second
                        // intersection when the first is null.
                        Range<DateTime> validRange = new Range<DateTime>(this.ValidFrom, this.ValidUntil);
                        IRange<DateTime> actualRange = new Range<DateTime>(this.StartDateTime.UtcDateTime, this.EndDateTime.UtcDateTime);
                        IRange<DateTime> requestRange = new Range<DateTime>(_StartDateTime, _EndDateTime);

                        IRange<DateTime> intersection = validRange.Intersect(actualRange)?.Intersect(requestRange);

                        if (intersection != null)
                        {
                            TimeSlot occurrence = new TimeSlot(this, intersection.Start, intersection.End);

                            occurrences.Add(occurrence);

                            return occurrences;
                        }

                        break;
                    }

                case EnumTimeSlotRecurrence.Weekly:
                    {
                        Calendar calendar = new Calendar();

                        CalendarEvent calendarEvent = new CalendarEvent();
                        // The Unspecified kind keeps the local wall-clock value, so Ical.Net reads
                        // it in the named zone rather than as UTC or machine-local time.
                        calendarEvent.DtStart = new CalDateTime(DateTime.SpecifyKind(convertedStartDateTime.DateTime, DateTimeKind.Unspecified), this.StartTimeZoneInfoId);
                        calendarEvent.DtEnd = new CalDateTime(DateTime.SpecifyKind(convertedEndDateTime.DateTime, DateTimeKind.Unspecified), this.EndTimeZoneInfoId);

                        // With RecurrenceInterval n the event repeats every n weeks. ByDay holds
                        // each weekday whose flag is set, giving one occurrence per chosen day in
                        // each active week.
                        calendarEvent.RecurrenceRules = new List<RecurrencePattern>
                        {
                            new RecurrencePattern(FrequencyType.Weekly, this.RecurrenceInterval)
                            {
                                // Ical.Net stops the recurrence at ValidUntil, or at the end of the
                                // request if earlier (Ical.Net cannot evaluate an UNTIL at
                                // DateTime.MaxValue); ValidFrom is enforced by the intersection below.
                                Until = new CalDateTime(ValidUntil < _EndDateTime ? ValidUntil : _EndDateTime),
                                ByDay = GetDaysOfWeek().Select(d => new WeekDay(d)).ToList()
                            }
                        };

                        calendar.Events.Add(calendarEvent);

                        // Occurrences are listed from the request start and bounded by the request
                        // end.
                        foreach (Occurrence occurrence in calendar.GetOccurrences(new CalDateTime(_StartDateTime)).TakeWhileBefore(new CalDateTime(_EndDateTime)))
                        {
                            Range<DateTime> validRange = new Range<DateTime>(this.ValidFrom, this.ValidUntil);
                            // AsUtc brings both ends of the occurrence to UTC so they compare with
                            // the validity and request ranges.
                            IRange<DateTime> actualRange = new Range<DateTime>(occurrence.Period.StartTime.AsUtc, occurrence.Period.EffectiveEndTime.AsUtc);
                            IRange<DateTime> requestRange = new Range<DateTime>(_StartDateTime, _EndDateTime);

                            IRange<DateTime> intersection = validRange.Intersect(actualRange)?.Intersect(requestRange);

                            if (intersection != null)
                            {
                                // Exclusion getters already return UTC. Subtract returns a list of
                                // ranges, and each one becomes its own slot.
                                IList<IRange<DateTime>> exclusions = this.Exclusions.Select(e => (IRange<DateTime>)new Range<DateTime>(e.StartDateTime, e.EndDateTime)).ToList();
                                IList<IRange<DateTime>> inclusions = intersection.Subtract(exclusions);

                                foreach (IRange<DateTime> inclusion in inclusions)
                                {
                                    TimeSlot timeSlotOccurrence = new TimeSlot(this, inclusion.Start, inclusion.End);

                                    occurrences.Add(timeSlotOccurrence);
                                }

                                // An occurrence that is fully excluded adds nothing and does not
                                // end the search.
                                if (_BreakOnFirstFound && occurrences.Count > 0)
                                {
                                    return occurrences;
                                }
                            }
                        }

                        break;
                    }
            }

            return occurrences;
        }

        /// <summary>
        /// True only when the whole validity window lies inside the given range; a partial overlap
        /// gives false.
        /// </summary>
        public bool IsValidInDateTimeRange(DateTime _From, DateTime _Until)
        {
            _From = _From.ToUniversalTime();
            _Until = _Until.ToUniversalTime();

            return this.ValidFrom >= _From && this.ValidUntil <= _Until;
        }

        public bool ValidityIntersectsWith(DateTime _StartDateTime, DateTime _EndDateTime)
        {
            _StartDateTime = _StartDateTime.ToUniversalTime();
            _EndDateTime = _EndDateTime.ToUniversalTime();

            // The comparisons are strict, so ranges that only touch do not count: validity ending
            // at 12:00 and a request starting at 12:00 give false.
            return this.ValidFrom < _EndDateTime && _StartDateTime < this.ValidUntil;
        }

        /// <summary>
        /// Compares the stored one-off span, not any recurrence, with the validity window; equal
        /// endpoints count as inside.
        /// </summary>
        public bool IsValidDuringRange()
        {
            return this.StartDateTime.UtcDateTime >= this.ValidFrom
                && this.EndDateTime.UtcDateTime <= this.ValidUntil;
        }

        /// <summary>
        /// The Monday default is overwritten by the switch, since every DayOfWeek member has a
        /// case.
        /// </summary>
        public bool IsRecurringOnDayOfWeek(DayOfWeek _DayOfWeek)
        {
            EnumDayOfWeek dayOfWeekFlag = EnumDayOfWeek.Monday;
            switch (_DayOfWeek)
            {
                case DayOfWeek.Monday:
                    dayOfWeekFlag = EnumDayOfWeek.Monday;
                    break;
                case DayOfWeek.Tuesday:
                    dayOfWeekFlag = EnumDayOfWeek.Tuesday;
                    break;
                case DayOfWeek.Wednesday:
                    dayOfWeekFlag = EnumDayOfWeek.Wednesday;
                    break;
                case DayOfWeek.Thursday:
                    dayOfWeekFlag = EnumDayOfWeek.Thursday;
                    break;
                case DayOfWeek.Friday:
                    dayOfWeekFlag = EnumDayOfWeek.Friday;
                    break;
                case DayOfWeek.Saturday:
                    dayOfWeekFlag = EnumDayOfWeek.Saturday;
                    break;
                case DayOfWeek.Sunday:
                    dayOfWeekFlag = EnumDayOfWeek.Sunday;
                    break;
            }

            return this.HasDayOfWeekFlag(dayOfWeekFlag);
        }

        public bool HasDayOfWeekFlag(EnumDayOfWeek _DayOfWeek)
        {
            // Example: flags Monday|Friday tested with Friday give true. A combined argument is
            // true if any one of its days is set.
            return (this.RecurrenceDayOfWeek & _DayOfWeek) != 0;
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Deep copy through the copy constructor, so cloned exclusions have Id 0.
        /// </summary>
        public object Clone()
        {
            return new TimeSlotSpecification(this);
        }

        #endregion

        #region private methods

        private IList<DayOfWeek> GetDaysOfWeek()
        {
            // Walks DayOfWeek in enum order (Sunday first) and keeps the days whose flag is set;
            // the weekly rule's ByDay is built from this list.
            return Enum.GetValues(typeof(DayOfWeek))
                        .Cast<DayOfWeek>()
                        .Where(this.IsRecurringOnDayOfWeek)
                        .ToList();
        }

        #endregion

        #region public properties

        [DataMember]
        public int Id
        {
            get
            {
                return m_Id;
            }
            set
            {
                m_Id = value;
            }
        }

        [DataMember]
        public EnumTimeSlotRecurrence Recurrence
        {
            get
            {
                return m_Recurrence;
            }

            set
            {
                m_Recurrence = value;
            }
        }

        [DataMember]
        public string StartTimeZoneInfoId
        {
            get
            {
                return m_StartTimeZoneInfoId;
            }

            set
            {
                m_StartTimeZoneInfoId = value;
            }
        }

        [DataMember]
        public string EndTimeZoneInfoId
        {
            get
            {
                return m_EndTimeZoneInfoId;
            }

            set
            {
                m_EndTimeZoneInfoId = value;
            }
        }

        [DataMember]
        public DateTimeOffset StartDateTime
        {
            get
            {
                return m_StartDateTime;
            }

            set
            {
                m_StartDateTime = value.ToUniversalTime();
            }
        }

        [DataMember]
        public DateTimeOffset EndDateTime
        {
            get
            {
                return m_EndDateTime;
            }

            set
            {
                m_EndDateTime = value.ToUniversalTime();
            }
        }

        [DataMember]
        public DateTime ValidFrom
        {
            get
            {
                return DateTime.SpecifyKind(m_ValidFrom, DateTimeKind.Utc);
            }

            set
            {
                m_ValidFrom = value.ToUniversalTime();
            }
        }

        [DataMember]
        public DateTime ValidUntil
        {
            get
            {
                return DateTime.SpecifyKind(m_ValidUntil, DateTimeKind.Utc);
            }

            set
            {
                m_ValidUntil = value.ToUniversalTime();
            }
        }

        [DataMember]
        public EnumDayOfWeek RecurrenceDayOfWeek
        {
            get
            {
                return m_RecurrenceDayOfWeek;
            }

            set
            {
                m_RecurrenceDayOfWeek = value;
            }
        }

        [DataMember]
        public int RecurrenceInterval
        {
            get
            {
                return m_RecurrenceInterval;
            }

            set
            {
                m_RecurrenceInterval = value;
            }
        }

        /// <summary>
        /// The setter replaces the list reference. AddExclusion, the copy constructor and weekly
        /// expansion all use the list directly.
        /// </summary>
        [DataMember]
        public List<TimeSlotSpecificationExclusion> Exclusions
        {
            get
            {
                return m_Exclusions;
            }

            set
            {
                m_Exclusions = value;
            }
        }

        [DataMember]
        public string Label
        {
            get
            {
                return m_Label;
            }

            set
            {
                m_Label = value;
            }
        }

        #endregion

        #region helper properties

        /// <summary>
        /// Helper property for the ::StartTimeZonInfoId property.
        /// </summary>
        [NotMapped]
        public TimeZoneInfo StartTimeZoneInfo
        {
            get
            {
                // Looks the zone up on each get and throws if the id is null or unknown on the
                // host.
                return TimeZoneInfo.FindSystemTimeZoneById(this.StartTimeZoneInfoId);
            }

            set
            {
                // Only the id is kept, so reading back returns a newly looked-up TimeZoneInfo, not
                // the assigned object.
                this.StartTimeZoneInfoId = value.Id;
            }
        }

        /// <summary>
        /// Helper property for the ::EndTimeZoneInfoId property.
        /// </summary>
        [NotMapped]
        public TimeZoneInfo EndTimeZoneInfo
        {
            get
            {
                return TimeZoneInfo.FindSystemTimeZoneById(this.EndTimeZoneInfoId);
            }

            set
            {
                this.EndTimeZoneInfoId = value.Id;
            }
        }
        #endregion
    }
}
