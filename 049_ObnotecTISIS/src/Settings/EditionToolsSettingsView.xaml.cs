using System.Windows.Controls;

namespace Obnotec.TISIS.Settings
{
	/// <summary>
	/// Interaction logic for EditionToolsSettingsView.xaml
	/// </summary>
	public partial class EditionToolsSettingsView : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="EditionToolsSettingsView"/> class.
		/// </summary>
		public EditionToolsSettingsView()
		{
			// The constructor only loads the XAML, and no other code-behind logic exists.
			this.InitializeComponent();
		}
	}
}
