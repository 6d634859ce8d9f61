/*
 * Command-line tool that validates its options, searches every active local IPv4 network for the
 * machine with the requested ID, and exports that machine's history to CSV. Main builds a Program
 * holding the date range, extraction mode and output paths. It calls Start, which opens one
 * discovery client per interface broadcast address, then polls m_MachineFound every 50 ms until it
 * is set or the timeout passes. The detection callback runs under m_MachineFoundLock: it exports
 * events through the TRI client, machine states through the OEE web service, or both, and only
 * then sets m_MachineFound, so Main's wait ends after the export completes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;

using Mono.Options;

using TISIS.i40.Utilities.EventsHistoryExportCLI.Services.SolroTro;
using TISIS.i40.Utilities.EventsHistoryExportCLI.Utils;

using Obnotec.TISIS.Common.Utils;

using SolroTro.Client;
using SolroTro.Client.Discovery;
using SolroTro.OEE.Client;
using SolroTro.OEE.ServiceInterface.DataModel;
using SolroTro.ServiceInterface;

namespace TISIS.i40.Utilities.EventsHistoryExportCLI
{
    /// <summary>
    /// Each instance carries the export settings set by Main, plus the discovery and client objects
    /// that the detection callback uses to reach the machine.
    /// </summary>
    public class Program
    {
        #region public properties
        /// <summary>
        /// Read from the executing assembly's metadata, so it shows whatever version the built
        /// binary carries.
        /// </summary>
        public static string VersionNumber
        {
            get { return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public long MachineId { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        /// <summary>
        /// 0 exports events only, 1 exports machine states only, 2 exports both; Main rejects any
        /// other value before this is set.
        /// </summary>
        public int ExtractionMode { get; set; }

        public string EventOutputFilePath { get; set; }

        /// <summary>
        /// In modes 0 and 1 this is the same path as EventOutputFilePath; only mode 2 gives it a
        /// separate "state_" file.
        /// </summary>
        public string StateOutputFilePath { get; set; }
        #endregion public properties

        #region fields
        /// <summary>
        /// Holds one client per up IPv4 unicast address, so Stop can unsubscribe and halt all of
        /// them.
        /// </summary>
        private readonly IList<TRIContinuousDiscoveryClient> m_DiscoveryClients;
        private readonly TRIServiceProxyFactory m_ServiceProxyFactory;
        private readonly TRIClient m_TRIClient;

        /// <summary>
        /// Guards Start against opening a second set of discovery clients while one set is active.
        /// </summary>
        private bool m_IsRunning;
        /// <summary>
        /// Written only inside the callback under the lock, and read by Main's polling loop to
        /// decide when to stop waiting.
        /// </summary>
        private bool m_MachineFound;
        private object m_MachineFoundLock = new object();
        #endregion fields

        #region ctor dtor
        public Program()
        {
            m_ServiceProxyFactory = new TRIServiceProxyFactory();
            m_DiscoveryClients = new List<TRIContinuousDiscoveryClient>();
            m_TRIClient = new TRIClient();
        }
        #endregion ctor dtor

        #region public methods
        /// <summary>
        /// Starts discovery on every operational interface; calling it again before Stop does
        /// nothing.
        /// </summary>
        public void Start()
        {
            if (m_IsRunning)
            {
                return;
            }

            m_IsRunning = true;

            var networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();

            foreach (var networkInterface in networkInterfaces)
            {
                // Interfaces that are down are skipped, so no discovery runs on networks that
                // cannot currently be reached.
                if (networkInterface.OperationalStatus != OperationalStatus.Up)
                {
                    continue;
                }

                foreach (var unicast in networkInterface.GetIPProperties().UnicastAddresses)
                {
                    // Only IPv4 addresses are used, because the broadcast address below is built
                    // from exactly four address and mask bytes.
                    if (unicast.Address.AddressFamily != System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        continue;
                    }

                    var ipAdressBytes = new byte[4];

                    for (int index = 0; index < 4; ++index)
                    {
                        ipAdressBytes[index] = (byte)(unicast.Address.GetAddressBytes()[index] | ~unicast.IPv4Mask.GetAddressBytes()[index]);
                    }

                    var ipAddress = new IPAddress(ipAdressBytes);
                    var discoveryClient = new TRIContinuousDiscoveryClient(ipAddress.ToString(), TRIContinuousDiscoveryClient.EnumNetworkingMode.SingleThreaded);
                    // Subscribing before StartDiscovery means no detection raised by this client
                    // can be missed.
                    discoveryClient.NewServerDetected += DiscoveryClientOnNewServerDetected;
                    discoveryClient.StartDiscovery(5000);
                    m_DiscoveryClients.Add(discoveryClient);
                }
            }
        }

        /// <summary>
        /// Unsubscribes the callback before stopping each client, then clears the list so that
        /// Start can build a fresh set.
        /// </summary>
        public void Stop()
        {
            m_IsRunning = false;

            foreach (var discoveryClient in m_DiscoveryClients)
            {
                discoveryClient.NewServerDetected -= DiscoveryClientOnNewServerDetected;
                discoveryClient.StopDiscovery();
            }

            m_DiscoveryClients.Clear();
        }

        public static void Main(string[] args)
        {
            long? machineId = null;
            int extractionMode = 0;
            // Default wait in milliseconds before giving up on finding the machine; the -t option
            // overrides it.
            int timeout = 300000;
            bool showHelp = false;
            bool showVersion = false;
            double? nbDays = null;

            string startDateStr = null;
            string endDateStr = null;
            string outputFilePath = null;
            string eventFilePath = null;
            string stateFilePath = null;

            // Typed lambdas let Mono.Options convert the values itself, so a non-numeric machine
            // ID, day count, timeout or mode raises OptionException during Parse.
            OptionSet opts = new OptionSet()
            {               
                { "m|machine-id=", "the {ID} of the machine to export events.", (long? id) => {machineId = id; } },
                { "s|start-date=", "the {START_DATE} to export events from.", (string d) => { startDateStr = d; } },
                { "e|end-date=", "the {END_DATE} to export events to. Default: current time", (string d) => { endDateStr = d; } },
                { "n|nb-days=", "export the last {NB_DAYS} days from now. It used only if start-date parameter is not used", (double? d) => { nbDays = d;} },
                { "o|output-file=", "the {OUTPUT_FILE} path where to export the events. If you set only the folder name a name with the datetime is generated", (string o) => { outputFilePath = o; } },
                { "t|timeout=", "the {TIMEOUT} in milliseconds allowed to search a machine. Default: 300000", (int t) => { timeout = t; } },
                { "d|data-mode=", "the {DATA_MODE} extraction. (0=Machine event mode, 1=Machine state mode, 2=Both). Default: 0", (int mode) => { extractionMode = mode; } },
                { "h|help", "show this message and exit", v => { showHelp = true; } },
                { "v|version", "display version information and exit", v => { showVersion = true; } }
            };

            try
            {
                opts.Parse(args);
            }
            catch (OptionException e)
            {
                ShowError(e.Message);
                Environment.Exit(-1);
            }

            // Help and version are handled before the required-argument checks, so -h or -v works
            // with no other options.
            if (showHelp)
            {
                ShowHelp(opts);

                return;
            }

            if (showVersion)
            {
                ShowVersion();

                return;
            }

            if (machineId == null)
            {
                ShowError("Missing argument `-m'");
                Environment.Exit(-1);
            }

            // One of the two ways to fix the start of the range is required: -s for an explicit
            // date, or -n for a number of days back from now.
            if (startDateStr == null && nbDays == null)
            {
                ShowError("Missing argument `-s' or `-n'");
                Environment.Exit(-1);
            }

            if (outputFilePath == null)
            {
                ShowError("Missing argument `-o'");
                Environment.Exit(-1);
            }

            if (extractionMode < 0 || extractionMode > 2)
            {
                ShowError("Invalid data extraction mode. Argument `-d' must be 0|1|2");
                Environment.Exit(-1);
            }

            DateTime startDate;
            DateTime endDate;

            // With -n and no -s, the range runs from now minus the days to now, and any -e value
            // is ignored. For example, -n 1.5 covers the last 36 hours.
            if (startDateStr == null && nbDays != null)
            {
                startDate = DateTime.Now.AddDays(-(double)nbDays);
                endDate = DateTime.Now;
            }
            else
            {
                // A start date that cannot be parsed is rejected here only when -n was not also
                // given.
                if (!DateTime.TryParse(startDateStr, out startDate) && nbDays == null)
                {
                    ShowError("Invalid start date.");
                    Environment.Exit(-1);
                }

                // If -e is missing or empty, the end of the range is the current local time.
                if (string.IsNullOrEmpty(endDateStr))
                {
                    endDate = DateTime.Now;
                }
                else if (!DateTime.TryParse(endDateStr, out endDate))
                {
                    ShowError("Invalid end date.");
                    Environment.Exit(-1);
                }
            }

            if (startDate > endDate)
            {
                ShowError("End date must be greater than start date.");
                Environment.Exit(-1);
            }

            try
            {
                // Environment variables are expanded and the path made absolute before its folder
                // is taken, while the file name comes from the raw argument.
                string path = Path.GetDirectoryName(Path.GetFullPath(Environment.ExpandEnvironmentVariables(outputFilePath)));
                string fileName = Path.GetFileName(outputFilePath);

                // When -o names an existing folder, files are written inside it under a timestamp
                // name of the form yyyyMMdd_HHmmss.csv.
                if (Directory.Exists(outputFilePath))
                {
                    path = outputFilePath;
                    fileName = DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".csv";
                }

                // Mode 2 writes two files in the same folder with "event_" and "state_" prefixes.
                // For example, out.csv becomes event_out.csv and state_out.csv.
                if (extractionMode == 2)
                {
                    eventFilePath = Path.Combine(path, "event_" + fileName);
                    stateFilePath = Path.Combine(path, "state_" + fileName);
                }
                else
                {
                    eventFilePath = Path.Combine(path, fileName);
                    stateFilePath = eventFilePath;
                }
            }
            catch (Exception e)
            {
                ShowError(e.Message);
                Environment.Exit(-1);
            }

            Program program = new i40.Utilities.EventsHistoryExportCLI.Program()
                {
                    StartDate = startDate,
                    EndDate = endDate,
                    ExtractionMode = extractionMode,
                    EventOutputFilePath = eventFilePath,
                    StateOutputFilePath = stateFilePath,
                    MachineId = machineId.Value
                };

            Console.WriteLine("Searching machine with ID {0}...", program.MachineId);
            
            program.Start();

            Stopwatch watch = new Stopwatch();
            watch.Start();

            // Busy-waits in 50 ms steps. The flag is set only after the export inside the callback
            // has finished, so leaving the loop means the export is done or the timeout has
            // passed.
            while (!program.m_MachineFound && watch.ElapsedMilliseconds < timeout)
            {
                System.Threading.Thread.Sleep(50);
            }

            // The process exits with -1 when no machine answered in time, and returns normally
            // otherwise.
            if (!program.m_MachineFound)
            {
                Console.WriteLine("Machine not found after {0} ms", timeout);
                Environment.Exit(-1);
            }
        }
        #endregion public methods

        #region static methods
        static void ShowVersion()
        {
            Console.WriteLine("{0} {1}", AppDomain.CurrentDomain.FriendlyName, VersionNumber);
        }
        #endregion static methods

        #region callback
        /// <summary>
        ///     Callback on new TR server detected
        /// </summary>
        private void DiscoveryClientOnNewServerDetected(object _Sender, ServerDetectedEventArgs _ServerDetectedEventArgs)
        {
            // Discovery clients can raise detections concurrently; the lock lets only one of them
            // run the export, and later ones see the flag already set.
            lock (m_MachineFoundLock)
            {
                // The detected machine ID is compared with MachineId cast to int, and once a match
                // has been exported the flag blocks any repeat detection.
                if (_ServerDetectedEventArgs.Infos.MachineId == (int)MachineId && !m_MachineFound)
                {
                    Uri machineUri = new Uri(_ServerDetectedEventArgs.Infos.URL);

                    Console.WriteLine("Machine found.");
                    Console.WriteLine("Name         : {0}", _ServerDetectedEventArgs.Infos.Name);
                    Console.WriteLine("Id           : {0}", MachineId);
                    Console.WriteLine("IP address   : {0}", machineUri.Host);
                    
                    // Modes 0 and 2 export events; modes 1 and 2 export states, so in mode 2 both
                    // run one after the other.
                    if (ExtractionMode == 0 || ExtractionMode == 2)
                    {
                        ExportHistory(_ServerDetectedEventArgs.Infos.URL);
                    }

                    if (ExtractionMode == 1 || ExtractionMode == 2)
                    {
                        ExportMachineState(_ServerDetectedEventArgs.Infos.URL);
                    }

                    // Set after both exports so that Main does not end the process while a file is
                    // still being written.
                    m_MachineFound = true;
                }
            }
        }
        #endregion callback

        #region private methods
        /// <summary>
        ///     Export the history
        /// </summary>
        private void ExportHistory(string _Url)
        {
            // Connects over NetTcp through the proxy factory before the history can be queried.
            m_TRIClient.Open(_Url, m_ServiceProxyFactory, EnumServiceType.NetTcp);
            // The history query takes UTC times, so the local StartDate and EndDate are converted
            // first; the CSV header still receives the local values.
            var history = m_TRIClient.GetHistoryElements(StartDate.ToUniversalTime(), EndDate.ToUniversalTime());
            var writer = new MachineHistoryCsvWriter();
            writer.Write(history, this.MachineId, this.StartDate, this.EndDate, EventOutputFilePath);

            Console.WriteLine("{0} machine events saved to \"{1}\"", history.Count, EventOutputFilePath);
        }

        private void ExportMachineState(string _Url)
        {
            Uri machineUri = new Uri(_Url);
            // The OEE service is reached on port 8080 of the host taken from the detected server
            // URL.
            OEEWebServiceClient webServiceClient = new OEEWebServiceClient(OEEClient.CreateWebServiceUrl(machineUri.Host, 8080));

            // Unlike the history query, this call is passed the local StartDate and EndDate
            // without converting them.
            MachineStateList machineStates = webServiceClient.GetMachineStates(StartDate, EndDate);

            MachineStateCsvWriter writer = new MachineStateCsvWriter();

            writer.Write(machineStates, this.MachineId, this.StartDate, this.EndDate, StateOutputFilePath);

            Console.WriteLine("{0} machine states saved to \"{1}\"", machineStates.Count, StateOutputFilePath);
        }

        /// <summary>
        /// Prefixes the message with the executable's friendly name and points the user to --help.
        /// </summary>
        private static void ShowError(string m_Message)
        {
            Console.WriteLine("{0}: {1}", AppDomain.CurrentDomain.FriendlyName, m_Message);
            Console.WriteLine("Try `{0} --help' for more information.", AppDomain.CurrentDomain.FriendlyName);
        }

        private static void ShowHelp(OptionSet _Options)
        {
            Console.WriteLine("Usage: {0} -m MACHINE_ID -s START_DATE -o OUTPUT_FILE", AppDomain.CurrentDomain.FriendlyName);
            Console.WriteLine("Export the events and alarms history of machine to a CSV formatted file.");
            Console.WriteLine();
            Console.WriteLine("Options:");
            _Options.WriteOptionDescriptions(Console.Out);
        }
        #endregion private methods
    }
}
