using Microsoft.EntityFrameworkCore;

using SolroTro.Common.Log;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Repository
{
    /// <summary>
    /// Repository for TimeSlotSpecificationExclusion entities.
    /// </summary>
    public class TimeSlotSpecificationExclusionRepository : Repository<TimeSlotSpecificationExclusion>, ITimeSlotSpecificationExclusionRepository
    {
        #region Public

        /// <summary>
        /// TimeSlotSpecificationExclusionRepository constructor.
        /// </summary>
        /// <param name="_DbContext">Entity Framework DbContext.</param>
        public TimeSlotSpecificationExclusionRepository(DbContext _DbContext) : base(_DbContext)
        {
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
