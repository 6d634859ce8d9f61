/*
 * Groups six Entity Framework Core contexts created by one factory into a single unit that exposes
 * a repository per data set and saves or disposes the contexts together. The constructor creates
 * every context first, migrates and seeds through them when the factory's flags ask for it, and
 * only then builds the repositories on top. Callers wrap each use in a using block: they work
 * through the repositories, call Complete to write, and let Dispose release every context.
 */
using Microsoft.EntityFrameworkCore;
using System;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.Database.Repository;

namespace SolroTro.OEE.Database.UnitOfWork
{
    public class UnitOfWork : IUnitOfWork
    {
        /// <summary>
        /// Holds one context per data area. Several repositories can share a context, so pending
        /// changes made through any of them are written by that context's SaveChanges.
        /// </summary>
        private readonly MachineStateContext m_MachineStateContext;
        private readonly TimeSlotContext m_TimeSlotContext;
        private readonly IndicatorContext m_IndicatorContext;
        private readonly DowntimeConfigurationContext m_DowntimeConfigurationContext;
        private readonly MachineInfoContext m_MachineInfoContext;
        private readonly StopCodeContext m_StopCodeContext;

        #region Constructor

        public UnitOfWork(DbContextFactory _DbContextFactory)
        {
            m_MachineStateContext = _DbContextFactory.Create<MachineStateContext>();
            m_TimeSlotContext = _DbContextFactory.Create<TimeSlotContext>();
            m_IndicatorContext = _DbContextFactory.Create<IndicatorContext>();
            m_DowntimeConfigurationContext = _DbContextFactory.Create<DowntimeConfigurationContext>();
            m_MachineInfoContext = _DbContextFactory.Create<MachineInfoContext>();
            m_StopCodeContext = _DbContextFactory.Create<StopCodeContext>();

            // Migrate database
            if (_DbContextFactory.MigrateDatabase)
            {
                m_MachineStateContext.Database.Migrate();
                m_TimeSlotContext.Database.Migrate();
                m_IndicatorContext.Database.Migrate();
                m_DowntimeConfigurationContext.Database.Migrate();
                m_MachineInfoContext.Database.Migrate();
                m_StopCodeContext.Database.Migrate();

                //give permission to all for db file
                try
                {
                    // Grants the Everyone group (WorldSid) full control of the database file. Any
                    // failure, such as a missing file or lacking rights, is swallowed so
                    // construction still completes.
                    var fileSecurity = System.IO.File.GetAccessControl(_DbContextFactory.OeeDbPath);
                    var everyoneSecurityIdentifier = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
                    fileSecurity.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(everyoneSecurityIdentifier, System.Security.AccessControl.FileSystemRights.FullControl, System.Security.AccessControl.AccessControlType.Allow));
                    System.IO.File.SetAccessControl(_DbContextFactory.OeeDbPath, fileSecurity);
                }
                catch (Exception)
                {
                    //do nothing
                }

                _DbContextFactory.MigrateDatabase = false;
            }

            // SeedDatabase is not cleared here, so seeding runs on every new unit of work while
            // the flag stays set. Only the time slot context is seeded.
            if (_DbContextFactory.SeedDatabase)
            {
                m_TimeSlotContext.Seed();
            }

            // MachineStateContext backs three repositories (MachineStates, MachineStateSummaries,
            // Alarms) and StopCodeContext backs two, so the repositories sharing a context are
            // saved by one SaveChanges.
            MachineStates = new MachineStateRepository(m_MachineStateContext);
            MachineStateSummaries = new MachineStateSummaryRepository(m_MachineStateContext);
            TimeSlotSpecifications = new TimeSlotSpecificationsRepository(m_TimeSlotContext);
            TimeSlotSpecificationModifications = new TimeSlotSpecificationModificationRepository(m_TimeSlotContext);
            TimeSlotSpecificationExclusions = new TimeSlotSpecificationExclusionRepository(m_TimeSlotContext);
            Indicators = new IndicatorRepository(m_IndicatorContext);
            DowntimeConfiguration = new DowntimeConfigurationRepository(m_DowntimeConfigurationContext);
            Alarms = new AlarmRepository(m_MachineStateContext);
            MachineInfo = new MachineInfoRepository(m_MachineInfoContext);
            StopCodes = new StopCodeRepository(m_StopCodeContext);
            StopCodeSummaries = new StopCodeSummaryRepository(m_StopCodeContext);
        }

        #endregion

        #region IUnitOfWork

        public IMachineStateRepository MachineStates { get; }

        public IMachineStateSummaryRepository MachineStateSummaries { get; }

        public ITimeSlotSpecificationRepository TimeSlotSpecifications { get; set; }

        public ITimeSlotSpecificationModificationRepository TimeSlotSpecificationModifications { get; }

        public ITimeSlotSpecificationExclusionRepository TimeSlotSpecificationExclusions { get; }

        public IIndicatorRepository Indicators { get; }

        public IDowntimeConfigurationRepository DowntimeConfiguration { get; }

        public IAlarmRepository Alarms { get; }

        public IMachineInfoRepository MachineInfo { get; }

        public IStopCodeRepository StopCodes { get; }

        public IStopCodeSummaryRepository StopCodeSummaries { get; }

        /// <summary>
        /// Saves each context in the listed order and returns the total rows written across all
        /// six; ChangeMachineTime treats a total above zero as success.
        /// </summary>
        public int Complete()
        {
            return 0 +
            m_MachineStateContext.SaveChanges() +
            m_TimeSlotContext.SaveChanges() +
            m_IndicatorContext.SaveChanges() +
            m_DowntimeConfigurationContext.SaveChanges() +
            m_MachineInfoContext.SaveChanges() +
            m_StopCodeContext.SaveChanges();
        }

        /// <summary>
        /// Disposes all six contexts, after which the repositories built on them can no longer
        /// reach the database.
        /// </summary>
        public void Dispose()
        {
            m_MachineStateContext.Dispose();
            m_TimeSlotContext.Dispose();
            m_IndicatorContext.Dispose();
            m_DowntimeConfigurationContext.Dispose();
            m_MachineInfoContext.Dispose();
            m_StopCodeContext.Dispose();
        }

        #endregion
    }
}
