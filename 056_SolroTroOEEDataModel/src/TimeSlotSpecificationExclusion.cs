/*
 * Marks a span of UTC time, linked to a TimeSlotSpecification by that specification's id, which
 * weekly slot expansion cuts out of each occurrence. Times are converted to UTC when set and
 * labelled UTC when read. Clone copies both times and both ids.
 */
using System;
using System.Runtime.Serialization;

namespace SolroTro.OEE.DataModel
{
    [DataContract]
    public class TimeSlotSpecificationExclusion : IEntity, ICloneable
    {
        #region data members

        /// <summary>
        /// AddExclusion skips its duplicate check for Id 0, and the specification's copy
        /// constructor gives copied exclusions this value.
        /// </summary>
        private int m_Id;
        /// <summary>
        /// The specification's copy constructor rewrites this link on each exclusion it clones.
        /// </summary>
        private int m_TimeSlotSpecificationId;
        private DateTime m_StartDateTime;
        private DateTime m_EndDateTime;

        #endregion

        #region constructor

        /// <summary>
        /// Both ends take the same current time, giving an empty span.
        /// </summary>
        public TimeSlotSpecificationExclusion()
            : this(DateTime.Now, DateTime.Now)
        {

        }

        public TimeSlotSpecificationExclusion(DateTime _StartDateTime, DateTime _EndDateTime)
        {
            this.StartDateTime = _StartDateTime;
            this.EndDateTime = _EndDateTime;
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Keeps both Id and the owner id. Callers that need a separate entity must reset Id, as
        /// the specification's copy constructor does.
        /// </summary>
        public object Clone()
        {
            return new TimeSlotSpecificationExclusion(this.StartDateTime, this.EndDateTime)
            {
                Id = this.Id,
                TimeSlotSpecificationId = this.TimeSlotSpecificationId
            };
        }

        #endregion

        #region properties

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
        public int TimeSlotSpecificationId
        {
            get
            {
                return m_TimeSlotSpecificationId;
            }

            set
            {
                m_TimeSlotSpecificationId = value;
            }
        }

        [DataMember]
        public DateTime StartDateTime
        {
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
