// Missing tile of the home views (HomeView rssTile, PilotHomeView newsTile / tipsTile), written from
// its callers: a Tile listing the entries of an RSS Feed (Services/RSSFeed) by title.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Obnotec.TISIS.Services.RSSFeed;

namespace Obnotec.TISIS.Controls.Tiles
{
    public class RSSTile : Tile
    {
        public static readonly DependencyProperty FeedProperty = DependencyProperty.Register(
            nameof(Feed), typeof(Feed), typeof(RSSTile));

        private readonly ListBox m_ItemList;

        public RSSTile()
        {
            m_ItemList = new ListBox { DisplayMemberPath = nameof(FeedItem.Title) };
            m_ItemList.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Feed.Items") { Source = this });
            Content = m_ItemList;
        }

        /// <summary>
        /// The feed whose entries the tile lists.
        /// </summary>
        public Feed Feed
        {
            get { return (Feed)GetValue(FeedProperty); }
            set { SetValue(FeedProperty, value); }
        }
    }
}
