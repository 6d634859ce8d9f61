// The article tiles the tools view builds when an article is added (ToolsMainView.cs,
// OpenAddToolArticleWindow): a tile shows the article's number and name (ID) and the image of its
// support (Support), and a click on it selects the article's tool in the view.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>The tile of a tool article: its caption and its support image.</summary>
    public class ToolArticleDisplay : UserControl
    {
        private readonly TextBlock m_Caption = new TextBlock { TextTrimming = TextTrimming.CharacterEllipsis };
        private readonly Image m_Support = new Image { Height = 48, Stretch = Stretch.Uniform };

        public ToolArticleDisplay()
        {
            StackPanel l_Panel = new StackPanel();
            l_Panel.Children.Add(m_Support);
            l_Panel.Children.Add(m_Caption);
            Content = l_Panel;
        }

        /// <summary>The caption of the tile (the article's number and name).</summary>
        public string ID
        {
            get { return m_Caption.Text; }
            set { m_Caption.Text = value; }
        }

        /// <summary>The image of the article's support.</summary>
        public ImageSource Support
        {
            get { return m_Support.Source; }
            set { m_Support.Source = value; }
        }
    }

    public partial class ToolsMainView
    {
        /// <summary>A click on an article tile selects the article's (first) tool.</summary>
        private void ToolArticleDisplayed_MouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            ToolArticle l_Article = (_Sender as FrameworkElement)?.DataContext as ToolArticle;
            if (l_Article != null && l_Article.Tools != null && l_Article.Tools.Count > 0)
            {
                SelectedTool = l_Article.Tools.First();
            }
        }
    }
}
