// The screen logs its start and its end (App.OnStartup, MainWindow closing) as IOHelper.IsUpdated:
// one use of the program recorded by the features tracking (015 FeaturesTracking.TrackFeature), the
// Windows user standing in for the client when none is given.
using System.Security.Principal;
using Obnotec.TISIS.FeaturesLogger;

namespace Obnotec.Base.Utils
{
    internal static class IOHelper
    {
        public static bool IsUpdated(WindowsIdentity _Identity, string _Application, string _Version, string _Feature, string _Client, string _Hardware, int _Counter)
        {
            return FeaturesTracking.InstanceOf.TrackFeature(_Application, _Version, _Feature, string.IsNullOrEmpty(_Client) ? _Identity.Name : _Client, _Hardware, _Counter);
        }
    }
}
