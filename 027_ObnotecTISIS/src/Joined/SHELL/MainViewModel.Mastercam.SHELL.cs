// The Mastercam Swiss licence reading of the main view model (DebugFPGrabberProcessAsync,
// UpdateMastercamLicensesInfo): the licence information is MastercamSwissLicensesInfo. The launcher's
// instance, path and licence grabber are licence-tied and stay closed: the grabber refuses (no licence
// information, the bridge never becomes ready).
using System;
using System.Threading.Tasks;
using Obnotec.TISIS.CAM.Bridge.License;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The Mastercam Swiss licences read (MastercamSwissLicensesInfo).</summary>
        private MastercamSwissLicensesInfo _licensesInfo
        {
            get { return MastercamSwissLicensesInfo; }
            set { MastercamSwissLicensesInfo = value; }
        }

        private bool m_IsCAMBridgeReady;

        /// <summary>Whether the CAM bridge has read the Mastercam Swiss licences.</summary>
        public bool IsCAMBridgeReady
        {
            get { return m_IsCAMBridgeReady; }
            private set
            {
                m_IsCAMBridgeReady = value;
                NotifyPropertyChanged(nameof(IsCAMBridgeReady));
            }
        }

        /// <summary>Reads the Mastercam Swiss licences again.</summary>
        private void RefreshMastercamLicensesInfo()
        {
            DebugFPGrabberProcessAsync();
        }
    }
}

namespace Obnotec.TISIS
{
    using Obnotec.TISIS.CAM.Bridge.Launcher;

    public static class MastercamSwissLauncherExtensions
    {
        private static readonly MastercamSwissLauncher s_Instance = new MastercamSwissLauncher();

        extension(MastercamSwissLauncher)
        {
            /// <summary>The launcher of the application.</summary>
            public static MastercamSwissLauncher Instance
            {
                get { return s_Instance; }
            }
        }

        extension(MastercamSwissLauncher _Launcher)
        {
            /// <summary>The Mastercam Swiss executable path: licence-tied, not available.</summary>
            public string FilePath
            {
                get { throw new NotSupportedException("Mastercam Swiss is not licensed."); }
            }

            /// <summary>Reads the Mastercam Swiss licences: licence-tied, always refused.</summary>
            public Task<MastercamSwissLicensesInfo> DebugFPGrabberProcessAsync(string _FilePath)
            {
                return Task.FromException<MastercamSwissLicensesInfo>(new NotSupportedException("Mastercam Swiss is not licensed."));
            }
        }
    }
}
