using System.Windows.Controls;

namespace Obnotec.TISIS.Settings
{
	/// <summary>
	/// Interaction logic for EditionColorSettingsView.xaml
	/// </summary>
	public partial class EditionColorSettingsView : UserControl
	{
		/// <summary>
		/// The constructor only loads the XAML, and no other code-behind logic exists.
		/// </summary>
		public EditionColorSettingsView()
		{
			this.InitializeComponent();
		}
	}
}
