/*
 * Each button on the step that chooses how to activate forwards to the LicenceActivationDialog in
 * DataContext, to start online activation, show phone activation, go back or close.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Controls.License.Activation
{
	/// <summary>
	/// Interaction logic for StepActivationMethod.xaml
	/// </summary>
	public partial class StepActivationMethod : UserControl
	{
        public StepActivationMethod()
		{
			InitializeComponent();
		}
        
		public LicenceActivationDialog View => (LicenceActivationDialog) DataContext;

		private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
		{
			View.Close();
		}

		private void ButtonPrevious_OnClick(object _Sender, RoutedEventArgs _E)
		{
			// Goes to whichever step the dialog treats as previous, while the activate step's back
			// button targets the method choice directly.
			View.ShowPreviousStep();
		}

		private void ButtonOnLineActivation_OnClick(object _Sender, RoutedEventArgs _E)
		{
			View.StartOnLineActivation();
		}

		private void ButtonPhoneActivation_OnClick(object _Sender, RoutedEventArgs _E)
		{
			View.ShowPhoneActivation();
		}
	}
}
