using System.IO;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace SolroTro.OEE.Database.Context
{
    /// <summary>
    /// Factory for <see cref="StopCodeContext"/>.
    /// </summary>
    public class StopCodeContextFactory : IDbContextFactory<StopCodeContext>
    {
        /// <summary>
        /// Creates a new instance of a derived <see cref="DbContext"/>.
        /// </summary>
        /// <param name="_Options">Options.</param>
        /// <returns>Instance of derived <see cref="DbContext"/>.</returns>
        public StopCodeContext Create(DbContextFactoryOptions _Options)
        {
            // Creates new DbContextFactory.
            DbContextFactory Factory = new DbContextFactory("oee.db", true, true);

            // Creates context using the factory.
            return Factory.Create<StopCodeContext>();
        }
    }
}
