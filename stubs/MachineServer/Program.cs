// Starts the stand-ins for the servers of one SolroTro machine on 127.0.0.1: the discovery
// answerer, the machine server (ITCService at http://127.0.0.1:<port>/) and the OEE service
// (IOEEService at http://127.0.0.1:<oee-port>/ObnotecOEERemoteInterface), until Enter or end of
// input. "seed" fills an OEE database file with example machine states through 013's UnitOfWork.
using System;
using System.Collections.Generic;
using System.Threading;

using SolroTro.OEE.Database.Context;
using SolroTro.OEE.Database.UnitOfWork;
using SolroTro.OEE.ServiceInterface;
using SolroTro.ServiceInterface;

namespace MachineServer
{
    public static class Program
    {
        private const string c_Usage =
            "Usage: MachineServer [--id 42] [--name MACHINE] [--port 9000] [--oee-port 8080] [--discovery-port 1900] [--db machine.db] [--history history.xml]\n" +
            "       MachineServer seed --db machine.db [--days 1]";

        public static int Main(string[] args)
        {
            var options = new Dictionary<string, string>
            {
                { "id", "42" }, { "name", "MACHINE" }, { "port", "9000" }, { "oee-port", "8080" },
                { "discovery-port", "1900" }, { "db", "machine.db" }, { "history", null }, { "days", "1" }
            };
            bool seed = args.Length > 0 && args[0] == "seed";
            for (int i = seed ? 1 : 0; i < args.Length; i += 2)
            {
                string name = args[i].TrimStart('-');
                if (!args[i].StartsWith("--") || !options.ContainsKey(name) || i + 1 >= args.Length)
                {
                    Console.Error.WriteLine(c_Usage);
                    return 1;
                }
                options[name] = args[i + 1];
            }

            if (seed)
            {
                int count = Seed(options["db"], int.Parse(options["days"]), DateTime.UtcNow);
                Console.WriteLine("{0} machine states written to {1}", count, options["db"]);
                return 0;
            }

            int port = int.Parse(options["port"]);
            int oeePort = int.Parse(options["oee-port"]);

            using (var host = new SoapHost())
            using (var responder = new DiscoveryResponder(options["name"], port, long.Parse(options["id"]), int.Parse(options["discovery-port"])))
            {
                host.AddService("http://127.0.0.1:" + port + "/", typeof(ITCService), new MachineService(MachineService.LoadHistory(options["history"])));
                host.AddService("http://127.0.0.1:" + oeePort + "/ObnotecOEERemoteInterface", typeof(IOEEService), new OEEService(options["db"]));
                host.Open();
                responder.Start();

                Console.WriteLine("Machine {0} (id {1}): discovery on 127.0.0.1:{2}, ITCService on http://127.0.0.1:{3}/, IOEEService on http://127.0.0.1:{4}/ObnotecOEERemoteInterface",
                                  options["name"], options["id"], responder.Port, port, oeePort);
                Console.WriteLine("Press Enter to stop.");
                if (Console.ReadLine() == null)
                {
                    // No console input (started in the background): run until killed.
                    Thread.Sleep(Timeout.Infinite);
                }
            }

            return 0;
        }

        /// <summary>
        /// Writes one hour pattern per whole hour of the last _Days days before _Now (UTC):
        /// 40 min production, 10 min setup, 5 min off, 5 min alarm 1010 "Door open".
        /// </summary>
        public static int Seed(string _DbPath, int _Days, DateTime _Now)
        {
            var factory = new DbContextFactory(_DbPath, true, false);
            DateTime end = new DateTime(_Now.Year, _Now.Month, _Now.Day, _Now.Hour, 0, 0, DateTimeKind.Utc);
            int count = 0;

            using (var unitOfWork = new UnitOfWork(factory))
            {
                var alarm = unitOfWork.Alarms.GetOrCreateAlarm(new SolroTro.ServiceInterface.DataModel.Alarm { AlarmID = 1010, Path = 1, Message = "Door open" });
                for (DateTime hour = end.AddDays(-_Days); hour < end; hour = hour.AddHours(1))
                {
                    string workOrder = "WO-" + hour.ToString("yyyyMMdd");
                    unitOfWork.MachineStates.CreateOrUpdateProductionState(hour, hour.AddMinutes(40), 40, 55, 100, 100, workOrder);
                    unitOfWork.MachineStates.CreateOrUpdateSetupState(hour.AddMinutes(40), hour.AddMinutes(50), workOrder);
                    unitOfWork.MachineStates.CreateOrUpdateOffState(hour.AddMinutes(50), hour.AddMinutes(55), null);
                    unitOfWork.MachineStates.CreateOrUpdateAlarmState(hour.AddMinutes(55), hour.AddMinutes(60), new List<SolroTro.OEE.DataModel.State.Alarm> { alarm }, null);
                    count += 4;
                }
                unitOfWork.Complete();
            }

            return count;
        }
    }
}
