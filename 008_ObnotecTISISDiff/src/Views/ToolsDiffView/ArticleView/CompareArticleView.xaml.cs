using System.Windows.Controls;

namespace Obnotec.TISISDiff.Views.ToolsDiffView.ArticleView
{
    /// <summary>
    /// The left and right articles of one CompareArticle row (its DataContext); MainCompareView
    /// selects the article when the click is over this view and not over its tools.
    /// </summary>
    public partial class CompareArticleView : UserControl
    {
        public CompareArticleView()
        {
            InitializeComponent();
        }
    }
}
