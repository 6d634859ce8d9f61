using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.Database.Service;
using SolroTro.OEE.Database.UnitOfWork;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.DataModel.State;
using SolroTro.OEE.DataModel.StopCode;
using Xunit;

namespace TISIS.Tests
{
    public class OEEDatabaseTests : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "oee-db-tests-" + Guid.NewGuid().ToString("N"));

        public OEEDatabaseTests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            Directory.Delete(m_Folder, true);
        }

        private static DateTime Utc(int _Hour, int _Minute = 0)
        {
            return new DateTime(2024, 1, 1, _Hour, _Minute, 0, DateTimeKind.Utc);
        }

        private DbContextFactory NewDatabase(bool _Seed = false)
        {
            return new DbContextFactory(Path.Combine(m_Folder, Guid.NewGuid().ToString("N") + ".db"), true, _Seed);
        }

        /// <summary>
        /// Plans the whole of 2024-01-01 (UTC) as production time, as the planning window does.
        /// </summary>
        private static void PlanWholeDay(DbContextFactory _Factory)
        {
            var day = new DateTimeOffset(2024, 1, 1, 0, 0, 0, TimeSpan.Zero);
            var specification = new TimeSlotSpecification(day, day.AddDays(1).AddTicks(-1), EnumTimeSlotRecurrence.Weekly,
                                                          new DateTime(2023, 1, 1, 0, 0, 0, DateTimeKind.Utc), new DateTime(2025, 1, 1, 0, 0, 0, DateTimeKind.Utc), "all day");
            specification.RecurrenceDayOfWeek = EnumDayOfWeek.AllDays;
            new TimeSlotService(_Factory).CreateTimeSlotSpecification(specification);
        }

        private static void AddStates(DbContextFactory _Factory)
        {
            using (var unitOfWork = new UnitOfWork(_Factory))
            {
                unitOfWork.MachineStates.CreateOrUpdateProductionState(Utc(8), Utc(9), 60, 45, 100, 100, "WO-1");
                unitOfWork.MachineStates.CreateOrUpdateSetupState(Utc(9), Utc(9, 30), "WO-1");
                unitOfWork.MachineStates.CreateOrUpdateOffState(Utc(9, 30), Utc(10), null);
                Alarm alarm = unitOfWork.Alarms.GetOrCreateAlarm(new SolroTro.ServiceInterface.DataModel.Alarm { AlarmID = 1010, Path = 1, Message = "Door open" });
                unitOfWork.MachineStates.CreateOrUpdateAlarmState(Utc(10), Utc(10, 15), new List<Alarm> { alarm }, null);
                unitOfWork.Complete();
            }
        }

        [Fact]
        public void Database_IsCreatedAndMigrated_AndStatesAndSummaryAreReadBack()
        {
            DbContextFactory factory = NewDatabase();
            PlanWholeDay(factory);
            AddStates(factory);
            var service = new MachineStateService(factory);

            IList<MachineStateBase> states = service.GetMachineStatesInDateTimeRange(Utc(8, 30), Utc(12));
            MachineStateSummary summary = service.CreateOrUpdateMachineStateSummary(Utc(0), Utc(0).AddDays(1).AddTicks(-1), "UTC");
            MachineStateSummary stored = service.CreateOrUpdateMachineStateSummary(Utc(0), Utc(0).AddDays(1).AddTicks(-1), "UTC");

            Assert.Equal(new[] { EnumMachineState.Production, EnumMachineState.Setup, EnumMachineState.Off, EnumMachineState.Alarm },
                         states.Select(s => s.MachineState));
            Assert.Equal((Utc(8, 30), Utc(9)), (states[0].StartDateTime, states[0].EndDateTime));
            Assert.Equal((3600, 1800, 1800, 900, 60), (summary.ProductionTime, summary.SetupTime, summary.OffTime, summary.AlarmTime, summary.PartCount));
            Assert.True(stored.Id > 0);
            Assert.Equal("Door open", Assert.Single(stored.AlarmMachineStateSummaries).Alarm.Message);
        }

        [Fact]
        public void Repository_RangeQueries_ReturnAlarmAndOtherStatesOnceInStartOrder()
        {
            DbContextFactory factory = NewDatabase();
            AddStates(factory);

            using (var unitOfWork = new UnitOfWork(factory))
            {
                IList<MachineStateBase> byId = unitOfWork.MachineStates.GetMachineStatesInIdRange(0, int.MaxValue);
                IList<MachineStateBase> inRange = unitOfWork.MachineStates.GetMachineStatesInDateTimeRange(Utc(9), Utc(10, 15));
                IList<MachineStateBase> intersecting = unitOfWork.MachineStates.GetMachineStatesIntersectingWithDateTimeRange(Utc(9, 45), Utc(10, 5));

                Assert.Equal(4, byId.Count);
                Assert.Equal(byId.OrderBy(s => s.StartDateTime), byId);
                Assert.Equal(new[] { EnumMachineState.Setup, EnumMachineState.Off, EnumMachineState.Alarm }, inRange.Select(s => s.MachineState));
                Assert.Equal(new[] { EnumMachineState.Off, EnumMachineState.Alarm }, intersecting.Select(s => s.MachineState));
                Assert.Equal(1010, Assert.Single(((AlarmMachineState)intersecting[1]).AlarmMachineStateAlarms).Alarm.AlarmId);
                Assert.Equal(EnumMachineState.Alarm, unitOfWork.MachineStates.GetLastMachineState().MachineState);
            }
        }

        [Fact]
        public void StopCodes_SameCodeAtTheSameStartIsProlonged_OtherCodesAreKept()
        {
            DbContextFactory factory = NewDatabase();
            using (var unitOfWork = new UnitOfWork(factory))
            {
                unitOfWork.StopCodes.CreateStopCode(new Custom3StopCode(), Utc(8), Utc(9), null);
                unitOfWork.StopCodes.CreateOrUpdateWaitingToolsStopCode(Utc(9), Utc(10), "WO-1");
                unitOfWork.Complete();
            }
            using (var unitOfWork = new UnitOfWork(factory))
            {
                unitOfWork.StopCodes.CreateStopCode(new Custom3StopCode(), Utc(8), Utc(8, 30), null);
                unitOfWork.StopCodes.CreateStopCode(new HolidayStopCode(), Utc(10), Utc(11), null);
                unitOfWork.Complete();
            }

            IList<StopCodeBase> stopCodes = new StopCodeService(factory).GetStopCodesInIdRange(0, int.MaxValue);

            Assert.Equal(new[] { EnumStopCode.Custom3, EnumStopCode.WaitingTools, EnumStopCode.Holiday }, stopCodes.Select(s => s.StopCode));
            Assert.Equal(Utc(8, 30), stopCodes[0].EndDateTime);
        }

        [Fact]
        public void StopCodes_ProlongingOneKind_LeavesAnotherKindAtTheSameStartAlone()
        {
            DbContextFactory factory = NewDatabase();
            using (var unitOfWork = new UnitOfWork(factory))
            {
                unitOfWork.StopCodes.CreateStopCode(new Custom3StopCode(), Utc(8), Utc(9), null);
                unitOfWork.StopCodes.CreateStopCode(new HolidayStopCode(), Utc(8), Utc(10), null);
                unitOfWork.Complete();
            }
            using (var unitOfWork = new UnitOfWork(factory))
            {
                unitOfWork.StopCodes.CreateStopCode(new HolidayStopCode(), Utc(8), Utc(11), null);
                unitOfWork.Complete();
            }

            IList<StopCodeBase> stopCodes = new StopCodeService(factory).GetStopCodesInIdRange(0, int.MaxValue);

            Assert.Equal(new[] { (EnumStopCode.Custom3, Utc(9)), (EnumStopCode.Holiday, Utc(11)) }, stopCodes.Select(s => (s.StopCode, s.EndDateTime)));
        }

        [Fact]
        public void Indicator_RecalculatedForAStoredDay_IsSaved()
        {
            DbContextFactory factory = NewDatabase();
            PlanWholeDay(factory);
            AddStates(factory);
            var service = new MachineStateService(factory);
            DateTime dayEnd = Utc(0).AddDays(1).AddTicks(-1);
            service.CreateOrUpdateIndicator(Utc(0), dayEnd, "UTC");
            using (var unitOfWork = new UnitOfWork(factory))
            {
                unitOfWork.DowntimeConfiguration.CreateOrUpdateDowntimeConfiguration(new DowntimeConfiguration(false, false, false, false, false));
                unitOfWork.Complete();
            }

            Indicator refreshed = service.CreateOrUpdateIndicator(Utc(0), dayEnd, "UTC");
            Indicator stored = service.GetOrCreateIndicator(Utc(0), dayEnd, "UTC");

            Assert.Equal(refreshed.PlannedProductionTime, refreshed.ActualOperationTime);
            Assert.Equal(refreshed.ActualOperationTime, stored.ActualOperationTime);
        }

        [Fact]
        public void LoadedIndicatorAndStopCodeSummary_KeepTheirLastUpdated_WhenAnotherRowIsSaved()
        {
            DbContextFactory factory = NewDatabase();
            using (var unitOfWork = new UnitOfWork(factory))
            {
                unitOfWork.Indicators.Add(new Indicator(3600, 1800, 60, 45, Utc(0), Utc(1)));
                unitOfWork.StopCodeSummaries.Add(new StopCodeSummary(Utc(0), Utc(1)));
                unitOfWork.Complete();
            }
            DateTime indicatorSaved, summarySaved;
            using (var unitOfWork = new UnitOfWork(factory))
            {
                indicatorSaved = unitOfWork.Indicators.GetAll().Single().LastUpdated;
                summarySaved = unitOfWork.StopCodeSummaries.GetAll().Single().LastUpdated;
                unitOfWork.Indicators.Add(new Indicator(3600, 3600, 60, 60, Utc(1), Utc(2)));
                unitOfWork.StopCodes.CreateStopCode(new HolidayStopCode(), Utc(8), Utc(9), null);
                unitOfWork.Complete();
            }

            using (var unitOfWork = new UnitOfWork(factory))
            {
                Assert.Equal(indicatorSaved, unitOfWork.Indicators.Find(i => i.StartDateTime == Utc(0)).Single().LastUpdated);
                Assert.Equal(summarySaved, unitOfWork.StopCodeSummaries.GetAll().Single().LastUpdated);
            }
        }

        [Fact]
        public void TimeSlotChanges_AreRecordedAsModifications()
        {
            DbContextFactory factory = NewDatabase();
            PlanWholeDay(factory);
            var service = new TimeSlotService(factory);

            TimeSlotSpecification specification;
            using (var unitOfWork = new UnitOfWork(factory))
            {
                specification = unitOfWork.TimeSlotSpecifications.GetTimeSlotSpecificationsByDate(Utc(12)).Single();
            }
            specification.Exclusions.Add(new TimeSlotSpecificationExclusion(Utc(12), Utc(13)) { TimeSlotSpecificationId = specification.Id });
            service.UpdateTimeSlotSpecification(specification);

            using (var unitOfWork = new UnitOfWork(factory))
            {
                Assert.Equal(new[] { specification.Id, specification.Id },
                             unitOfWork.TimeSlotSpecificationModifications.GetTimeSlotModificationsFromId(0).Select(m => m.TimeSlotSpecificationId));
                Assert.Equal(2, unitOfWork.TimeSlotSpecificationModifications.GetLastModification().Id);
                Assert.Equal("all day", unitOfWork.TimeSlotSpecifications.GetLastTimeSlotSpecification().Label);
            }
            Assert.Equal(new[] { (Utc(0), Utc(12)), (Utc(13), Utc(18)) },
                         service.GetTimeSlotsInDateRange(Utc(0), Utc(18)).Select(s => (s.StartDateTime, s.EndDateTime)));
        }

        [Fact]
        public void SeededDatabase_PlansEveryDay()
        {
            DbContextFactory factory = NewDatabase(_Seed: true);

            using (var unitOfWork = new UnitOfWork(factory))
            {
                Assert.Equal(1, unitOfWork.TimeSlotSpecificationModifications.GetLastModification().TimeSlotSpecificationId);
            }
            DateTime today = DateTime.UtcNow.Date;
            TimeSlot slot = Assert.Single(new TimeSlotService(factory).GetTimeSlotsInDateRange(today.AddHours(10), today.AddHours(11)));
            Assert.Equal((today.AddHours(10), today.AddHours(11)), (slot.StartDateTime, slot.EndDateTime));
        }

        [Fact]
        public void SeededTimeSlot_EndsOneTickBeforeTheNextMidnightOfItsOwnOffset()
        {
            DbContextFactory factory = NewDatabase(_Seed: true);

            using (var unitOfWork = new UnitOfWork(factory))
            {
                TimeSlotSpecification specification = unitOfWork.TimeSlotSpecifications.GetLastTimeSlotSpecification();
                Assert.Equal(specification.StartDateTime.AddDays(1).AddTicks(-1), specification.EndDateTime);
            }
        }
    }
}
