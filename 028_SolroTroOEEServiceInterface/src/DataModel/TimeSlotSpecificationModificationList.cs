using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolroTro.OEE.ServiceInterface.DataModel
{
    /// <summary>
    /// Typed list of <see cref="SolroTro.OEE.DataModel.TimeSlotSpecificationModification"/>
    /// </summary>
    [CollectionDataContract]
    public class TimeSlotSpecificationModificationList : List<SolroTro.OEE.DataModel.TimeSlotSpecificationModification>
    {
        /// <summary>
        /// makes the default constructor available for serialisation
        /// </summary>
        public TimeSlotSpecificationModificationList()
            : base()
        {}

        /// <summary>
        /// Constructor with initialisation list
        /// </summary>
        /// <param name="_Collection">List elements</param>
        public TimeSlotSpecificationModificationList(IEnumerable<SolroTro.OEE.DataModel.TimeSlotSpecificationModification> _Collection)
            : base(_Collection)
        {}
    }
}
