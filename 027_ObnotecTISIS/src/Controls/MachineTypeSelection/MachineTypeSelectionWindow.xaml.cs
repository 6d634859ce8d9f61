/*
 * A modal WPF dialog for choosing a machine subtype and deriving its machine type from it. The
 * window is its own DataContext, so the XAML bindings read and write SelectedMachineSubtype and
 * SelectedMachineType directly. A CollectionViewSource filter hides every subtype whose Machine is
 * not available in TISIS. Confirming with no subtype closes the window without setting
 * DialogResult; confirming with one sets DialogResult true, and Close or Escape sets it false.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;

using Obnotec.DNCLib;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Database;


namespace Obnotec.TISIS.Controls.MachineTypeSelection
{
	public partial class MachineTypeSelectionWindow : TISISWindow, INotifyPropertyChanged
	{
		#region Private members

		private EnumMachineSubtype? mSelectedMachineSubtype;
		private EnumMachineType? mSelectedMachineType;
		private MainViewModel mMainViewModel;

		#endregion


		#region Constructors and destructors

		/// <summary>
		/// MainViewModel is assigned before InitializeComponent, so it is already set when the XAML
		/// is built and bound.
		/// </summary>
		public MachineTypeSelectionWindow(MainViewModel _MainViewModel)
		{
			this.MainViewModel = _MainViewModel;

			this.InitializeComponent();
			// Pointing the DataContext at the window makes the bindings resolve against this
			// window's own properties.
			this.DataContext = this;
		}


		#endregion


		#region Properties and indexers

		public MainViewModel MainViewModel
		{
			get { return mMainViewModel; }
			set { mMainViewModel = value; }
		}


		#endregion


		#region Private methods and eventhandlers

		/// <summary>
		/// The item is cast straight to EnumMachineSubtype, so any other item type in the source
		/// would throw here.
		/// </summary>
		private void MachineSubtypeSource_OnFilter(object _Sender, FilterEventArgs _E)
		{
			var lMachine = new Machine((EnumMachineSubtype) _E.Item);
			if (lMachine != null)
			{
				_E.Accepted = lMachine.IsAvailableInTisis;
			}
			else
			{
				_E.Accepted = false;
			}
		}

		public EnumMachineSubtype? SelectedMachineSubtype
		{
			get { return mSelectedMachineSubtype; }
			set
			{
				mSelectedMachineSubtype = value;
				this.OnPropertyChanged();
			}
		}


		public EnumMachineType? SelectedMachineType
		{
			get { return mSelectedMachineType; }
			set
			{
				mSelectedMachineType = value;
				this.OnPropertyChanged();
			}
		}

		/// <summary>
		/// The machine type is written to the backing field rather than the property, so no
		/// PropertyChanged is raised for SelectedMachineType.
		/// </summary>
		private void ButtonChange_OnClick(object _Sender, RoutedEventArgs _E)
		{
			if (this.SelectedMachineSubtype == null)
			{
				this.Close();
				return;
			}

			var lMachine = new Machine(this.SelectedMachineSubtype.Value);
			if (lMachine != null)
			{
				mSelectedMachineType = lMachine.MachineType;
			}

			this.DialogResult = true;

			this.Close();
		}

		private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
		{
			this.DialogResult = false;

			this.Close();
		}


		#endregion


		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the calling property's name, so the setters pass no argument.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			var handler = this.PropertyChanged;
			handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		/// <summary>
		/// Escape acts like the Close button and gives the caller a false dialog result.
		/// </summary>
		private void MachineTypeSelectionWindow_OnKeyDown(object _Sender, KeyEventArgs _E)
		{
			if (_E.Key == Key.Escape)
			{
				this.DialogResult = false;
				this.Close();
			}
		}

		#endregion
	}
}
