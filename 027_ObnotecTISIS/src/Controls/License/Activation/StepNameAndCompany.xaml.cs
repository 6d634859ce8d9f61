/*
 * Wizard step whose buttons drive the hosting activation dialog: advancing to its next step,
 * closing it, or swapping it for a license change dialog.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Controls.License.Activation
{
	public partial class StepNameAndCompany : UserControl
	{
		public StepNameAndCompany()
		{
			InitializeComponent();
		}

		public LicenceActivationDialog View
		{
			// Casts the containing window; hosting this control elsewhere makes the cast throw.
			get { return (LicenceActivationDialog) Window.GetWindow(this); }
		}

		private void ButtonNext_OnClick(object _Sender, RoutedEventArgs _E)
		{
			View.NextStep();
		}

		private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
		{
			View.Close();
		}

		private void ButtonChangeProductKey_OnClick(object _Sender, RoutedEventArgs _E)
		{
			var licenseChangeDialog = new LicenseChangeDialog();
			View.Close();
			licenseChangeDialog.Show();
		}
	}
}
