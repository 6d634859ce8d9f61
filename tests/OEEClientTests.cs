using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MachineServer;
using SolroTro.OEE.Client;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.Database.Service;
using SolroTro.OEE.Database.UnitOfWork;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.DataModel.State;
using SolroTro.OEE.DataModel.StopCode;
using SolroTro.OEE.ServiceInterface;
using Xunit;

namespace TISIS.Tests
{
    public class OEEClientTests : IDisposable
    {
        private const int MACHINE_ID = 7;

        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "oee-client-tests-" + Guid.NewGuid().ToString("N"));

        public OEEClientTests()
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

        /// <summary>
        /// A loopback port on which nothing listens.
        /// </summary>
        private static int ClosedLoopbackPort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Fills the local cache file the client opens for MACHINE_ID (or the file named): a whole-day plan and three states.
        /// </summary>
        private void FillLocalCache(string _FileName = null)
        {
            var factory = new DbContextFactory(Path.Combine(m_Folder, _FileName ?? MACHINE_ID + ".db"), true, false);
            var day = new DateTimeOffset(2024, 1, 1, 0, 0, 0, TimeSpan.Zero);
            var plan = new TimeSlotSpecification(day, day.AddDays(1).AddTicks(-1), EnumTimeSlotRecurrence.Weekly,
                                                 new DateTime(2023, 1, 1, 0, 0, 0, DateTimeKind.Utc), new DateTime(2025, 1, 1, 0, 0, 0, DateTimeKind.Utc), "all day");
            plan.RecurrenceDayOfWeek = EnumDayOfWeek.AllDays;
            new TimeSlotService(factory).CreateTimeSlotSpecification(plan);

            using (var unitOfWork = new UnitOfWork(factory))
            {
                unitOfWork.MachineStates.CreateOrUpdateWarmUpState(Utc(7), Utc(8), null);
                unitOfWork.MachineStates.CreateOrUpdateProductionState(Utc(8), Utc(10), 100, 60, 100, 100, "WO-9");
                unitOfWork.MachineStates.CreateOrUpdateOffState(Utc(10), Utc(11), null);
                unitOfWork.MachineInfo.CreateOrUpdateMachineInfo(new MachineInfo(MACHINE_ID, "Lathe 7", SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.Deco10_1));
                unitOfWork.Complete();
            }
        }

        [Fact]
        public void OfflineClient_AnswersRangeAndSummaryQueriesFromItsLocalCache()
        {
            FillLocalCache();
            using (var client = new OEEClient("127.0.0.1", 0, MACHINE_ID, m_Folder) { IsOnline = false })
            {
                IList<MachineStateBase> states = client.GetMachineStates(Utc(7, 30), Utc(12));
                IList<MachineStateBase> again = client.GetMachineStates(Utc(7, 30), Utc(12));
                MachineStateSummary summary = client.GetMachineStateSummary(Utc(0), Utc(12));

                Assert.Equal(new[] { EnumMachineState.WarmUp, EnumMachineState.Production, EnumMachineState.Off }, states.Select(s => s.MachineState));
                Assert.Equal((Utc(7, 30), Utc(11)), (states.First().StartDateTime, states.Last().EndDateTime));
                Assert.Equal(states.Select(s => s.Id), again.Select(s => s.Id));
                Assert.Equal((3600, 7200, 3600, 100), (summary.WarmUpTime, summary.ProductionTime, summary.OffTime, summary.PartCount));
                Assert.Empty(client.GetMachineStates(Utc(12), Utc(11)));
                Assert.Null(client.GetCurrentState());
            }
        }

        [Fact]
        public void OEEClient_WeeklyPlanningOfASunday_IsTheWeekFromThePreviousMonday()
        {
            string folder = Path.Combine(Path.GetTempPath(), "oee-weekly-planning-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                // A one-off slot on Tuesday 2024-01-02; 2024-01-07 is the Sunday of that week.
                var factory = new DbContextFactory(Path.Combine(folder, "7.db"), true, false);
                var tuesday = new DateTimeOffset(2024, 1, 2, 8, 0, 0, TimeSpan.Zero);
                new TimeSlotService(factory).CreateTimeSlotSpecification(new TimeSlotSpecification(tuesday, tuesday.AddHours(2), EnumTimeSlotRecurrence.None,
                    new DateTime(2023, 1, 1, 0, 0, 0, DateTimeKind.Utc), new DateTime(2025, 1, 1, 0, 0, 0, DateTimeKind.Utc), "tuesday"));

                using (var client = new OEEClient("127.0.0.1", 0, 7, folder) { IsOnline = false })
                {
                    var planning = client.GetWeeklyPlanning(new DateTime(2024, 1, 7, 12, 0, 0, DateTimeKind.Utc));

                    Assert.Equal("tuesday", Assert.Single(planning).Label);
                }
            }
            finally
            {
                Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void UnreachableService_FallsBackToTheLocalCache()
        {
            FillLocalCache();
            int port = ClosedLoopbackPort();
            var webService = new OEEWebServiceClient(OEEClient.CreateWebServiceUrl("127.0.0.1", port));

            Assert.Null(webService.GetMachineStates(0, int.MaxValue));
            Assert.False(webService.IsConnected());
            Assert.False(webService.UpdateCurrentStopCode(MACHINE_ID, new SolroTro.OEE.DataModel.StopCode.HolidayStopCode()));
            // Built with port 0 so that no background synchronization starts, then pointed at the port.
            using (var client = new OEEClient("127.0.0.1", 0, MACHINE_ID, m_Folder) { Port = port })
            {
                Assert.Equal("Lathe 7", client.GetMachineInfo().MachineName);
                Assert.Equal(2, client.GetMachineStates(Utc(7), Utc(9)).Count);
            }
        }

        /// <summary>
        /// The background synchronisation against the machine's OEE service (the stand-in on
        /// 127.0.0.1, answering from its database): the states, an alarm state with two alarms
        /// (their alarms stored once, under the client's own ids), the day plan, the machine info
        /// and the stop codes come into the local cache, where an offline client finds them.
        /// </summary>
        [Fact]
        public void Synchronisation_CopiesTheServiceDataIntoTheLocalCache()
        {
            FillLocalCache("machine.db");
            using (var unitOfWork = new UnitOfWork(new DbContextFactory(Path.Combine(m_Folder, "machine.db"), true, false)))
            {
                // An alarm that no state carries, so the service's alarm ids differ from the client's.
                unitOfWork.Alarms.GetOrCreateAlarm(new SolroTro.ServiceInterface.DataModel.Alarm { AlarmID = 1, Path = 1, Message = "Unused" });
                var door = unitOfWork.Alarms.GetOrCreateAlarm(new SolroTro.ServiceInterface.DataModel.Alarm { AlarmID = 1010, Path = 1, Message = "Door open" });
                var air = unitOfWork.Alarms.GetOrCreateAlarm(new SolroTro.ServiceInterface.DataModel.Alarm { AlarmID = 2020, Path = 2, Message = "Air pressure" });
                unitOfWork.MachineStates.CreateOrUpdateAlarmState(Utc(11), Utc(11, 30), new List<Alarm> { door, air }, null);
                unitOfWork.StopCodes.CreateStopCode(new Custom3StopCode(), Utc(10), Utc(11), null);
                unitOfWork.StopCodes.CreateOrUpdateWaitingToolsStopCode(Utc(11), Utc(11, 30), "WO-9");
                unitOfWork.Complete();
            }
            int port = ClosedLoopbackPort();
            var cache = new DbContextFactory(Path.Combine(m_Folder, MACHINE_ID + ".db"), true, false);

            using (var host = new SoapHost { Log = TextWriter.Null })
            {
                host.AddService(OEEClient.CreateWebServiceUrl("127.0.0.1", port), typeof(IOEEService), new OEEService(Path.Combine(m_Folder, "machine.db")));
                host.Open();
                using (new OEEClient("127.0.0.1", port, MACHINE_ID, m_Folder))
                {
                    // Stop codes are the last step of a synchronisation run.
                    Assert.True(SpinWait.SpinUntil(() => { using (var unitOfWork = new UnitOfWork(cache)) return unitOfWork.StopCodes.GetLastStopCode() != null; }, TimeSpan.FromSeconds(30)));
                }
            }

            using (var client = new OEEClient("127.0.0.1", 0, MACHINE_ID, m_Folder) { IsOnline = false })
            using (var unitOfWork = new UnitOfWork(cache))
            {
                IList<MachineStateBase> states = client.GetMachineStates(Utc(7), Utc(12));
                Assert.Equal(new[] { EnumMachineState.WarmUp, EnumMachineState.Production, EnumMachineState.Off, EnumMachineState.Alarm }, states.Select(s => s.MachineState));
                Assert.Equal(new[] { (1010, "Door open"), (2020, "Air pressure") }, ((AlarmMachineState)states[3]).AlarmMachineStateAlarms.Select(a => (a.Alarm.AlarmId, a.Alarm.Message)));
                Assert.Equal(new[] { 1010, 2020 }, unitOfWork.Alarms.GetAll().Select(a => a.AlarmId));
                Assert.Equal(new[] { EnumStopCode.Custom3, EnumStopCode.WaitingTools }, client.GetStopCodes(Utc(7), Utc(12)).Select(s => s.StopCode));
                Assert.Equal("Lathe 7", client.GetMachineInfo().MachineName);
                Assert.Equal("all day", Assert.Single(client.GetTimeSlotSpecificationsByDatetime(Utc(0), Utc(12))).Label);
            }
        }
    }
}
