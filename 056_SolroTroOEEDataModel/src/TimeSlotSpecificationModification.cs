/*
 * Records, as a serializable entity, a reference by id to a TimeSlotSpecification, together with
 * its own Id. It carries no other data.
 */
using System.Runtime.Serialization;

namespace SolroTro.OEE.DataModel
{
    /// <summary>
    /// A modification of the specified TimeSlotSpecification entity.
    /// </summary>
    [DataContract]
    public class TimeSlotSpecificationModification : IEntity
    {
        #region data members

        private int m_Id;
        /// <summary>
        /// Holds the specification's id only, not the specification object.
        /// </summary>
        private int m_TimeSlotSpecificationId;

        #endregion

        #region constructors

        /// <summary>
        /// Empty constructor needed by system for serialise/deserialise
        /// </summary>
        public TimeSlotSpecificationModification()
        {

        }

        /// <summary>
        /// Runs the empty constructor, then sets only the specification id; Id stays 0.
        /// </summary>
        public TimeSlotSpecificationModification(int _TimeSlotSpecificationId)
            : this()
        {
            this.TimeSlotSpecificationId = _TimeSlotSpecificationId;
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

        #endregion
    }
}
