/*
 * Entity Framework Core context for recorded machine states, alarms and machine-state summaries,
 * plus a design-time factory that opens it on the default SQLite file. Both save overrides run
 * BeforeSave before EF writes anything, so added or modified summaries carry a fresh UTC
 * LastUpdated. OnModelCreating places each concrete state subclass in the MachineStateBase
 * hierarchy, links summaries and alarms through a join entity, and indexes the time columns.
 */
namespace SolroTro.OEE.Database.Context
{
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;
    using Microsoft.EntityFrameworkCore.ChangeTracking;
    using System;
    using System.IO;
    using System.Threading;
    using SolroTro.OEE.DataModel;
    using SolroTro.OEE.DataModel.State;

    public class MachineStateContext : DbContext
    {
        #region DB Set

        /// <summary>
        /// Querying this base-typed set returns rows of every state subclass declared in
        /// OnModelCreating.
        /// </summary>
        public DbSet<MachineStateBase> MachineStates { get; set; }

        public DbSet<Alarm> Alarms { get; set; }

        public DbSet<MachineStateSummary> MachineStateSummaries { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for creating seperate database connections.
        /// </summary>
        /// <param name="_Options">Options used to create Db Context</param>
        public MachineStateContext(DbContextOptions _Options)
            : base(_Options)
        {
        }

        #endregion

        #region Operations

        /// <summary>
        /// EF Core's parameterless SaveChanges routes through this overload, so ordinary saves also
        /// get the LastUpdated stamp.
        /// </summary>
        public override int SaveChanges(bool _AcceptAllChangesOnSuccess)
        {
            BeforeSave();
            return (base.SaveChanges(_AcceptAllChangesOnSuccess));
        }

        public override System.Threading.Tasks.Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = new CancellationToken())
        {
            BeforeSave();
            return (base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken));
        }

        /// <summary>
        /// Reads the clock once, so every summary written in the same save shares one identical
        /// LastUpdated value.
        /// </summary>
        protected virtual void BeforeSave()
        {
            DateTime now = DateTime.UtcNow;

            foreach (var entity in this.ChangeTracker.Entries<MachineStateSummary>())
            {
                // Unchanged and deleted summaries are left as they are.
                if (entity.State == EntityState.Added || entity.State == EntityState.Modified)
                    entity.Entity.LastUpdated = now;
            }
        }

        #endregion

        #region DB Configuration

        protected override void OnModelCreating(ModelBuilder _ModelBuilder)
        {
            // Declaring each subclass maps it into the MachineStateBase hierarchy; a state type
            // left out here is not part of the model and cannot be saved through MachineStates.
            _ModelBuilder.Entity<AlarmMachineState>();
            _ModelBuilder.Entity<OffMachineState>();
            _ModelBuilder.Entity<PowerOnMachineState>();
            _ModelBuilder.Entity<ProductionMachineState>();
            _ModelBuilder.Entity<SetupMachineState>();
            _ModelBuilder.Entity<UnknownMachineState>();
            _ModelBuilder.Entity<WarmUpMachineState>();

            _ModelBuilder.Entity<MachineStateSummary>().HasIndex(s => new { s.StartDateTime, s.EndDateTime });

            _ModelBuilder.Entity<Alarm>().HasIndex(a => new { a.AlarmId, a.Path });

            _ModelBuilder.Entity<AlarmMachineStateAlarm>().HasIndex(a => new { a.AlarmId, a.AlarmMachineStateId });

            // AlarmMachineStateSummary is a join entity: this mapping and the next give summaries
            // and alarms each a collection of links, forming a many-to-many relation through the
            // two foreign keys.
            _ModelBuilder.Entity<AlarmMachineStateSummary>()
              .HasOne(am => am.MachineStateSummary) // navigation
              .WithMany(a => a.AlarmMachineStateSummaries) // navigation
              .HasForeignKey(am => am.MachineStateSummaryId);

            _ModelBuilder.Entity<AlarmMachineStateSummary>()
              .HasOne(am => am.Alarm) // navigation
              .WithMany(a => a.AlarmMachineStateSummaries) // navigation
              .HasForeignKey(am => am.AlarmId);

            _ModelBuilder.Entity<MachineStateBase>().HasIndex(s => s.StartDateTime);
        }

        #endregion
    }
    
    /// <summary>
    /// Design-time factory that ignores the passed options and opens the default SQLite file; it
    /// returns null whenever DbContextFactory.Create fails.
    /// </summary>
    public class MachineStateContextFactory : IDbContextFactory<MachineStateContext>
    {
        public MachineStateContext Create(DbContextFactoryOptions _Options)
        {
            DbContextFactory dbContextFactory = new DbContextFactory(DbContextFactory.DEFAULT_OEE_DB_PATH);
            return (dbContextFactory.Create<MachineStateContext>());
        }
    }
}
