/*
 * A WPF user control that displays one Geometry item, with a transparent-by-default ColorBrush and
 * the item as two-way dependency properties. The alias makes Geometry mean the tool-diff item type
 * rather than the Geometry type in System.Windows.Media, which is also imported.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Obnotec.TISISDiff.Diff.ToolsDiff.Items;
using Geometry = Obnotec.TISISDiff.Diff.ToolsDiff.Items.Geometry;

namespace Obnotec.TISISDiff.Views.ToolsDiffView.GeometryView
{
	/// <summary>
	/// Interaction logic for GeometryView.xaml
	/// </summary>
	public partial class GeometryView : UserControl
	{
		/// <summary>
		/// One default transparent brush instance serves every GeometryView that has no local
		/// value.
		/// </summary>
		public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("ColorBrush", typeof(SolidColorBrush),
																			typeof(GeometryView),
																			new FrameworkPropertyMetadata(
																					new SolidColorBrush(Colors.Transparent),
																					FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
																					);
		public SolidColorBrush ColorBrush
		{
			get { return (SolidColorBrush)GetValue(ColorProperty); }
			set { SetValue(ColorProperty, value); }
		}
		/// <summary>
		/// The type registered here is the aliased item type, so binding a media Geometry to this
		/// property fails validation.
		/// </summary>
		public static readonly DependencyProperty GeometryProperty = DependencyProperty.Register("Geometry", typeof(Geometry),
																			typeof(GeometryView),
																			new FrameworkPropertyMetadata(
																					null,
																					FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
																					);
		public Geometry Geometry
		{
			get { return (Geometry)GetValue(GeometryProperty); }
			set { SetValue(GeometryProperty, value); }
		}
		public GeometryView()
		{
			this.InitializeComponent();
		}
	}
}
