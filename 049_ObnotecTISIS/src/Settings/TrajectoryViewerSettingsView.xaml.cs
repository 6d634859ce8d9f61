/*
 * Settings view for the trajectory viewer that gives its XAML a fixed list of font sizes.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using Obnotec.TISIS.Common.Controls;

namespace Obnotec.TISIS.Settings
{
	/// <summary>
	/// Logique d'interaction pour TrajectoryViewerSettingsView.xaml
	/// </summary>
	public partial class TrajectoryViewerSettingsView : UserControl
	{
		public TrajectoryViewerSettingsView()
		{
			InitializeComponent();
		}

		public IList<double> FontSizes
		{
			get
			{
				// Each read builds a new list: every size from 6 to 16, then 20, 24, 30, 36 and
				// 42.
				return new List<double> {6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 20, 24, 30, 36, 42};
			}
		}
	}
}
