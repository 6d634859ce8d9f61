using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using MachineServer;
using SolroTro.Client.Discovery;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.Database.UnitOfWork;
using SolroTro.OEE.ServiceInterface;
using SolroTro.ServiceInterface;
using Alarm = SolroTro.ServiceInterface.DataModel.Alarm;
using HistoryElementList = SolroTro.ServiceInterface.DataModel.HistoryElementList;
using MachineEvent = SolroTro.ServiceInterface.DataModel.MachineEvent;
using Program = TISIS.i40.Utilities.EventsHistoryExportCLI.Program;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// The events history export program (078) against the machine stand-ins on 127.0.0.1
    /// (stubs/MachineServer). Discovery itself stops at the hidden StringConstants reader in
    /// TRIContinuousDiscoveryClient's answer handler, so the exports are driven through Program's
    /// own callback for a detected server (what that handler would raise).
    /// </summary>
    [Collection("SolroTro discovery")]
    public class EventsHistoryExportTests : IDisposable
    {
        private const string c_OEEAddress = "http://127.0.0.1:8080/ObnotecOEERemoteInterface";

        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "tisis078_" + Guid.NewGuid().ToString("N"));
        private readonly StringWriter m_ServerLog = new StringWriter();
        private readonly SoapHost m_Host = new SoapHost();
        private readonly int m_MachinePort = FreePort();

        public EventsHistoryExportTests()
        {
            Directory.CreateDirectory(m_Folder);
            m_Host.Log = TextWriter.Synchronized(m_ServerLog);
        }

        public void Dispose()
        {
            m_Host.Dispose();
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static DateTime Utc(int _Hour, int _Minute = 0)
        {
            return new DateTime(2024, 1, 1, _Hour, _Minute, 0, DateTimeKind.Utc);
        }

        /// <summary>
        /// What Program does once discovery has reported the machine with _MachineId.
        /// </summary>
        private void MachineDetected(Program _Program, long _MachineId)
        {
            var infos = new TRIServerInfos("DEMO", "http://127.0.0.1:" + m_MachinePort, _MachineId);
            typeof(Program).GetMethod("DiscoveryClientOnNewServerDetected", BindingFlags.Instance | BindingFlags.NonPublic)
                           .Invoke(_Program, new object[] { null, new ServerDetectedEventArgs(infos) });
        }

        [Fact]
        public void StateExport_WritesTheOEEServiceStatesToCsv()
        {
            string db = Path.Combine(m_Folder, "42.db");
            var factory = new DbContextFactory(db, true, false);
            using (var unitOfWork = new UnitOfWork(factory))
            {
                unitOfWork.MachineStates.CreateOrUpdateProductionState(Utc(8), Utc(9), 60, 45, 100, 100, "WO-1");
                var alarm = unitOfWork.Alarms.GetOrCreateAlarm(new Alarm { AlarmID = 1010, Path = 1, Message = "Door open" });
                unitOfWork.MachineStates.CreateOrUpdateAlarmState(Utc(9), Utc(9, 15), new List<SolroTro.OEE.DataModel.State.Alarm> { alarm }, null);
                unitOfWork.MachineStates.CreateOrUpdateOffState(Utc(11), Utc(12), null);
                unitOfWork.Complete();
            }
            m_Host.AddService("http://127.0.0.1:" + m_MachinePort + "/", typeof(ITCService), new MachineService(new HistoryElementList()));
            m_Host.AddService(c_OEEAddress, typeof(IOEEService), new OEEService(db));
            m_Host.Open();
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
            string output = Path.Combine(m_Folder, "states.csv");
            var program = new Program { MachineId = 42, ExtractionMode = 1, StartDate = Utc(7).ToLocalTime(), EndDate = Utc(10).ToLocalTime(), StateOutputFilePath = output };

            MachineDetected(program, 42);

            string[] lines = File.ReadAllLines(output);
            Assert.Equal("\"#Machine id 42\"", lines[0]);
            Assert.Equal(new[]
            {
                "\"Start time\",\"End time\",\"Machine state\",\"Min part time\",\"Part count\",\"Work order\",\"Alarms\"",
                string.Format("\"{0:s}\",\"{1:s}\",\"Production\",\"45\",\"60\",\"WO-1\",,", Utc(8).ToLocalTime(), Utc(9).ToLocalTime()),
                string.Format("\"{0:s}\",\"{1:s}\",\"Alarm\",,,,\"[1010, Door open] \"", Utc(9).ToLocalTime(), Utc(9, 15).ToLocalTime()),
            }, lines.Skip(4));
            Assert.Contains("IOEEService.GetMachineStatesInDateTimeRange", m_ServerLog.ToString());
        }

        /// <summary>
        /// The history export opens the machine server (GetServiceVersion answers), then
        /// TRIClient.GetHistoryElements turns the dates into timestamps through MachineEvent.Time,
        /// whose conversion reads the hidden constants: the run stops there, before the history
        /// request and before any file is written.
        /// </summary>
        [Fact]
        public void HistoryExport_StopsAtTheHiddenTimestampConstants()
        {
            var history = new HistoryElementList { new MachineEvent { EventId = MachineEvent.EnumEventId.ProductionStart, Message = "Start", TimeStamp = 1 } };
            m_Host.AddService("http://127.0.0.1:" + m_MachinePort + "/", typeof(ITCService), new MachineService(history));
            m_Host.Open();
            string output = Path.Combine(m_Folder, "events.csv");
            var program = new Program { MachineId = 42, ExtractionMode = 0, StartDate = Utc(7), EndDate = Utc(10), EventOutputFilePath = output };

            var error = Assert.Throws<TargetInvocationException>(() => MachineDetected(program, 42));

            Assert.IsType<NotSupportedException>(error.InnerException);
            Assert.Contains("Support.PackedResourceReader.ReadInt64(52)", error.InnerException.Message);
            Assert.Contains("ITCService.GetServiceVersion", m_ServerLog.ToString());
            Assert.DoesNotContain("GetHistoryElementsByDate", m_ServerLog.ToString());
            Assert.False(File.Exists(output));
        }

        /// <summary>
        /// The program run as a process, its discovery pointed at a responder for machine 42:
        /// asked for machine 7 it gives its own "not found" error and exit code -1.
        /// </summary>
        [Fact]
        public void UnknownMachine_EndsWithTheProgramsNotFoundError()
        {
            using (var responder = new DiscoveryResponder("DEMO", m_MachinePort, 42, 0) { Log = TextWriter.Null })
            {
                responder.Start();
                var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet")
                {
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };
                start.ArgumentList.Add(typeof(Program).Assembly.Location);
                foreach (string argument in new[] { "-m", "7", "-n", "1", "-o", m_Folder, "-t", "1500" })
                {
                    start.ArgumentList.Add(argument);
                }
                start.Environment["SOLROTRO_DISCOVERY_ADDRESS"] = "127.0.0.1";
                start.Environment["SOLROTRO_DISCOVERY_PORT"] = responder.Port.ToString();

                using (Process process = Process.Start(start))
                {
                    process.StandardError.ReadToEndAsync();
                    string output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();

                    Assert.Contains("Searching machine with ID 7...", output);
                    Assert.Contains("Machine not found after 1500 ms", output);
                    Assert.Equal(255, process.ExitCode);
                }
            }
        }
    }
}
