/*
 * A time slot is one concrete UTC interval tied to the TimeSlotSpecification it was produced from.
 * Times are converted to UTC on every set and labelled UTC on every get. Merge and Clip do not
 * change the instance they are called on: each works on a Clone that shares the same specification
 * object and replaces only the start and end.
 */
using Ical.Net;
using Ical.Net.CalendarComponents;
using Ical.Net.DataTypes;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using SolroTro.Common.Extensions;
using SolroTro.Common.Range;

namespace SolroTro.OEE.DataModel
{
    [DataContract]
    public class TimeSlot : ICloneable
    {
        #region data members

        private TimeSlotSpecification m_TimeSlotSpecification;
        private DateTime m_StartDateTime;
        private DateTime m_EndDateTime;

        #endregion

        #region constructor

        /// <summary>
        /// The specification is kept by reference, not copied. Start and end go through the
        /// property setters, so they are stored as UTC.
        /// </summary>
        public TimeSlot(TimeSlotSpecification _TimeSlotSpecification, DateTime _StartDateTime, DateTime _EndDateTime)
        {
            m_TimeSlotSpecification = _TimeSlotSpecification;
            this.StartDateTime = _StartDateTime;
            this.EndDateTime = _EndDateTime;
        }

        #endregion

        #region public methods

        /// <summary>
        /// Merges the current time slot instance with an other time slot instance.
        /// 
        /// Note that thie method will create a new instance, which will be a merge 
        /// of both time slot instances.
        /// </summary>
        /// <param name="_OtherTimeSlot"></param>
        /// <returns></returns>
        public TimeSlot Merge(TimeSlot _OtherTimeSlot)
        {
            // Returns null when Range.Merge returns null. The merged times come from the range,
            // but the specification comes from this slot, so the other slot's specification is
            // dropped.
            Range<DateTime> thisRange = new Range<DateTime>(this.StartDateTime, this.EndDateTime);
            IRange<DateTime> otherRange = new Range<DateTime>(_OtherTimeSlot.StartDateTime, _OtherTimeSlot.EndDateTime);

            IRange<DateTime> mergedRange = thisRange.Merge(otherRange);

            if (mergedRange == null)
            {
                return null;
            }

            TimeSlot mergedTimeSlot = (TimeSlot)this.Clone();

            mergedTimeSlot.StartDateTime = mergedRange.Start;
            mergedTimeSlot.EndDateTime = mergedRange.End;

            return mergedTimeSlot;
        }

        /// <summary>
        /// Clips the current time slot at the given start and end date times.
        /// 
        /// Note that this will return a new time slot instance.
        /// </summary>
        /// <param name="_StartDateTime"></param>
        /// <param name="_EndDateTime"></param>
        /// <returns></returns>
        public TimeSlot Clip(DateTime _StartDateTime, DateTime _EndDateTime)
        {
            // The window is made UTC first so it compares with the stored UTC times.
            _StartDateTime = _StartDateTime.ToUniversalTime();
            _EndDateTime = _EndDateTime.ToUniversalTime();

            TimeSlot clippedTimeSlot = (TimeSlot)this.Clone();

            // The later start and the earlier end win. Example: slot 06:00–14:00 clipped to
            // 08:00–12:00 gives 08:00–12:00. Clipped to 15:00–16:00 it gives start 15:00 and end
            // 14:00, an end before its start.
            clippedTimeSlot.StartDateTime = clippedTimeSlot.StartDateTime.Max(_StartDateTime);
            clippedTimeSlot.EndDateTime = clippedTimeSlot.EndDateTime.Min(_EndDateTime);

            return clippedTimeSlot;
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Shallow copy: the new slot refers to the same TimeSlotSpecification instance.
        /// </summary>
        public object Clone()
        {
            return new TimeSlot(this.TimeSlotSpecification, this.StartDateTime, this.EndDateTime);
        }

        #endregion

        #region properties

        [DataMember]
        public TimeSlotSpecification TimeSlotSpecification
        {
            get
            {
                return m_TimeSlotSpecification;
            }

            set
            {
                m_TimeSlotSpecification = value;
            }
        }

        [DataMember]
        public DateTime StartDateTime
        {
            // SpecifyKind relabels the stored value as UTC without shifting its clock value.
            get
            {
                return DateTime.SpecifyKind(m_StartDateTime, DateTimeKind.Utc);
            }

            set
            {
                m_StartDateTime = value.ToUniversalTime();
            }
        }

        [DataMember]
        public DateTime EndDateTime
        {
            get
            {
                return DateTime.SpecifyKind(m_EndDateTime, DateTimeKind.Utc);
            }

            set
            {
                m_EndDateTime = value.ToUniversalTime();
            }
        }

        #endregion
    }
}
