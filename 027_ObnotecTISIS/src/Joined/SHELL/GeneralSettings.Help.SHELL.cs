// Where the general settings look for the installed help viewer: the registry key, value and
// executable the help client (093 TISISHelpClient.LaunchTISISHelp) reads and starts.
namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class GeneralSettings
    {
        private const string TISISHelpRegistryKey = @"SOFTWARE\Obnotec SA\TISIS-Help";
        private const string TISISHelpInstallPathValue = "InstallDir";
        private const string TISISHelpExecutable = "TISIS-Help.exe";
    }
}
