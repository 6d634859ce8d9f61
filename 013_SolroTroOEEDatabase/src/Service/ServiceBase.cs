using SolroTro.OEE.Database.Context;

namespace SolroTro.OEE.Database.Service
{
    /// <summary>
    /// Base abstract class for the service layer of the database
    /// </summary>
    public abstract class ServiceBase
    {
        /// <summary>
        /// Factory that each service uses to open a new unit of work for every operation.
        /// </summary>
        protected DbContextFactory m_DbContextFactory;

        protected ServiceBase(DbContextFactory _DbContextFactory)
        {
            m_DbContextFactory = _DbContextFactory;
        }        
    }
}
