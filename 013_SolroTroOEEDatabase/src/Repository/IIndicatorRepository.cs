using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Repository
{
    /// <summary>
    /// Indicators use only the generic repository operations.
    /// </summary>
    public interface IIndicatorRepository : IRepository<Indicator>
    {
    }
}
