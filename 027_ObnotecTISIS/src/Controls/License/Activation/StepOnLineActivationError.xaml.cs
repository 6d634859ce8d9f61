/*
 * Shows an online-activation failure as a short message and a detailed message, both bindable
 * through PropertyChanged. The user can close, retry online, or go back to choosing a method
 * through the dialog in DataContext.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Controls.License.Activation
{
	/// <summary>
	/// Interaction logic for StepOnLineActivationError.xaml
	/// </summary>
	public partial class StepOnLineActivationError : UserControl, INotifyPropertyChanged
    {
        private string m_ErrorMessage;
	    private string m_DetailedErrorMessage;

	    public StepOnLineActivationError()
		{
			InitializeComponent();
		}
        
		public string ErrorMessage
        {
            get { return this.m_ErrorMessage; }
            set
            {
                this.m_ErrorMessage = value;
                // CallerMemberName supplies the property name, and the event fires on every set,
                // even when the value is unchanged.
                OnPropertyChanged();
            }
        }

	    public string DetailedErrorMessage
	    {
	        get { return this.m_DetailedErrorMessage; }
	        set
	        {
	            this.m_DetailedErrorMessage = value;
				OnPropertyChanged();
			}
	    }

		private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
		{
			View.Close();
		}

		public LicenceActivationDialog View => (LicenceActivationDialog) DataContext;

		public event PropertyChangedEventHandler PropertyChanged;
	    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
	    {
	        // The handler is copied to a local, so one removed between the null check and the call
	        // cannot cause a null reference.
	        var Handler = PropertyChanged;
            if (Handler != null) 
                Handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

	    private void ButtonRetry_OnClick(object _Sender, RoutedEventArgs _E)
	    {
	        // Restarts the same online activation that the method step's online button begins.
	        this.View.StartOnLineActivation();
	    }

	    private void ButtonChangeMethod_OnClick(object _Sender, RoutedEventArgs _E)
	    {
	        this.View.ShowActivationMethod();
	    }
	}
}
