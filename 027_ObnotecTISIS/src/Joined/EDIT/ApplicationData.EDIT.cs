// The resource keys of the main menu colours the document view reads (the keys
// the raw ISO document view names).
namespace Obnotec.TISIS.Views.DocumentView
{
    internal static class ApplicationData
    {
        internal const string mMainMenuSelectedColor = "MainMenuSelectedColor";
        internal const string mMainMenuColor = "MainMenuColor";
    }
}
