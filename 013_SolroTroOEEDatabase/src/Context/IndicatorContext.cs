using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using SolroTro.Common;
using SolroTro.OEE.DataModel;

namespace SolroTro.OEE.Database.Context
{
    /// <summary>
    /// Data context.
    /// </summary>
    public class IndicatorContext : DbContext
    {
        #region Properties

        /// <summary>
        /// Gets or sets indicators.
        /// </summary>
        public DbSet<Indicator> Indicators { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for the indicator database context.
        /// </summary>
        /// <param name="_Options">Database options.</param>
        public IndicatorContext(DbContextOptions _Options):base(_Options)
        {
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Saves changes in database.
        /// </summary>
        /// <param name="_AcceptAllChangesOnSuccess">Param used to pass into SaveChanges.</param>
        /// <returns>Number of objects saved.</returns>
        public override int SaveChanges(bool _AcceptAllChangesOnSuccess)
        {
            // Runs before the base save so the stamped times are part of the same write.
            BeforeSave();

            // The parameterless SaveChanges in the base class calls this overload, so both paths
            // get the stamp.
            return base.SaveChanges(_AcceptAllChangesOnSuccess);
        }

        /// <summary>
        /// Saves changes in database asynchronously.
        /// </summary>
        /// <param name="acceptAllChangesOnSuccess">Param used to pass into SaveChangesAsync.</param>
        /// <param name="cancellationToken">Token for cancel operation.</param>
        /// <returns>Task for wait result.</returns>
        public override System.Threading.Tasks.Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, System.Threading.CancellationToken cancellationToken = default(System.Threading.CancellationToken))
        {
            // Stamps synchronously before starting the async save; a cancelled save leaves the new
            // times on the tracked entities anyway.
            BeforeSave();

            return base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
        }

        /// <summary>
        /// Actions to be done before database save.
        /// </summary>
        protected virtual void BeforeSave()
        {
            // Reads the clock once so every indicator saved in one call gets the same UTC time.
            DateTime Now = DateTime.UtcNow;

            // Updates last changed time.
            foreach(var Item in ChangeTracker.Entries<Indicator>())
            {
                // Only added or changed indicators are stamped; a row that was only loaded keeps
                // its LastUpdated.
                if (Item.State == EntityState.Added || Item.State == EntityState.Modified)
                    Item.Entity.LastUpdated = Now;
            }
        }

        /// <summary>
        /// Configures the database model.
        /// </summary>
        /// <param name="_ModelBuilder">Database model builder.</param>
        protected override void OnModelCreating(ModelBuilder _ModelBuilder)
        {
        }

        #endregion
    }
}
