// The PTO document analyzer builds its generator with the machines' connection
// state (MachineInformations.IsConnected): the main view model's network state (NetworkManager.IsConnected).
namespace Obnotec.TISIS.Pilot
{
    public static class MachineInformationsD23Extensions
    {
        extension(MachineInformations)
        {
            /// <summary>Whether the machines can be reached (the main view model's network is connected).</summary>
            public static bool IsConnected
            {
                get { return MainViewModel.Instance != null && MainViewModel.Instance.NetworkManager != null && MainViewModel.Instance.NetworkManager.IsConnected; }
            }
        }
    }
}
