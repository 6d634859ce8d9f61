/*
 * Reads TimeSlotSpecificationModification rows through the DbContext cast to TimeSlotContext,
 * either those after a given id in ascending id order or the single last row.
 */
using System.Linq;
using System.Collections.Generic;

using Microsoft.EntityFrameworkCore;

using SolroTro.Common.Log;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Repository
{
    /// <summary>
    /// Repository for TimeSlotSpecificationModification entities.
    /// </summary>
    public class TimeSlotSpecificationModificationRepository : Repository<TimeSlotSpecificationModification>, ITimeSlotSpecificationModificationRepository
	{
		#region Public

		/// <summary>
		/// TimeSlotSpecificationModificationRepository constructor.
		/// </summary>
		/// <param name="_DbContext">Entity Framework DbContext.</param>
		public TimeSlotSpecificationModificationRepository(DbContext _DbContext) : base(_DbContext)
        {
        }

        /// <summary>
        /// Keeps only ids strictly greater than _FromId, so _FromId 5 yields 6, 7 and onward, but
        /// never 5 itself.
        /// </summary>
        public IEnumerable<TimeSlotSpecificationModification> GetTimeSlotModificationsFromId(int _FromId)
        {
            // The query is deferred, so it runs against the context each time the result is
            // enumerated.
            return TimeSlotContext.TimeSlotSpecificationModifications.Where(t => t.Id > _FromId).OrderBy(t => t.Id);
        }

        public TimeSlotSpecificationModification GetLastModification()
        {
            // AsEnumerable streams every row into memory and keeps the final one in returned
            // order, with no explicit ordering; an empty table gives null.
            return TimeSlotContext.TimeSlotSpecificationModifications.AsEnumerable().LastOrDefault();
        }
		#endregion

		#region Properties

		/// <summary>
		/// Context casted as TimeSlotContext.
		/// </summary>
		public TimeSlotContext TimeSlotContext => m_DbContext as TimeSlotContext;

        #endregion

    }
}
