using System;
using System.Windows;
using System.Windows.Controls;
using TISIS.i40.ViewModel.Settings;
using TISIS.i40.Windows;

namespace TISIS.i40.Views.Settings
{
    /// <summary>
    /// View for general settings.
    /// </summary>
    public partial class GeneralView : UserControl
    {
	    public static readonly DependencyProperty MainViewModelProperty =
		    DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(GeneralView), new PropertyMetadata(null));

        /// <summary>
        /// Constructor.
        /// </summary>
        public GeneralView()
        {
            InitializeComponent();

			// The view model lives in RootGrid's DataContext, so the MainViewModel dependency
			// property on this control is set by the host and not by this view model.
			ViewModel = new GeneralViewModel();

			Loaded += OnLoaded;
        }

	    /// <summary>
	    /// Gets or sets the MainViewModel.
	    /// </summary>
	    public MainViewModel MainViewModel
	    {
		    get { return (MainViewModel)GetValue(MainViewModelProperty); }
		    set { SetValue(MainViewModelProperty, value); }
	    }

		private void OnLoaded(object _Sender, RoutedEventArgs _RoutedEventArgs)
        {
            RootGrid.Focusable = true;
            // Focus goes to the page root so keyboard handling starts within the general settings.
            RootGrid.Focus();

            // Save the binding group for the viewmodel. The viewmodel can request a commit/cancel validation by the action delegate.
            if (ViewModel != null)
            {
                // The binding group lets the view model commit or roll back this page when all
                // settings are saved or cancelled together.
                ViewModel.BindingGroup = RootGrid?.BindingGroup;

                // Continue the initialization of the view model (can access the db)
                ViewModel.OnLoaded();
            }

            // Watch this window to dispose the viewmodel of this settings page
            var window = Window.GetWindow(this);
            if (window != null)
            {
                // Disposal is tied to the window closing; a repeated Loaded event adds another
                // subscription, and each one disposes the view model again.
                window.Closed += OnWindowClosed;
            }
        }

        private void OnWindowClosed(object _Sender, EventArgs _EventArgs)
        {
            // This assumes RootGrid still holds a GeneralViewModel; otherwise ViewModel is null
            // and this throws.
            ViewModel.Dispose();
            var window = Window.GetWindow(this);
            if (window != null)
            {
                window.Closed -= OnWindowClosed;
            }
        }

        /// <summary>
        /// Returns the ViewModel for this UserControl.
        /// </summary>
        public GeneralViewModel ViewModel
        {
            get { return RootGrid?.DataContext as GeneralViewModel; }
            set
            {
                if (RootGrid != null)
                    RootGrid.DataContext = value;
            }
        }

	    private void ButtonConnectMachine_OnClick(object sender, RoutedEventArgs e)
	    {
		    // The dialog receives MainViewModel from this control's dependency property, which
		    // stays null unless the host binds it.
		    AddMachineDialog addMachineDialog = new AddMachineDialog(MainViewModel);
		    // The owner is the application's main window, not the settings window that contains
		    // this view.
		    addMachineDialog.Owner = Application.Current.MainWindow;
		    addMachineDialog.ShowDialog();
	    }
    }
}
