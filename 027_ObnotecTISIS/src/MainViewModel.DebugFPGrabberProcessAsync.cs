/*
 * Fetches license info from the launcher using its own file path, stores it, then marks the CAM
 * bridge ready; exceptions are swallowed, skipping that flag.
 */
using System;
using System.ComponentModel;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS;

public partial class MainViewModel :
        INotifyPropertyChanged
    ,   IDisposable
    ,   IMachineManager
    ,   IThreadingManager
{
    #region properties

    #region simple properties

    private async void DebugFPGrabberProcessAsync()
    {
        try
        {
            Obnotec.TISIS.CAM.Bridge.License.MastercamSwissLicensesInfo l =
                await Obnotec.TISIS.CAM.Bridge.Launcher.MastercamSwissLauncher.Instance.DebugFPGrabberProcessAsync(Obnotec.TISIS.CAM.Bridge.Launcher.MastercamSwissLauncher.Instance.FilePath);

            // Stored before the flag is set, so the info is in place once readiness turns true.
            _licensesInfo = l;

            IsCAMBridgeReady = true;
        }
        catch
        {
        }
    }

    #endregion simple properties

    #endregion properties
}
