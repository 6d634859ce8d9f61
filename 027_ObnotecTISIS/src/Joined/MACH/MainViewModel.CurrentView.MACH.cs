using Obnotec.TISIS.Services.Focas.Data;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The names the controller and the monitoring views give the main view model's members:
    /// the view shown (CurrentView, SetCurrentView: SelectedView) and the wait screen (IsBusyView,
    /// UpdateWaitScreen: WaitScreenInfo).
    /// </summary>
    public partial class MainViewModel
    {
        public IView CurrentView
        {
            get { return SelectedView; }
            set { SelectedView = value; }
        }

        public void SetCurrentView(IView _View)
        {
            SelectedView = _View;
        }

        public WaitScreenInfo IsBusyView
        {
            get { return WaitScreenInfo; }
        }

        public void UpdateWaitScreen(WaitScreenInfo _Info)
        {
            WaitScreenInfo = _Info;
        }
    }
}
