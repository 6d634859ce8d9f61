/*
 * Declares a TimeSlotSpecification repository with three added queries: two return lists and one
 * returns a single specification.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using SolroTro.OEE.DataModel;
using SolroTro.ServiceInterface.Error;

namespace SolroTro.OEE.Database.Repository
{
    public interface ITimeSlotSpecificationRepository : IRepository<TimeSlotSpecification>
    {
        /// <summary>
        /// The interface does not fix whether _From and _Until are inclusive bounds.
        /// </summary>
        IList<TimeSlotSpecification> GetTimeSlotSpecificationsInDateRange(DateTime _From, DateTime _Until);

        IList<TimeSlotSpecification> GetTimeSlotSpecificationsByDate(DateTime _Date);

        TimeSlotSpecification GetLastTimeSlotSpecification();
    }
}
