/*
 * A WPF user control that displays one Article. It exposes a ColorBrush, which defaults to
 * transparent, and the Article itself as dependency properties. Both bind two-way by default, so
 * XAML bindings can push values back to their source without saying Mode=TwoWay.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Obnotec.TISISDiff.Diff.ToolsDiff.Items;

namespace Obnotec.TISISDiff.Views.ToolsDiffView.ArticleView
{
	/// <summary>
	/// Interaction logic for ArticleView.xaml
	/// </summary>
	public partial class ArticleView : UserControl
	{
		/// <summary>
		/// The default brush in this metadata is a single object shared by every ArticleView that
		/// has no local value.
		/// </summary>
		public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("ColorBrush", typeof(SolidColorBrush),
																							typeof(ArticleView),
																							new FrameworkPropertyMetadata(
																									new SolidColorBrush(Colors.Transparent),
																									FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
																									);
		public SolidColorBrush ColorBrush
		{
			get { return (SolidColorBrush)GetValue(ColorProperty); }
			set { SetValue(ColorProperty, value); }
		}
		public static readonly DependencyProperty ArticleProperty = DependencyProperty.Register("Article", typeof(Article),
																							typeof(ArticleView),
																							new FrameworkPropertyMetadata(
																									null,
																									FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
																									);
		public Article Article
		{
			get { return (Article)GetValue(ArticleProperty); }
			set { SetValue(ArticleProperty, value); }
		}

		public ArticleView()
		{
			this.InitializeComponent();
		}
	}
}
