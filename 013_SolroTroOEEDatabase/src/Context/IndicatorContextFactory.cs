using System.IO;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;

namespace SolroTro.OEE.Database.Context
{
    /// <summary>
    /// Factory for <see cref="IndicatorContext"/>.
    /// </summary>
    public class IndicatorContextFactory : IDbContextFactory<IndicatorContext>
    {
        /// <summary>
        /// Creates a new instance of a derived <see cref="DbContext"/>.
        /// </summary>
        /// <param name="_Options">Options.</param>
        /// <returns>Instance of derived <see cref="DbContext"/>.</returns>
        public IndicatorContext Create(DbContextFactoryOptions _Options)
        {
            // Creates new DbContextFactory.
            DbContextFactory Factory = new DbContextFactory("oee.db", true, true);

            // Creates context using the factory.
            return Factory.Create<IndicatorContext>();
        }
    }
}
