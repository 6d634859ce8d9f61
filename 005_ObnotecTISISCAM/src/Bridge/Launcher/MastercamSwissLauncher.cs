using IO = System.IO;
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using Obnotec.TISIS.CAM.Bridge.Configuration;
using Obnotec.TISIS.CAM.Bridge.License;
using Obnotec.TISIS.CAM.Bridge.Result;
using Obnotec.TISIS.CAM.EXE.Generation;
using Obnotec.TISIS.CAM.Structures;

namespace Obnotec.TISIS.CAM.Bridge.Launcher
{
    public class MastercamSwissLauncher : IMastercamSwissLauncher
    {
        // ---- Private attributes ----
        private string mastercamExecutablePath;
        /// <summary>
        /// This holds the full path of the last generated input file. Cleanup deletes whatever path
        /// is stored here, so it must still hold the path from the same run when
        /// EndMastercamSwissMachining executes.
        /// </summary>
        private string fresfezExecutablePath;

        // ---- Private constants ----
        private static readonly string MastercamFolderDOTNET = Paths.ProgramData + @"\Mastercam\DOTNET";
        /// <summary>
        /// These relative paths are resolved beneath the per-run folder or the DOTNET folder.
        /// </summary>
        private static readonly string DirectorioEntrada = @"csv\OTSalcam.CSV";
        private static readonly string DirectorioJSON = @"machining\FRESHNESS.json";

        /// <summary>
        /// Launches Mastercam Swiss process with the configuration specified.
        /// </summary>
        /// <param name="_Config">Configuration for the Mastercam Swiss process</param>
        /// <returns>Structure with the obtained data</returns>
        public MastercamSwissOutput Run(MastercamSwissConfig _Config)
        {
            // Generate csv
            fresfezExecutablePath = BeginCSVGeneration(_Config);
            // The argument is Paths.Freshness joined directly to the full input path, with no
            // separator added. No working directory is passed.
            RunFresfezMachining(Paths.Freshness + fresfezExecutablePath, "");


            // -------------- Run process and obtain result -------------- 
            MastercamSwissOutput result = ResultGetter.Get(_Config.Output.FilePath);

            // Clean
            EndMastercamSwissMachining(_Config);

            // Return result
            return result;
        }

        /// <summary>
        /// Asynchronous Launches Mastercam Swiss process with the configuration specified.
        /// </summary>
        /// <param name="_Config">Configuration for the Mastercam Swiss process</param>
        /// <returns>Structure with the obtained data</returns>
        public async Task<MastercamSwissOutput> RunAsync(MastercamSwissConfig _Config)
        {
            // -------------- Generate csv --------------
            fresfezExecutablePath = BeginCSVGeneration(_Config);
            // Cleanup only runs if the process and the result read both succeed. On an exception,
            // the input and result files stay on disk.
            await RunFresfezMachiningAsync(Paths.Freshness + fresfezExecutablePath, "");

            // -------------- Run process and obtain result -------------- 
            MastercamSwissOutput result = ResultGetter.Get(_Config.Output.FilePath);

            // -------------- Clean --------------
            EndMastercamSwissMachining(_Config);

            // -------------- Return result --------------
            return result;
        }

        /// <summary>
        /// Gets the licenses currently available and other info.
        /// </summary>
        /// <returns>Object with all the necessary properties</returns>
        public MastercamSwissLicensesInfo GetLicensesInfo()
        {
            MastercamSwissLicensesInfo info = null;
            // This path is computed before the program runs, so the same file is read and later
            // deleted. Environment variables in the DOTNET folder are expanded first.
            string JSONOutputPath = IO.Path.GetFullPath(IO.Path.Combine(Environment.ExpandEnvironmentVariables(MastercamFolderDOTNET), DirectorioJSON));

            // Any failure while running the program or reading its JSON returns null. In that case
            // the JSON file is not deleted.
            try
            {
                RunFresfezMachining(Paths.FreshnessJSON, MastercamFolderDOTNET);
                info = MastercamLicensesInfoGetter.Get(JSONOutputPath);
            }
            catch (Exception) { return null; }

            // Clean
            try
            {
                // A failure to delete is ignored, and the licence info already read is still
                // returned.
                IO.File.Delete(JSONOutputPath);
            }
            catch (Exception) { }

            return info;
        }

        /// <summary>
        /// Asynchronous Gets the licenses currently available and other info.
        /// </summary>
        /// <returns>Object with all the necessary properties</returns>
        public async Task<MastercamSwissLicensesInfo> GetLicensesInfoAsync()
        {
            // The synchronous licence query runs on a thread pool thread so the caller is not
            // blocked while the external program runs.
            MastercamSwissLicensesInfo output = await Task.Run(() => this.ReadLicensesInfoAsync());

            return output;
        }

        /// <summary>
        /// Deletes the result file and the generated input file.
        /// </summary>
        /// <param name="_Config">Configuration for the Mastercam Swiss process</param>
        private void EndMastercamSwissMachining(MastercamSwissConfig _Config)
        {
            // Delete result file
            if (IO.File.Exists(_Config.Output.FilePath))
            {
                // The result has already been parsed by this point, so deleting it loses nothing
                // the caller needs.
                IO.File.Delete(_Config.Output.FilePath);
            }

            // Delete generated input file
            if (IO.File.Exists(fresfezExecutablePath))
            {
                IO.File.Delete(fresfezExecutablePath);
            }
        }

        /// <summary>
        /// Start of the CSV execution file generation.
        /// </summary>
        /// <param name="_Config">Configuration for the Mastercam Swiss process</param>
        /// <returns>Generated input file path</returns>
        private string BeginCSVGeneration(MastercamSwissConfig _Config)
        {
            string FresfezPath = Environment.ExpandEnvironmentVariables(MastercamFolderDOTNET);
            string _FresfezPath;

            // The random number is passed by reference to GetKey.Licencia, and the returned string
            // becomes a subfolder under the DOTNET folder, so the input file path depends on this
            // per-run value.
            int _Clave = new Random().Next();
            _FresfezPath = IO.Path.Combine(FresfezPath, GetKey.Licencia(ref _Clave));
            // GetFullPath normalises the combined path. The key folder and the relative csv path
            // are joined beneath the expanded base folder.
            _FresfezPath = IO.Path.GetFullPath(IO.Path.Combine(_FresfezPath, DirectorioEntrada));

            new GeneradorEntradaFresfez().Generar(_Config, _FresfezPath);

            return _FresfezPath;
        }

        /// <summary>
        /// Executes the Mastercam executable with the given arguments and waits for it to finish.
        /// </summary>
        private void RunFresfezMachining(string _Route = "", string wd = "")
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();

            startInfo.FileName = MastercamExecutablePath;
            startInfo.Arguments = _Route;
            string workingDirectory = Environment.ExpandEnvironmentVariables(wd);
            // The working directory is set only when one is given and it exists after expansion.
            // Otherwise the child process inherits the current directory.
            if (!string.IsNullOrEmpty(wd)) { 
                if (Directory.Exists(workingDirectory)) {
                    startInfo.WorkingDirectory = workingDirectory;
                }
            }

            // The process is started without a shell setting, so FileName must resolve to an
            // executable.
            var fresfezProcess = Process.Start(startInfo);

            try
            {
                // This blocks until the CAM program exits, with no timeout. The exit code is not
                // inspected, so a failed run only shows up when the result is read.
                fresfezProcess.WaitForExit();
            }
            finally
            {
                if (fresfezProcess != null) {
                    fresfezProcess.Close();
                }
            }
        }

        /// <summary>
        /// Executes the Mastercam executable (asynchronously).
        /// </summary>
        private async Task RunFresfezMachiningAsync(string _Route = "", string wd = "")
        {
            // The blocking wait for the process runs on a thread pool thread.
            await Task.Run(() => this.RunFresfezMachining(_Route, wd));
        }

        /// <summary>
        /// Mastercam executable path (absolute path).
        /// </summary>
        public string MastercamExecutablePath { get => mastercamExecutablePath; set => mastercamExecutablePath = value; }

        /// <summary>
        /// Reads the licenses info (asynchronously).
        /// </summary>
        private async Task<MastercamSwissLicensesInfo> ReadLicensesInfoAsync()
        {
            return this.GetLicensesInfo();
        }
    }
}
