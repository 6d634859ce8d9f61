using System;
using System.Windows;
using System.Windows.Controls;
using TISIS.i40.ViewModel.Settings.Charts;

namespace TISIS.i40.Views.Settings
{
    /// <summary>
    /// Interaction logic for the ChartStateView.
    /// </summary>
    public partial class ChartStateView : UserControl
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ChartStateView()
        {
			InitializeComponent();

			// The view model is set as RootGrid's DataContext, so it is lost if RootGrid is null
			// at this point.
			ViewModel = new ChartStateViewModel();
			
			Loaded += OnLoaded;
        }

        private void OnLoaded(object _Sender, RoutedEventArgs _RoutedEventArgs)
        {
            // RootGrid is made focusable and focused so keyboard input and focus-driven bindings
            // start inside this page.
            RootGrid.Focusable = true;
            RootGrid.Focus();

            // Save the binding group for the viewmodel. The viewmodel can request a commit/cancel validation by the action delegate.
            if (ViewModel != null)
            {
                // The view model keeps the grid's binding group so it can commit or cancel this
                // page's edits when all settings are saved or cancelled together.
                ViewModel.BindingGroup = RootGrid?.BindingGroup;

                // Continue the initialization of the view model (can access the db)
                ViewModel.OnLoaded();
            }

            // Watch this window to dispose the viewmodel of this settings page
            var window = Window.GetWindow(this);
            if (window != null)
            {
                // The view model is disposed when the host window closes, not when this control
                // unloads; Loaded can fire again and subscribe a second time.
                window.Closed += OnWindowClosed;
            }
        }

        private void OnWindowClosed(object _Sender, EventArgs _EventArgs)
        {
            // ViewModel is read from RootGrid.DataContext; if that was replaced by something else
            // this call throws on null.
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
        public ChartStateViewModel ViewModel
        {
            get { return RootGrid?.DataContext as ChartStateViewModel; }
            set
            {
                if (RootGrid != null)
                    RootGrid.DataContext = value;
            }
        }
    }
}
