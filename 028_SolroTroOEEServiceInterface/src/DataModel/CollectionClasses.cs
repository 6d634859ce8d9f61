namespace SolroTro.OEE.ServiceInterface.DataModel
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    using SolroTro.OEE.DataModel;
    using SolroTro.OEE.DataModel.State;

    /// <summary>
    /// Represents the collection of MachineState objects
    /// </summary>
    [CollectionDataContract]
    public class MachineStateList : List<MachineStateBase>
    {
        #region Constructors
        /// <summary>
        /// Create s new empty collection
        /// </summary>
        public MachineStateList()
        {
        }

        /// <summary>
        /// Creates a new collection from the specified collection
        /// </summary>
        /// <param name="_Collection">IEnumerable<MachineStateBase> of Machine States to copy.</param>
        public MachineStateList(IEnumerable<MachineStateBase> _Collection)
            : base(_Collection)
        {
        }
        #endregion
    }

    /// <summary>
    /// Represents the collection of TimeSlotSpecificationModification objects
    /// </summary>
    [CollectionDataContract]
    public class TimeSlotSpecificationModificationList : List<TimeSlotSpecificationModification>
    {
        #region Constructors
        /// <summary>
        /// Create s new empty collection
        /// </summary>
        public TimeSlotSpecificationModificationList()
        {
        }

        /// <summary>
        /// Creates a new collection from the specified collection
        /// </summary>
        /// <param name="_Collection">IEnumerable<TimeSlotSpecificationModification> of Time Slot Specification Modifications to copy.</param>
        public TimeSlotSpecificationModificationList(IEnumerable<TimeSlotSpecificationModification> _Collection)
            : base(_Collection)
        {
        }
        #endregion
    }

    /// <summary>
    /// Represents the collection of TimeSlotSpecification objects
    /// </summary>
    [CollectionDataContract]
    public class TimeSlotSpecificationList : List<TimeSlotSpecification>
    {
        #region Constructors
        /// <summary>
        /// Create s new empty collection
        /// </summary>
        public TimeSlotSpecificationList()
        {
        }

        /// <summary>
        /// Creates a new collection from the specified collection
        /// </summary>
        /// <param name="_Collection">IEnumerable<TimeSlotSpecification> of Time Slot Specifications to copy.</param>
        public TimeSlotSpecificationList(IEnumerable<TimeSlotSpecification> _Collection)
            : base(_Collection)
        {
        }
        #endregion
    }

    /// <summary>
    /// Represents the collection of Indicator objects
    /// </summary>
    [CollectionDataContract]
    public class OEEIndicatorList : List<Indicator>
    {
        #region Constructors
        /// <summary>
        /// Create s new empty collection
        /// </summary>
        public OEEIndicatorList()
        {
        }

        /// <summary>
        /// Creates a new collection from the specified collection
        /// </summary>
        /// <param name="_Collection">IEnumerable<Indicator> of Indicators to copy.</param>
        public OEEIndicatorList(IEnumerable<Indicator> _Collection)
            : base(_Collection)
        {
        }
        #endregion
    }
}
