using System.IO;
using System.Text.Json;
using Obnotec.TISIS.CAM.Bridge.License;

namespace Obnotec.TISIS.CAM.Structures
{
    /// <summary>
    /// Reads the licence information that Mastercam Swiss writes as JSON (FRESHNESS.json).
    /// </summary>
    internal static class MastercamLicensesInfoGetter
    {
        internal static MastercamSwissLicensesInfo Get(string _FilePath)
        {
            return JsonSerializer.Deserialize<MastercamSwissLicensesInfo>(File.ReadAllText(_FilePath));
        }
    }
}
