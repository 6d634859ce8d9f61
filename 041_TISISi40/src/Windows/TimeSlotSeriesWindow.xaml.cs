using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Obnotec.TISIS.Common.Controls;

namespace TISIS.i40.Windows
{
	/// <summary>
	/// Interaction logic for TimeSlotSeriesWindow.xaml
	/// </summary>
	public partial class TimeSlotSeriesWindow : INotifyPropertyChanged
	{
		#region Variables
		
		/// <summary>
		/// This keeps the enum default until one of the radio buttons is checked.
		/// </summary>
		EnumTimeSlotSeriesWindowResult m_Result;

		#endregion // Variables

		#region PropertyChanged event

		/// <summary>
		/// Called when a property value has changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion // PropertyChanged event


		#region Constructor(s)

		/// <summary>
		/// Initialises a new instance of the TimeSlotSeriesWindow class.
		/// </summary>
		public TimeSlotSeriesWindow()
		{
			InitializeComponent();
			
		}

		#endregion // Constructor(s)

		#region Command event handlers

		private void OkCommandCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
		{
			_E.CanExecute = true;
		}

		private void OkCommandExecuted(object _Sender, ExecutedRoutedEventArgs _E)
		{
			// OK only closes the dialog; the caller reads Result to know whether to edit the one
			// occurrence or the whole series.
			DialogResult = true;
			Close();
		}

		private void CancelCommandCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
		{
			_E.CanExecute = true;
		}

		private void CancelCommandExecuted(object _Sender, ExecutedRoutedEventArgs _E)
		{
			DialogResult = false;
			Close();
		}

		#endregion // Event handlers

		/// <summary>
		/// Result changes as soon as a radio button is checked, so a cancelled dialog still holds
		/// the last choice; callers must check the dialog result first.
		/// </summary>
		private void OccurrenceOnlyChecked(object _Sender, RoutedEventArgs _E)
		{
			Result = EnumTimeSlotSeriesWindowResult.OccurrenceOnly;
		}

		private void EntireSeriesChecked(object _Sender, RoutedEventArgs _E)
		{
			Result = EnumTimeSlotSeriesWindowResult.EntireSeries;
		}

		/// <summary>
		/// Called when a property value has changed.
		/// </summary>
		protected void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
		    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		/// <summary>
		/// Indicates what the user pressed in the dialog.
		/// </summary>
		public EnumTimeSlotSeriesWindowResult Result
		{
			get
			{
				return m_Result;
			}
			private set
			{
				m_Result = value;
				OnPropertyChanged(nameof(Result));
			}
		}
	}
}
