/*
 * Declares a repository for TimeSlotSpecificationModification records that adds two queries to the
 * generic IRepository members.
 */
using System.Collections.Generic;
using SolroTro.OEE.DataModel;
using SolroTro.ServiceInterface.Error;

namespace SolroTro.OEE.Database.Repository
{
    public interface ITimeSlotSpecificationModificationRepository : IRepository<TimeSlotSpecificationModification>
    {

        /// <summary>
        /// Returns a sequence, while GetLastModification returns one record.
        /// </summary>
        IEnumerable<TimeSlotSpecificationModification> GetTimeSlotModificationsFromId(int _FromId);
        TimeSlotSpecificationModification GetLastModification();
    }
}
