// The main program (027) sets the extranet polling cycle from its options after the settings change
// (MainViewModel: UpdateHeartbeat(TimeBetweenCyclesOfRIExtranet in milliseconds)); the polling loop
// (Run) compares its period in seconds.
namespace Obnotec.TISIS.Monitoring.Extranet
{
    public partial class SolroTroExtranetService
    {
        /// <summary>Sets the time between two polling cycles of the extranet, in milliseconds.</summary>
        public void UpdateHeartbeat(int _Milliseconds)
        {
            pollingTimeout = _Milliseconds / 1000;
        }
    }
}
