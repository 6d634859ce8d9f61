namespace Obnotec.TISISDiff.Views.DocumentView
{
    /// <summary>
    /// Interaction logic for DocumentArticlesView.xaml
    /// </summary>
    public partial class DocumentArticlesView
    {
    }
}
