/*
 * Contract for a launcher that runs a MastercamSwissConfig to produce a MastercamSwissOutput and
 * reports license information, with each operation offered both as a blocking call and as a
 * Task-returning call.
 */
using System.Threading.Tasks;
using Obnotec.TISIS.CAM.Bridge.Configuration;
using Obnotec.TISIS.CAM.Bridge.License;
using Obnotec.TISIS.CAM.Bridge.Result;

namespace Obnotec.TISIS.CAM.Bridge.Launcher
{
   public interface IMastercamSwissLauncher
   {
      /// <summary>
      /// Path to mastercam exe.
      /// </summary>
      string MastercamExecutablePath { get; set; }
      MastercamSwissOutput Run(MastercamSwissConfig _Config);
      Task<MastercamSwissOutput> RunAsync(MastercamSwissConfig _Config);

      MastercamSwissLicensesInfo GetLicensesInfo();
      Task<MastercamSwissLicensesInfo> GetLicensesInfoAsync();
   }
}
