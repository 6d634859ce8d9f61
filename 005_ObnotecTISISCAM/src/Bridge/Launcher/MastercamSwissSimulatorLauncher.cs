/*
 * Simulates a Mastercam Swiss run: Run passes the configuration and a computed executable path to
 * MastercamSimulator.Default.Simulate. It then returns a fixed two-channel result that does not
 * depend on the configuration, and deletes any file at that path before returning. The async
 * methods run their synchronous versions on the thread pool. The license queries return a new
 * MastercamSwissLicensesInfo with no values set here.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Obnotec.DNCLib;
using Obnotec.TISIS.CAM.Bridge.Configuration;
using Obnotec.TISIS.CAM.Bridge.Exceptions;
using Obnotec.TISIS.CAM.Bridge.Launcher;
using Obnotec.TISIS.CAM.Bridge.License;
using Obnotec.TISIS.CAM.Bridge.Result;

namespace Obnotec.TISIS.CAM.Bridge.Launcher
{
    public class MastercamSwissSimulatorLauncher : IMastercamSwissLauncher
    {
        public Result.MastercamSwissOutput Run(Configuration.MastercamSwissConfig _Config)
        {
            // MsPath is relative, so after any %VAR% tokens are expanded, GetFullPath resolves the
            // combined path against the process's current directory; the final path depends on
            // where the host was started.
            string Output = Environment.ExpandEnvironmentVariables(MsPath);
            Output = Path.GetFullPath(Path.Combine(Output, ExecuteMast));
            MastercamSimulator.Default.Simulate(_Config, Output);
            Result.MastercamSwissOutput ResultMain = new Result.MastercamSwissOutput();

            ResultMain.MainChannel = "Main channel";
            ResultMain.SecondaryChannel = "Secondary channel";


            Result.MastercamSwissOutputOperation Operation1 = new Result.MastercamSwissOutputOperation();
            Operation1.OperationNumber = 1;
            Operation1.Filename = "SIMULATION";
            Operation1.ChannelNumber = 1;
            Operation1.FileContent = "(Simulation for main channel)";
            Operation1.AppendixPartStart = "(End of main channel)";
            Operation1.Filepath = "SIMULATION.ISO";
            // Operation2 refers to the same instance as Operation1 rather than a copy, so a later
            // change through either name shows up in channel 1.
            Result.MastercamSwissOutputOperation Operation2 = Operation1;
            Result.MastercamSwissOutputOperation Operation3 = new Result.MastercamSwissOutputOperation();
            Operation3.OperationNumber = 1;
            Operation3.Filename = "SIMULATION";
            Operation3.ChannelNumber = 2;
            Operation3.FileContent = "(Simulation for secondary channel)";
            Operation3.PreamblePartStart = "(Start of secondary channel)";
            Operation3.PreamblePartEnd = "";
            Operation3.AppendixPartStart = "(End of secondary channel)";
            Operation3.AppendixPartEnd = "";
            Operation3.Filepath = "SIMULATION.ISO";
            Result.MastercamSwissOutputOperation Operation4 = Operation3;
            // Each channel's ChannelNumber matches the ChannelNumber of the operation added to it:
            // 1 for the main channel and 2 for the secondary one.
            Result.MastercamSwissOutputChannel Channel1 = new Result.MastercamSwissOutputChannel();
            Channel1.ChannelNumber = 1;
            Channel1.ChannelOperations.Add(Operation2);
            ResultMain.ChannelsResult.Add(Channel1);
            Result.MastercamSwissOutputChannel Channel2 = new Result.MastercamSwissOutputChannel();
            Channel2.ChannelNumber = 2;
            Channel2.ChannelOperations.Add(Operation4);
            ResultMain.ChannelsResult.Add(Channel2);
            // Deletion happens after Simulate returns and before the result is handed back; the
            // Exists check skips the delete when no file is there.
            if (File.Exists(Output))
            {
                File.Delete(Output);
            }
            return ResultMain;
        }

        public async Task<Result.MastercamSwissOutput> RunAsync(Configuration.MastercamSwissConfig _Config)
        {
            // Run executes on a thread-pool thread, and any exception it throws, such as one from
            // Simulate or File.Delete, is rethrown at the await.
            return await Task.Run(() => Run(_Config));
        }

        private MastercamSwissLicensesInfo GetLicensesInfoImp()
        {
            return GetLicensesInfo();
        }

        public MastercamSwissLicensesInfo GetLicensesInfo()
        {
            MastercamSwissLicensesInfo Result = new MastercamSwissLicensesInfo();

            return Result;

        }

        public async Task<MastercamSwissLicensesInfo> GetLicensesInfoAsync()
        {
            return await Task.Run(() => GetLicensesInfoImp());
        }

        public string MastercamExecutablePath { get; set; }

        
        private static readonly string MsPath = @"Obnotec-Logiciels/ISIS/SimuMc/SimuMc/bin/Release/";
        
        private static readonly string ExecuteMast = @"MastercamSimulator.exe";
    }
}
