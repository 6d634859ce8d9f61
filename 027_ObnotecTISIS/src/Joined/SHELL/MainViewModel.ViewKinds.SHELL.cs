// The main view model picks the first inner view of a document tab of a given kind with these tests.
namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        private static bool IsPartVariableView(IView _View)
        {
            return _View is Views.PartVariableView.PartVariableMainView;
        }

        private static bool IsPartInfoView(IView _View)
        {
            return _View is Views.PartInfoView.PartInfoMainView;
        }
    }
}
