// The zone catalog view hands its window commands the main view model and the
// document through these calls.
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.DocumentView.Zone
{
    public partial class ZoneCatalogViewWindowCommands
    {
        /// <summary>Binds the commands to the main view model (<see cref="MainViewModel"/>).</summary>
        public void AddZonesViewWindowCommand(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
        }

        /// <summary>Binds the commands to the zone catalog document (<see cref="Document"/>).</summary>
        public void AddZoneCatalogViewWindowCommand(ZoneCatalogDocument _Document)
        {
            Document = _Document;
        }
    }
}
