using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Repository
{
    /// <summary>
    /// Exclusions use only the generic repository operations.
    /// </summary>
    public interface ITimeSlotSpecificationExclusionRepository : IRepository<TimeSlotSpecificationExclusion>
    {
    }
}
