using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using SolroTro.OEE.Client;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.Database.Service;
using SolroTro.OEE.Database.UnitOfWork;
using SolroTro.OEE.DataModel;
using SolroTro.OEE.DataModel.State;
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
        /// Fills the local cache file the client opens for MACHINE_ID: a whole-day plan and three states.
        /// </summary>
        private void FillLocalCache()
        {
            var factory = new DbContextFactory(Path.Combine(m_Folder, MACHINE_ID + ".db"), true, false);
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
                unitOfWork.MachineInfo.CreateOrUpdateMachineInfo(new MachineInfo(MACHINE_ID, "Lathe 7", default));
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
    }
}
