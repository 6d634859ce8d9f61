/*
 * Entity Framework Core context for stop codes and their summaries, together with the design-time
 * factory for TimeSlotContext and the DbContextFactory helper that both design-time factories use.
 * StopCodeContext works like the machine-state context: both save overrides run BeforeSave first,
 * and OnModelCreating maps every concrete stop-code subclass under StopCodeBase and indexes the
 * time columns. DbContextFactory turns one SQLite file path into a context of any requested type
 * by reflection, and hands back null instead of throwing when that fails.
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
    using SolroTro.OEE.DataModel.StopCode;
    using SolroTro.OEE.DataModel.State;
    
    public class StopCodeContext : DbContext
    {
        #region DB Set

        /// <summary>
        /// Querying this base-typed set yields rows of all stop-code subclasses declared in
        /// OnModelCreating.
        /// </summary>
        public DbSet<StopCodeBase> StopCodes { get; set; }

        public DbSet<StopCodeSummary> StopCodeSummaries { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor for creating seperate database connections.
        /// </summary>
        /// <param name="_Options">Options used to create Db Context</param>
        public StopCodeContext(DbContextOptions _Options)
            : base(_Options)
        {
        }

        #endregion

        #region Operations

        /// <summary>
        /// In EF Core the parameterless SaveChanges and the token-only SaveChangesAsync end up in
        /// these two overloads, so no ordinary save path skips BeforeSave.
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
        /// Stamps every added or changed summary with one shared UTC time so all rows saved
        /// together carry the same value.
        /// </summary>
        protected virtual void BeforeSave()
        {
            DateTime now = DateTime.UtcNow;

            // Entries covers every tracked summary regardless of state; a summary that was only
            // loaded keeps its LastUpdated.
            foreach (var entity in this.ChangeTracker.Entries<StopCodeSummary>())
            {
                if (entity.State == EntityState.Added || entity.State == EntityState.Modified)
                    entity.Entity.LastUpdated = now;
            }
        }

        #endregion

        #region DB Configuration

        protected override void OnModelCreating(ModelBuilder _ModelBuilder)
        {
            // Each concrete stop code must be declared here to be mapped into the StopCodeBase
            // hierarchy; the list matches, type for type and in the same order, the typed create
            // methods of IStopCodeRepository.
            _ModelBuilder.Entity<DefaultStopCode>();
            _ModelBuilder.Entity<MaintenancePlannedStopCode>();
            _ModelBuilder.Entity<MaintenanceUnplannedStopCode>();
            _ModelBuilder.Entity<WaitingNoJobStopCode>();
            _ModelBuilder.Entity<WaitingNoOperatorStopCode>();
            _ModelBuilder.Entity<WaitingBarstockStopCode>();
            _ModelBuilder.Entity<WaitingToolsStopCode>();
            _ModelBuilder.Entity<WaitingOtherStopCode>();
            _ModelBuilder.Entity<MalfunctionBarloaderStopCode>();
            _ModelBuilder.Entity<MalfunctionChipConveyorStopCode>();
            _ModelBuilder.Entity<MalfunctionOtherStopCode>();
            _ModelBuilder.Entity<OtherWarmupStopCode>();
            _ModelBuilder.Entity<OtherMeetingStopCode>();
            _ModelBuilder.Entity<HolidayStopCode>();
            _ModelBuilder.Entity<OtherCleaningStopCode>();
            _ModelBuilder.Entity<OtherDevelopmentStopCode>();
            _ModelBuilder.Entity<OtherTrainingStopCode>();
            _ModelBuilder.Entity<OtherProgrammingStopCode>();
            _ModelBuilder.Entity<OtherPartialShiftStopCode>();
            _ModelBuilder.Entity<SetupActiveStopCode>();
            _ModelBuilder.Entity<SetupWaitingStopCode>();
            _ModelBuilder.Entity<SetupFirstPieceStopCode>();
            _ModelBuilder.Entity<Custom1StopCode>();
            _ModelBuilder.Entity<Custom2StopCode>();
            _ModelBuilder.Entity<Custom3StopCode>();
            _ModelBuilder.Entity<Custom4StopCode>();
            _ModelBuilder.Entity<Custom5StopCode>();
            _ModelBuilder.Entity<Custom6StopCode>();
            _ModelBuilder.Entity<Custom7StopCode>();
            _ModelBuilder.Entity<Custom8StopCode>();
            _ModelBuilder.Entity<Custom9StopCode>();
            _ModelBuilder.Entity<Custom10StopCode>();
            _ModelBuilder.Entity<NotDefinedStopCode>();

            // Composite index for lookups that filter summaries on both start and end time.
            _ModelBuilder.Entity<StopCodeSummary>().HasIndex(s => new { s.StartDateTime, s.EndDateTime });
            _ModelBuilder.Entity<StopCodeBase>().HasIndex(s => s.StartDateTime);
        }

        #endregion
    }
    
    /// <summary>
    /// Design-time factory for TimeSlotContext: it ignores the passed options, opens the default
    /// SQLite file, and may return null.
    /// </summary>
    public class TimeSlotContextFactory : IDbContextFactory<TimeSlotContext>
    {
        public TimeSlotContext Create(DbContextFactoryOptions _Options)
        {
            DbContextFactory dbContextFactory = new DbContextFactory(DbContextFactory.DEFAULT_OEE_DB_PATH);
            return (dbContextFactory.Create<TimeSlotContext>());
        }
    }

    /// <summary>
    /// Builds SQLite-backed contexts of any type from one stored file path.
    /// </summary>
    public class DbContextFactory
    {
        #region Constant

        /// <summary>
        /// A bare file name, so SQLite resolves it relative to the process's current working
        /// directory.
        /// </summary>
        public const string DEFAULT_OEE_DB_PATH = "oee.db";

        #endregion

        #region Constructors

        /// <summary>
        /// The migration and seeding flags default to true; the path is fixed once constructed
        /// because OeeDbPath has only a getter.
        /// </summary>
        public DbContextFactory(string _OEEDbPath, bool _MigrateDatabase = true, bool _SeedDatabase = true)
        {
            m_OEEDbPath = _OEEDbPath;
            m_MigrateDatabase = _MigrateDatabase;
            m_SeedDatabase = _SeedDatabase;
        }

        #endregion

        #region Member Variable

        private string m_OEEDbPath;
        private bool m_MigrateDatabase;
        private bool m_SeedDatabase;

        #endregion

        #region Properties

        public bool MigrateDatabase
        {
            get
            {
                return m_MigrateDatabase;
            }
            set
            {
                m_MigrateDatabase = value;
            }
        }

        public bool SeedDatabase
        {
            get
            {
                return m_SeedDatabase;
            }
            set
            {
                m_SeedDatabase = value;
            }
        }

        public string OeeDbPath
        {
            get
            {
                return m_OEEDbPath;
            }
        }

        #endregion

        #region Operations

        /// <summary>
        /// T needs a public constructor taking a single options argument that accepts
        /// DbContextOptions&lt;T&gt;; MachineStateContext's untyped constructor and
        /// TimeSlotContext's typed one both qualify.
        /// </summary>
        public T Create<T>() where T : DbContext
        {
            try
            {
                DbContextOptionsBuilder<T> optionsBuilder = new DbContextOptionsBuilder<T>();
                // The path is quoted inside the connection string, e.g. oee.db becomes
                // Filename="oee.db", so characters such as semicolons in the path are not read as
                // separators.
                optionsBuilder.UseSqlite(string.Format("Filename=\"{0}\"", m_OEEDbPath));

                // Activator picks the constructor by the runtime type of the options object; if
                // none matches it throws, and the catch below turns that into null.
                T context = (T)Activator.CreateInstance(typeof(T), optionsBuilder.Options);
                return (context);
            }
            catch (Exception)
            {
                // Any exception while building the options or constructing the context reaches
                // callers only as a null context, so callers must check the result.
                return null;
            }
        }

        #endregion
    }
}
