/*
 * When loaded, this step asks the licence web service for an activation on a background thread. It
 * then returns to the UI thread and either reports the failure through the dialog or stores the
 * returned activation file and activates.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Obnotec.TISIS.WebServices;

namespace Obnotec.TISIS.Controls.License.Activation
{
	/// <summary>
	/// Interaction logic for StepOnLineActivation.xaml
	/// </summary>
	public partial class StepOnLineActivation : UserControl
	{
		public StepOnLineActivation()
		{
			InitializeComponent();
		}

		public LicenceActivationDialog View => (LicenceActivationDialog) DataContext;

		private void StepOnLineActivation_OnLoaded(object _Sender, RoutedEventArgs _E)
		{
			// These are read on the UI thread before the worker starts, because the worker may not
			// touch this control's DataContext.
			var licenceKey  = this.View.LicenceKey;
			var productName = this.View.ProductName;
			var machineId   = this.View.MachineId;

			new Thread( () =>
			{
				var StartTime = DateTime.Now;
				var Result    = WebServicesHelper.LicenceGetActivationRequest(licenceKey, productName, machineId);

				// Pads the elapsed time to at least two seconds. A request that returns after 0.5
				// s waits about 1.5 s more in 100 ms steps, and one that takes 3 s does not wait.
				while (DateTime.Now - StartTime < TimeSpan.FromSeconds(2))
				{
					Thread.Sleep(100);
				}

				// Invoke runs the result handling on the UI thread and blocks the worker until it
				// finishes.
				this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
				{
					if (!WebServicesHelper.IsResultOk(Result))
					{
						var DetailedMessage = WebServicesHelper.ResultDetailedMessage(Result);
						// The error detail is the detailed message if it is not empty, otherwise
						// the exception's message, otherwise an empty string.
						if (!string.IsNullOrEmpty(DetailedMessage))
						{
							this.View.ShowOnLineActivationError(WebServicesHelper.ResultMessage(Result), DetailedMessage);
						}
						else if (WebServicesHelper.ResultException(Result) != null)
						{
							this.View.ShowOnLineActivationError(WebServicesHelper.ResultMessage(Result), WebServicesHelper.ResultException(Result).Message);
						}
						else
						{
							this.View.ShowOnLineActivationError(WebServicesHelper.ResultMessage(Result), "");
						}
					}
					else
					{
						this.View.ActivationFile = WebServicesHelper.ActivationResponse(Result).ActivationFile;
						this.View.ActivateTISIS();
					}
				}));
			}).Start();
		}
	}
}
