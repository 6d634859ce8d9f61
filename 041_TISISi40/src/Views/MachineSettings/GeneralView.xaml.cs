/*
 * Hosts the general machine-settings page. The constructor puts a new GeneralViewModel into
 * RootGrid's DataContext, the Machine dependency property passes each new machine on to that view
 * model, and the view model is told when the view loads and is disposed when the parent window
 * closes.
 */
using TISIS.i40.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace TISIS.i40.Views.MachineSettings
{
	public partial class GeneralView: UserControl
	{
		#region Properties

		/// <summary>
		/// Every change, including one made by a binding, goes through OnMachinePropertyChanged,
		/// which passes the new machine on to the view model.
		/// </summary>
		public static readonly DependencyProperty MachineProperty =
			DependencyProperty.Register( "Machine", typeof( MachineViewModel ), typeof( GeneralView ), new FrameworkPropertyMetadata( OnMachinePropertyChanged ) );

		#endregion

		#region Constructors

		public GeneralView()
		{
			this.InitializeComponent();

			// Must come after InitializeComponent, because the ViewModel setter writes to RootGrid
			// and does nothing while RootGrid is null.
			this.ViewModel = new GeneralViewModel();
			this.Loaded += OnLoaded;
		}

		#endregion

		#region Event handling

		private void OnLoaded( object _Sender, RoutedEventArgs _RoutedEventArgs )
		{
			RootGrid.Focusable = true;
			RootGrid.Focus();

			//
			// Notify the ViewModel that the View has been loaded
			//

			this.ViewModel?.OnLoaded();

			Window tempWindowParent = Window.GetWindow( this );

			if ( tempWindowParent != null )
			{
				// The subscription is made here and not in the constructor, because
				// Window.GetWindow only finds a parent once the view is in a window's tree.
				tempWindowParent.Closed += OnWindowClosed;
			}
		}

		private void OnWindowClosed( object _Sender, System.EventArgs _EventArgs )
		{
			//
			// Notify the ViewModel that the View has been closed
			//

			this.ViewModel.Dispose();

			Window tempWindowParent = Window.GetWindow( this );

			if ( tempWindowParent != null )
			{
				tempWindowParent.Closed -= OnWindowClosed;
			}
		}

		private static void OnMachinePropertyChanged( DependencyObject _Source, DependencyPropertyChangedEventArgs _E )
		{
			( _Source as GeneralView ).OnMachineChanged( ( MachineViewModel )_E.OldValue, ( MachineViewModel )_E.NewValue );
		}

		private void OnMachineChanged( MachineViewModel _OldMachine, MachineViewModel _NewMachine )
		{
			if ( this.ViewModel != null )
			{
				this.ViewModel.Machine = _NewMachine;
			}
		}

		#endregion

		#region Properties

		public MachineViewModel Machine
		{
			get => (MachineViewModel)GetValue( MachineProperty );
			set => SetValue( MachineProperty, value );
		}

		public GeneralViewModel ViewModel
		{
			get => RootGrid?.DataContext as GeneralViewModel;
			set
			{
				if ( RootGrid != null )
				{
					RootGrid.DataContext = value;
				}
			}
		}

		#endregion
	}
}
