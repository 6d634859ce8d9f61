/*
 * A WPF user control, named ToolsView, that displays one Tool item. Its ColorBrush defaults to
 * transparent, and it exposes the Tool through a dependency property. Both properties bind two-way
 * by default, so bound views can write changes back to their source.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Obnotec.TISISDiff.Diff.ToolsDiff.Items;
using Obnotec.TISISDiff.Diff.ToolsDiff.CompareItem;
using Obnotec.TISISDiff.Views.ToolsDiffView.SelectionObjectInViewer;

namespace Obnotec.TISISDiff.Views.ToolsDiffView.ToolView
{
	/// <summary>
	/// Interaction logic for ToolView.xaml
	/// </summary>
	public partial class ToolsView : UserControl
	{
		/// <summary>
		/// The transparent default brush is one instance shared by every ToolsView that does not
		/// set its own.
		/// </summary>
		public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("ColorBrush", typeof(SolidColorBrush),
																			typeof(ToolsView),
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
		/// Starts as null until a binding or caller assigns a Tool, so the XAML must allow for an
		/// empty value.
		/// </summary>
		public static readonly DependencyProperty ToolProperty = DependencyProperty.Register("Tool", typeof(Tool),
																			typeof(ToolsView),
																			new FrameworkPropertyMetadata(
																					null,
																					FrameworkPropertyMetadataOptions.BindsTwoWayByDefault)
																					);
		public Tool Tool
		{
			get { return (Tool)GetValue(ToolProperty); }
			set { SetValue(ToolProperty, value); }
		}
		public ToolsView()
		{
			this.InitializeComponent();
		}
	}
}
