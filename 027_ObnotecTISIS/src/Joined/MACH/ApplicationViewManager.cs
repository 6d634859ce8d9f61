using System.Windows;

namespace Obnotec.TISIS.Views.Pilot.SDFView
{
    /// <summary>
    /// The application's main view model, as the pilot SDF view reads it: the one the main
    /// window shows.
    /// </summary>
    internal static class ApplicationViewManager
    {
        public static MainViewModel MainViewModel
        {
            get
            {
                MainWindow _Window = Application.Current != null ? Application.Current.MainWindow as MainWindow : null;
                return _Window != null ? _Window.MainViewModel : null;
            }
        }
    }
}
