using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolroTro.OEE.ServiceInterface.DataModel
{
    /// <summary>
    /// Typed list of <see cref="SolroTro.OEE.DataModel.TimeSlotSpecification"/>
    /// </summary>
    [CollectionDataContract]
    public class TimeSlotSpecificationList : List<SolroTro.OEE.DataModel.TimeSlotSpecification>
    {
        /// <summary>
        /// makes the default constructor available for serialisation
        /// </summary>
        public TimeSlotSpecificationList()
            : base()
        {}

        /// <summary>
        /// Constructor with initialisation list
        /// </summary>
        /// <param name="_Collection">List elements</param>
        public TimeSlotSpecificationList(IEnumerable<SolroTro.OEE.DataModel.TimeSlotSpecification> _Collection)
            : base(_Collection)
        {}
    }
}
