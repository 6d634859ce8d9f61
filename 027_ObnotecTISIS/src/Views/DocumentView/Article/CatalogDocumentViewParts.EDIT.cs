// The window commands and flyouts the catalog document view puts in the main
// window: the catalog view's window commands, and a flyout container of its own.
namespace Obnotec.TISIS.Views.DocumentView.Article
{
    /// <summary>The catalog view's window commands (<see cref="ArticleCatalogViewWindowCommands"/>).</summary>
    public class ArticleCatalogViewCommandsGroup : ArticleCatalogViewWindowCommands
    {
    }

    /// <summary>The flyouts of the catalog view.</summary>
    public class ArticleCatalogViewFlyoutsControl : MahApps.Metro.Controls.FlyoutsControl
    {
    }
}
