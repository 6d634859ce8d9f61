/*
 * Each button on this activation step forwards to the LicenceActivationDialog in DataContext, to
 * send the registration e-mail, activate, close, or go back to choosing a method.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Controls.License.Activation
{
	/// <summary>
	/// Interaction logic for StepActivateTISIS.xaml
	/// </summary>
	public partial class StepActivateTISIS : UserControl
	{
		public StepActivateTISIS()
		{
			InitializeComponent();
		}
        
		/// <summary>
		/// A DataContext of another type throws InvalidCastException here, and a null one makes
		/// each handler throw.
		/// </summary>
		public LicenceActivationDialog View => (LicenceActivationDialog) DataContext;

		private void ButtonSendEmail_OnClick(object _Sender, RoutedEventArgs _E)
		{
			View.SendTISISRegistrationEMail();
		}

		private void ButtonActivate_OnClick(object _Sender, RoutedEventArgs _E)
		{
			View.ActivateTISIS();
		}

		private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
		{
			View.Close();
		}

		private void ButtonPrevious_OnClick(object _Sender, RoutedEventArgs _E)
		{
			View.ShowActivationMethod();
		}
	}
}
