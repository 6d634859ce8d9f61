using System.Windows;
using System.Windows.Controls;
using TISIS.i40.ViewModel.Settings;

namespace TISIS.i40.Views.Settings
{
    /// <summary>
    /// Interaction logic for SettingsView.
    /// </summary>
    public partial class SettingsMainView : UserControl
    {
	    /// <summary>
	    /// The host binds MainViewModel here so it can be passed on to child settings pages such as
	    /// GeneralView.
	    /// </summary>
	    public static readonly DependencyProperty MainViewModelProperty =
		    DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(SettingsMainView), new PropertyMetadata(null));

		/// <summary>
		/// Constructor.
		/// </summary>
		public SettingsMainView()
        {
			InitializeComponent();

			// The settings view model becomes RootGrid's DataContext, keeping it apart from
			// MainViewModel, which is set on the control itself.
			ViewModel = new SettingsMainViewModel();
        }

	    #region MainViewModel

	    /// <summary>
	    /// Gets or sets the MainViewModel.
	    /// </summary>
	    public MainViewModel MainViewModel
	    {
		    get { return (MainViewModel)GetValue(MainViewModelProperty); }
		    set { SetValue(MainViewModelProperty, value); }
	    }

		#endregion // MainViewModel

		/// <summary>
		/// Returns the ViewModel for this UserControl.
		/// </summary>
		public SettingsMainViewModel ViewModel
        {
            // ViewModel is null before InitializeComponent creates RootGrid or when the grid's
            // DataContext holds another type.
            get { return RootGrid?.DataContext as SettingsMainViewModel; }
            set
            {
                if (RootGrid != null)
                    RootGrid.DataContext = value;
            }
        }
    }
}
