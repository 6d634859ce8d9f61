using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using MachineServer;
using Obnotec.TISIS.Common.Utils;
using Obnotec.TISIS.Services.SolroTro.ProxyFactory;
using SolroTro.OEE.Client;
using SolroTro.OEE.Database.Context;
using SolroTro.OEE.Database.Service;
using SolroTro.OEE.Database.UnitOfWork;
using SolroTro.OEE.DataModel;
using SolroTro.ServiceInterface;
using SolroTro.ServiceInterface.DataModel;
using File = System.IO.File;
using TISIS.i40.Extensions;
using TISIS.i40.ViewModel;
using TISIS.i40.ViewModel.Writers;
using Xunit;
using MachineInfo = SolroTro.OEE.DataModel.MachineInfo;
using System.Xml.Serialization;
using TISIS.i40.Configuration;
using TISIS.i40.Controls.Grid.Model;

namespace TISIS.Tests
{
    /// <summary>
    /// The non-UI jobs of the TISIS i40 program (041), through the classes it uses: the offline
    /// machine databases it loads, the CSV exports of machine data and history, and the proxies to
    /// the machine servers (against the stand-in on 127.0.0.1). The view models that start timers
    /// on the WPF dispatcher, the settings (WPF colours) and the windows cannot run here.
    /// </summary>
    [Collection("Local time zone")]
    public class I40Tests : IDisposable
    {
        private readonly string m_Folder = Path.Combine(Path.GetTempPath(), "tisis041_" + Guid.NewGuid().ToString("N"));

        public I40Tests()
        {
            Directory.CreateDirectory(m_Folder);
        }

        public void Dispose()
        {
            Microsoft.Data.Sqlite.SqliteConnection.ClearAllPools();
            Directory.Delete(m_Folder, true);
        }

        private static DateTime Local(int _Hour, int _Minute = 0, int _Second = 0)
        {
            return new DateTime(2024, 1, 1, _Hour, _Minute, _Second, DateTimeKind.Local);
        }

        /// <summary>
        /// MachineManager.LoadOfflineMachines: every *.db of the database directory is opened with
        /// the OEE database's UnitOfWork and its machine info read; a file that fails is reported
        /// (and deleted), a readable one becomes an offline machine whose name comes from its
        /// offline OEE client.
        /// </summary>
        [Fact]
        public void OfflineDatabases_ReadableOneGivesItsMachine_CorruptedOneIsReported()
        {
            using (var unitOfWork = new UnitOfWork(new DbContextFactory(Path.Combine(m_Folder, "42.db"), true, false)))
            {
                unitOfWork.MachineInfo.CreateOrUpdateMachineInfo(new MachineInfo(42, "Lathe 42", default));
                unitOfWork.Complete();
            }
            File.WriteAllBytes(Path.Combine(m_Folder, "7.db"), Enumerable.Repeat((byte)0x5A, 4096).ToArray());

            var invalidFiles = new List<string>();
            var offlineMachines = new List<int>();
            foreach (string dbPath in Directory.EnumerateFiles(m_Folder, "*.db", SearchOption.TopDirectoryOnly))
            {
                try
                {
                    using (var uow = new UnitOfWork(new DbContextFactory(dbPath, true, false)))
                    {
                        uow.MachineInfo.GetMachineInfo();
                    }
                }
                catch (Exception)
                {
                    invalidFiles.Add(Path.GetFileNameWithoutExtension(dbPath));
                    continue;
                }
                offlineMachines.Add(int.Parse(Path.GetFileNameWithoutExtension(dbPath)));
            }

            Assert.Equal(new[] { "7" }, invalidFiles);
            Assert.Equal(new[] { 42 }, offlineMachines);
            using (var client = new OEEClient("0.0.0.0", 0, 42, m_Folder) { IsOnline = false })
            {
                Assert.Equal("Lathe 42", client.GetMachineInfo().MachineName);
            }
        }

        private static IList<MachineStatePeriodViewModel> Periods()
        {
            return new List<MachineStatePeriodViewModel>
            {
                new MachineStatePeriodViewModel(Local(10, 0, 5), Local(10, 0, 25), EnumMachineState.Production, "Number of parts: 3", "WO-\"1\""),
                new MachineStatePeriodViewModel(Local(10, 0, 25), Local(10, 0, 30), EnumMachineState.Alarm, "Alarm : 12 (path 1) : Door", null),
            };
        }

        private static IList<OEEIndicatorViewModel> Indicators()
        {
            return new List<OEEIndicatorViewModel> { new OEEIndicatorViewModel(28800, 25000, 100, 80, 0.5, Local(0), Local(23, 59, 59)) };
        }

        /// <summary>
        /// Commands.Export: the CSV writer of EnumOutputType.Csv, given the periods and indicators
        /// and the metrics interval in seconds, cuts the periods at the interval's multiples.
        /// </summary>
        [Fact]
        public void DataExport_WritesStatesCutAtTheMetricsIntervalThenTheIndicators()
        {
            string d = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            string output = Path.Combine(m_Folder, "states.csv");
            File.WriteAllText(output, "old content that is longer than nothing");
            IMachineViewModelWriter writer = MachineViewModelWriterFactory.GetWriter(EnumOutputType.Csv);

            writer.WriteAsync(Periods(), Indicators(), output, TimeSpan.FromSeconds(10)).Wait();

            string[] lines = File.ReadAllText(output).Split('\n');
            Assert.Equal("\"#From 2024-01-01T10:00:05\"", lines[0]);
            Assert.Equal("\"#To 2024-01-01T10:00:30\"", lines[1]);
            Assert.Equal("", lines[2]);
            Assert.Equal(string.Join(d, "\"Start time\"", "\"End time\"", "\"Machine state\"", "\"Work order\"", "\"Info\""), lines[3]);
            Assert.Equal(string.Join(d, "\"2024-01-01T10:00:05\"", "\"2024-01-01T10:00:10\"", "\"Production\"", "\"WO-\"\"1\"\"\"", "\"Number of parts: 3\""), lines[4]);
            Assert.StartsWith("\"2024-01-01T10:00:10\"" + d + "\"2024-01-01T10:00:20\"" + d + "\"Production\"", lines[5]);
            Assert.StartsWith("\"2024-01-01T10:00:20\"" + d + "\"2024-01-01T10:00:25\"" + d + "\"Production\"", lines[6]);
            Assert.Equal(string.Join(d, "\"2024-01-01T10:00:25\"", "\"2024-01-01T10:00:30\"", "\"Alarm\"", "\"\"", "\"Alarm : 12 (path 1) : Door\""), lines[7]);
            Assert.Equal("", lines[8]);
            Assert.StartsWith("\"Start time\"" + d + "\"End time\"" + d + "\"Planned production time\"", lines[9]);
            Assert.Equal(string.Join(d, "\"2024-01-01T00:00:00\"", "\"2024-01-01T23:59:59\"", "\"28800\"", "\"25000\"", "\"100\"", "\"80\"", "\"" + 0.5.ToString(CultureInfo.CurrentCulture) + "\""), lines[10]);
            Assert.Equal(new[] { "" }, lines.Skip(11));
        }

        /// <summary>
        /// The data export as the main window runs it: MachineViewModel.GetMachineStatePeriodViewModels
        /// hands on the OEE client's states as stored (UTC); the file shows them in local time, as
        /// the display does (here in a zone 5:30 ahead of UTC).
        /// </summary>
        [Fact]
        public void DataExport_WritesTheClientsStatesInLocalTime()
        {
            string zone = Environment.GetEnvironmentVariable("TZ");
            Environment.SetEnvironmentVariable("TZ", "Asia/Kolkata");
            TimeZoneInfo.ClearCachedData();
            try
            {
                DateTime eight = new DateTime(2024, 1, 1, 8, 0, 0, DateTimeKind.Utc);
                var factory = new DbContextFactory(Path.Combine(m_Folder, "42.db"), true, false);
                // The client gives the states that lie in planned time: the whole day is planned.
                var day = new DateTimeOffset(eight.Date, TimeSpan.Zero);
                new TimeSlotService(factory).CreateTimeSlotSpecification(new TimeSlotSpecification(day, day.AddDays(1).AddTicks(-1), EnumTimeSlotRecurrence.Weekly, eight.AddYears(-1), eight.AddYears(1), "all day") { RecurrenceDayOfWeek = EnumDayOfWeek.AllDays });
                using (var unitOfWork = new UnitOfWork(factory))
                {
                    unitOfWork.MachineStates.CreateOrUpdateProductionState(eight, eight.AddHours(1), 60, 45, 100, 100, "WO-1");
                    unitOfWork.MachineStates.CreateOrUpdateOffState(eight.AddHours(1), eight.AddHours(2), null);
                    unitOfWork.Complete();
                }
                string d = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
                string output = Path.Combine(m_Folder, "states.csv");
                using (var client = new OEEClient("127.0.0.1", 0, 42, m_Folder) { IsOnline = false })
                {
                    var periods = client.GetMachineStates(eight, eight.AddHours(2)).Select(s => new MachineStatePeriodViewModel(s.StartDateTime, s.EndDateTime, s.MachineState, null, s.WorkOrderId)).ToList();
                    MachineViewModelWriterFactory.GetWriter(EnumOutputType.Csv).WriteAsync(periods, new List<OEEIndicatorViewModel>(), output, null).Wait();
                }

                string[] lines = File.ReadAllLines(output);
                Assert.Equal(new[] { "\"#From 2024-01-01T13:30:00\"", "\"#To 2024-01-01T15:30:00\"" }, lines.Take(2));
                Assert.Equal(new[]
                {
                    string.Join(d, "\"2024-01-01T13:30:00\"", "\"2024-01-01T14:30:00\"", "\"Production\"", "\"WO-1\"", "\"\""),
                    string.Join(d, "\"2024-01-01T14:30:00\"", "\"2024-01-01T15:30:00\"", "\"Off\"", "\"\"", "\"\""),
                }, lines.Skip(4).Take(2));
            }
            finally
            {
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }
        }

        /// <summary>
        /// Without a resolution (or a zero one) each period is one row; the stream overload leaves
        /// the caller's stream open.
        /// </summary>
        [Theory]
        [InlineData(null)]
        [InlineData(0)]
        public void DataExport_WithoutResolutionKeepsEachPeriodWhole(int? _Seconds)
        {
            IMachineViewModelWriter writer = MachineViewModelWriterFactory.GetWriter(EnumOutputType.Csv);
            TimeSpan? resolution = _Seconds.HasValue ? TimeSpan.FromSeconds(_Seconds.Value) : (TimeSpan?)null;

            using (var stream = new MemoryStream())
            {
                writer.Write(Periods(), new List<OEEIndicatorViewModel>(), stream, resolution);

                Assert.True(stream.CanWrite);
                string[] lines = System.Text.Encoding.UTF8.GetString(stream.ToArray()).Split('\n');
                Assert.Equal(2, lines.Count(l => l.Contains("\"Production\"") || l.Contains("\"Alarm\"")));
                Assert.Contains(lines, l => l.StartsWith("\"2024-01-01T10:00:05\"") && l.Contains("\"2024-01-01T10:00:25\""));
            }
        }

        /// <summary>
        /// Commands.ExportHistory: the history CSV writer shared with the events history export
        /// (078). The elements' times come from the hidden time stamp constants, so with any element
        /// the export stops there and writes no file; an empty history gives the header alone.
        /// </summary>
        [Fact]
        public void HistoryExport_EmptyHistoryGivesTheHeader_ElementsStopAtTheHiddenTimeStamps()
        {
            string d = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            string empty = Path.Combine(m_Folder, "empty.csv");
            string events = Path.Combine(m_Folder, "events.csv");
            var writer = new MachineHistoryCsvWriter();

            writer.WriteAsync(new List<IHistoryElement>(), 42, new DateTime(2024, 1, 1), new DateTime(2024, 1, 2), empty).Wait();
            var error = Assert.Throws<AggregateException>(() => writer.WriteAsync(
                new List<IHistoryElement> { new MachineEvent { EventId = MachineEvent.EnumEventId.ProductionStart, Message = "Start", TimeStamp = 1 } },
                42, new DateTime(2024, 1, 1), new DateTime(2024, 1, 2), events).Wait());

            Assert.Equal("\"#Machine id 42\"\n\"#From 2024-01-01T00:00:00\"\n\"#To 2024-01-02T00:00:00\"\n\n"
                         + string.Join(d, "\"Time\"", "\"Type\"", "\"Id\"", "\"Path\"", "\"State\"", "\"Message\"") + "\n", File.ReadAllText(empty));
            Assert.IsType<NotSupportedException>(error.InnerException);
            Assert.False(File.Exists(events));
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// The program's machine proxies (MainViewModel hands its factory and EnumServiceType.Wcf to
        /// discovery; Basic gives the streamed SOAP 1.1 binding) reach a machine server on
        /// 127.0.0.1.
        /// </summary>
        [Theory]
        [InlineData(EnumServiceType.Wcf)]
        [InlineData(EnumServiceType.Basic)]
        public void MachineProxy_ReachesTheMachineServer(EnumServiceType _ServiceType)
        {
            string address = "http://127.0.0.1:" + FreePort() + "/";
            using (var host = new SoapHost { Log = TextWriter.Null })
            {
                host.AddService(address, typeof(ITCService), new MachineService(new HistoryElementList()));
                host.Open();

                ITCService proxy = new TRIServiceProxyFactory().CreateProxy(_ServiceType, address);

                Assert.Equal(typeof(ITCService).Assembly.GetName().Version.Major, proxy.GetServiceVersion());
            }
        }

        /// <summary>
        /// The OEE queries cap the end of the range at now (MachineViewModel.GetOEEIndicator): the
        /// earlier of the two instants, compared in UTC and given back in UTC.
        /// </summary>
        [Fact]
        public void RangeEnd_IsCappedAtNow_InUtc()
        {
            DateTime now = DateTime.Now;
            DateTime tomorrow = now.AddDays(1);

            DateTime capped = tomorrow.Min(now);
            DateTime kept = now.AddHours(-1).Min(now);

            Assert.Equal(now.ToUniversalTime(), capped);
            Assert.Equal(DateTimeKind.Utc, capped.Kind);
            Assert.Equal(now.AddHours(-1).ToUniversalTime(), kept);
        }

        /// <summary>
        /// An app settings file without the database directory element keeps the default directory
        /// (Settings.LoadAppSettings: Reset, then Merge of the file's values).
        /// </summary>
        [Fact]
        public void AppSettings_MergeOfFileWithoutDbDirectory_KeepsDefaultDirectory()
        {
            var fromFile = (AppSettings) new XmlSerializer(typeof(AppSettings)).Deserialize(new StringReader("<?xml version=\"1.0\"?><AppSettings />"));
            var settings = new AppSettings();
            settings.Reset();
            string defaultDirectory = settings.OEEMachineDBDirectory;

            settings.Merge(fromFile);

            Assert.NotNull(defaultDirectory);
            Assert.Equal(defaultDirectory, settings.OEEMachineDBDirectory);
        }

        /// <summary>
        /// A range not divisible by the interval ends on its last major: no minor follows it.
        /// </summary>
        [Fact]
        public void IntGridSettings_RangeNotDivisibleByInterval_EndsOnLastMajor()
        {
            var settings = new IntGridSettings(0, 11, 5, 1);

            Assert.Equal(new[] { "0", "2", "5", "7", "10" }, settings.VerticalLines.Select(l => l.Label));
            Assert.Equal(EnumLineType.Major, settings.VerticalLines.Last().LineType);
        }
    }

    /// <summary>
    /// Tests that set the process's time zone (TZ) run in this collection, alone, so no other test
    /// sees the zone change.
    /// </summary>
    [CollectionDefinition("Local time zone", DisableParallelization = true)]
    public class LocalTimeZoneCollection { }
}
