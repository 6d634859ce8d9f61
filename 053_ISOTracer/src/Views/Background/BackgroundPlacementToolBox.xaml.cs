/*
 * Code-behind for the toolbox of the background placement step. Its buttons act on the
 * BackgroundPlacementView set as its DataContext: one browses for a background file, one resets
 * the placement and one recenters it.
 */
using System.Windows;
using System.Windows.Controls;
using ISOTracer.Controls.Background;
using ISOTracer.Data;
using ISOTracer.Data.Background;

namespace ISOTracer.Views.Background
{
	public partial class BackgroundPlacementToolBox : UserControl
	{
		#region Constructors
		public BackgroundPlacementToolBox()
		{
			InitializeComponent();
		}
		#endregion

		#region Properties
		/// <summary>
		/// The cast throws if DataContext is anything other than a BackgroundPlacementView. The
		/// view assigns itself when it creates this toolbox.
		/// </summary>
		private BackgroundPlacementView View
		{
			get
			{
				return (BackgroundPlacementView) DataContext;
			}
		}
		#endregion

		#region Events
		private void BrowseBackgroundButtonOnClick(object _Sender, RoutedEventArgs _E)
		{
			bool backgroundDefined = ISOTracerManager.Instance.BrowseBackground(out EnumBackgroundType backgroundType, out string filePath);

			// A cancelled browse sets the placement to null, clearing any earlier background
			// instead of keeping it.
			View.BackgroundPlacement = !backgroundDefined ? null : new BackgroundPlacement {BackgroundType = backgroundType, FilePath = filePath};
		}

		private void ResetButtonOnClick(object _Sender, RoutedEventArgs _E)
		{
			View.Reset();
		}

		private void RecenterButtonOnClick(object _Sender, RoutedEventArgs _E)
		{
			View.Recenter();
		}
		#endregion Events
	}
}
