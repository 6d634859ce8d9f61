using System;
using System.Linq;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using TISIS.i40.Annotations;
using Obnotec.TISIS.Common.Controls;
using SolroTro.OEE.DataModel;

namespace TISIS.i40.Windows
{
	/// <summary>
	/// Interaction logic for TimeslotEditionWindow.xaml
	/// </summary>
	public partial class TimeSlotEditionWindow : INotifyPropertyChanged
	{
		#region Variables
		
		EnumTimeSlotRecurrence                         m_SelectedRecurrence;
		bool                                           m_EditMode;
		bool                                           m_ShowTimeZone;
		ObservableCollection<EnumDayOfWeek> m_SelectedDaysOfWeek;

		#endregion

		/// <summary>
		/// The default value is one shared TimeSlotSpecification instance for every window that
		/// never sets this property, and the change callback does not run for it.
		/// </summary>
		public static readonly DependencyProperty TimeSlotSpecificationProperty
			= DependencyProperty.Register("TimeSlotSpecification",
				                          typeof(TimeSlotSpecification),
				                          typeof(TimeSlotEditionWindow),
				                          new FrameworkPropertyMetadata(new TimeSlotSpecification(), OnTimeSlotSpecificationPropertyChanged));

		/// <summary>
		/// Initialises a new instance of the TimeslotEditionWindow class.
		/// </summary>
		public TimeSlotEditionWindow()
		{
			InitializeComponent();
			
			m_SelectedDaysOfWeek = new ObservableCollection<EnumDayOfWeek>();

			Loaded += OnLoaded;
		}

		/// <summary>
		/// Called when the Window is loaded. Initializes the datacontext and begins the editing.
		/// </summary>
		/// <param name="_Sender">Event sender.</param>
		/// <param name="_RoutedEventArgs">Event parameter.</param>
		private void OnLoaded(object _Sender, RoutedEventArgs _RoutedEventArgs)
		{
			// DataContext is set on load rather than in the constructor, so bindings resolve only
			// once the window is shown and the binding group edit starts right after.
			DataContext = this;

			// BeginEdit starts a transaction on the grid's binding group so CancelEdit can roll
			// back everything the user changed in the dialog.
			TimeSlotSpecificationBindingGroup.BeginEdit();
			
		}

		#region AvailableRecurrences [INotifyPropertyChanged member]

		/// <summary>
		/// All the possible recurrences of a time slot.
		/// </summary>
		public IEnumerable<EnumTimeSlotRecurrence> AvailableRecurrences
		{
			get
			{
				return Enum.GetValues(typeof(EnumTimeSlotRecurrence)).Cast<EnumTimeSlotRecurrence>();
			}
		}

		#endregion // AvailableRecurrences [INotifyPropertyChanged member]

		#region SelectedRecurrence [INotifyPropertyChanged member]

		/// <summary>
		/// The recurrence for this timeslot series.
		/// </summary>
		public EnumTimeSlotRecurrence SelectedRecurrence
		{
			get
			{
				// Recurrence is stored directly on the specification; SelectedRecurrence holds no
				// state of its own and m_SelectedRecurrence is not read.
				return TimeSlotSpecification.Recurrence;
			}
			set
			{
				TimeSlotSpecification.Recurrence = value;
				OnPropertyChanged(nameof(SelectedRecurrence));
			}
		}

		#endregion // SelectedRecurrence [INotifyPropertyChanged member]

		#region SelectedDaysOfWeek [INotifyPropertyChanged member]

		/// <summary>
		/// The weekdays to which this timeslot series are active. The selected weekday will always be the day of the first
		/// occurrence of this time slot series.
		/// </summary>
		public ObservableCollection<EnumDayOfWeek> SelectedDaysOfWeek
		{
			get
			{
				return m_SelectedDaysOfWeek;
			}
			set
			{
				m_SelectedDaysOfWeek = value;
				OnPropertyChanged(nameof(SelectedDaysOfWeek));
			}
		}

		#endregion // SelectedDaysOfWeek [INotifyPropertyChanged member]

		#region StartDateTime [INotifyPropertyChanged member]

		/// <summary>
		/// Gets or sets the starttime for this NEDO timeslot
		/// </summary>
		public DateTime StartDateTime
		{
			get
			{
				// Convert the UTC time to the correct TimeZoneInfo
				// ReSharper disable once PossibleNullReferenceException
				return TimeZoneInfo.ConvertTime(TimeSlotSpecification.StartDateTime, TimeSlotSpecification.StartTimeZoneInfo).DateTime;
			}
			set
			{
				// The offset is the zone's offset on that date, daylight saving included, as
				// ConvertTime uses when reading it back.
				TimeSlotSpecification.StartDateTime = new DateTimeOffset(DateTime.SpecifyKind(value, DateTimeKind.Unspecified), StartTimeZoneInfo.GetUtcOffset(DateTime.SpecifyKind(value, DateTimeKind.Unspecified)));
				OnPropertyChanged(nameof(StartDateTime));
			}
		}

		#endregion // StartDateTime [INotifyPropertyChanged member]

		#region EndDateTime [INotifyPropertyChanged member]

		/// <summary>
		/// Gets or sets the endtime for this NEDO timeslot
		/// </summary>
		public DateTime EndDateTime
		{
			get
			{
				// Convert the UTC time to the correct TimeZoneInfo
				// ReSharper disable once PossibleNullReferenceException
				return TimeZoneInfo.ConvertTime(TimeSlotSpecification.EndDateTime, TimeSlotSpecification.EndTimeZoneInfo).DateTime;
			}
			set
			{
				// Convert the value to the UTC DateTime
				TimeSlotSpecification.EndDateTime = new DateTimeOffset(DateTime.SpecifyKind(value, DateTimeKind.Unspecified), EndTimeZoneInfo.GetUtcOffset(DateTime.SpecifyKind(value, DateTimeKind.Unspecified)));
				
				OnPropertyChanged(nameof(EndDateTime));
			}
		}

		#endregion // EndDateTime [INotifyPropertyChanged member]

		#region StartTimeZoneInfo [INotifyPropertyChanged member]

		/// <summary>
		/// Gets or sets the start time zone for this NEDO timeslot
		/// </summary>
		public TimeZoneInfo StartTimeZoneInfo
		{
			get { return TimeSlotSpecification.StartTimeZoneInfo; }
			set
			{
				TimeSlotSpecification.StartTimeZoneInfo = value;
				OnPropertyChanged(nameof(StartTimeZoneInfo));
			}
		}

		#endregion // StartTimeZoneInfo [INotifyPropertyChanged member]

		#region EndTimeZoneInfo [INotifyPropertyChanged member]

		/// <summary>
		/// Gets or sets the end time zone for this NEDO timeslot
		/// </summary>
		public TimeZoneInfo EndTimeZoneInfo
		{
			get { return TimeSlotSpecification.EndTimeZoneInfo; }
			set
			{
				TimeSlotSpecification.EndTimeZoneInfo = value;
				OnPropertyChanged(nameof(EndTimeZoneInfo));
			}
		}

		#endregion // EndTimeZoneInfo [INotifyPropertyChanged member]

		#region ShowTimeZone [INotifyPropertyChanged member]

		/// <summary>
		/// Indicates whether the timezone combobox should be shown. This is true when either starttime or endtime of the NEDO timeslot does not have the same timezone as the system.
		/// </summary>
		public bool ShowTimeZone
		{
			get
			{
				return m_ShowTimeZone;
			}
			set
			{
				m_ShowTimeZone = value;
				OnPropertyChanged(nameof(ShowTimeZone));
			}
		}

		#endregion // ShowTimeZone [INotifyPropertyChanged member]

		#region AvailableDaysOfWeek [INotifyPropertyChanged member]

		/// <summary>
		/// Gets all the possible days of the week.
		/// </summary>
		public IEnumerable<EnumDayOfWeek> AvailableDaysOfWeek
		{
			// The enum's default value is left out of the list, so only real weekday flags can be
			// picked.
			get { return Enum.GetValues(typeof (EnumDayOfWeek)).Cast<EnumDayOfWeek>().Where(d => d != default(EnumDayOfWeek)); }
		}

		#endregion // AvailableDaysOfWeek [INotifyPropertyChanged member]

		#region ValidFrom [INotifyPropertyChanged member]

		/// <summary>
		/// Gets or sets the date from when this nedo timeslot series begins being active. Only valid for NedoTimeSlotSeries of type NonRecurring.
		/// </summary>
		public DateTime ValidFrom
		{
			get
			{
				return TimeSlotSpecification.ValidFrom;
			}
			set
			{
				TimeSlotSpecification.ValidFrom = value;
				OnPropertyChanged(nameof(ValidFrom));
			}
		}

		#endregion // ValidFrom [INotifyPropertyChanged member]

		#region ValidUntil [INotifyPropertyChanged member]

		/// <summary>
		/// Gets or sets the date until when this nedo timeslot series is valid. Only valid for NedoTimeSlotSeries of type NonRecurring.
		/// </summary>
		public DateTime ValidUntil
		{
			get
			{
				return TimeSlotSpecification.ValidUntil;
			}
			set
			{
				TimeSlotSpecification.ValidUntil = value;
				OnPropertyChanged(nameof(ValidUntil));
			}
		}

		#endregion // ValidUntil [INotifyPropertyChanged member]

		#region EditMode [INotifyPropertyChanged member]

		/// <summary>
		/// Returns whether the timeslot is being edited in this dialog.
		/// </summary>
		public bool EditMode
		{
			get
			{
				return m_EditMode;
			}
			set
			{
				m_EditMode = value;
				OnPropertyChanged(nameof(EditMode));
			}
		}

		#endregion // EditMode [INotifyPropertyChanged member]

		#region TimeSlotSpecificationBindingGroup [Property]

		private BindingGroup TimeSlotSpecificationBindingGroup
		{
			// The binding group belongs to RootGrid, so it is null until the XAML has been loaded.
			get { return RootGrid.BindingGroup; }
		}

		#endregion // TimeSlotSpecificationBindingGroup [Property]

		public TimeSlotSpecification TimeSlotSpecification
		{
			get { return (TimeSlotSpecification) GetValue(TimeSlotSpecificationProperty); }
			set { SetValue(TimeSlotSpecificationProperty, value); }
		}

		#region Page

			#region OnPropertyChanged

			/// <summary>
			/// Called when a property value has changed.
			/// </summary>
			/// <param name="_PropertyName">The name of the changed property.</param>
			[NotifyPropertyChangedInvocator]
			protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
			{
				PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
			}
			#endregion // OnPropertyChanged

			#region INotifyPropertyChanged Members
		/// <summary>
		/// Called when a property value has changed.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		#endregion // INotifyPropertyChanged Members


		/// <summary>
		/// This static callback forwards to the instance; it assumes the source is always a
		/// TimeSlotEditionWindow.
		/// </summary>
		private static void OnTimeSlotSpecificationPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
		{
			(_Source as TimeSlotEditionWindow).OnTimeSlotSpecificationChanged((TimeSlotSpecification)_E.OldValue, (TimeSlotSpecification)_E.NewValue);
		}

		private void OnTimeSlotSpecificationChanged(TimeSlotSpecification _OldTimeSlotSpecification, TimeSlotSpecification _NewTimeSlotSpecification)
		{
			// Show the time zone section if the start time or end time are different that the local time.
			ShowTimeZone = _NewTimeSlotSpecification.StartTimeZoneInfo.Id != TimeZoneInfo.Local.Id || _NewTimeSlotSpecification.EndTimeZoneInfo.Id != TimeZoneInfo.Local.Id;

			// update the selected items in the list view
			DaysOfWeekListBox.SelectedItems.Clear();
			// Selecting items here raises DaysOfWeekListBox_OnSelectionChanged, which ORs the same
			// flags back into RecurrenceDayOfWeek, so the flags stay unchanged.
			foreach (var item in AvailableDaysOfWeek)
			{
				if (_NewTimeSlotSpecification.HasDayOfWeekFlag(item))
				{
					DaysOfWeekListBox.SelectedItems.Add(item);
				}
			}
		}

		private void NoEndDateRadioButton_OnChecked(object _Sender, RoutedEventArgs _E)
		{
			// DateTime.MaxValue stands for "no end date"; marking it UTC keeps later UTC
			// comparisons from shifting it.
			ValidUntil = DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);
		}
		#endregion // Page Events

		#region Commands

		// Save the current session specification if all validations pass.
		private void OkCommand_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
		{
			// OK is disabled while any binding in the group has a validation error.
			_E.CanExecute = !TimeSlotSpecificationBindingGroup.HasValidationError;
		}

		// Save the current session specification if all validations pass.
		private void OkCommand_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
		{
			// Apply the binding group.
			TimeSlotSpecificationBindingGroup.CommitEdit();
			DialogResult = true;
			Close();
		}

		// Cancel the current session specification.
		private void CancelCommand_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
		{
			_E.CanExecute = true;
		}

		// Cancel the current session specification.
		private void CancelCommand_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
		{
			// Cancel the binding group.
			TimeSlotSpecificationBindingGroup.CancelEdit();
			Close();
		}

		#endregion // Commands

		private void DaysOfWeekListBox_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// update the dayofweeksetting of the timeslot specification
			foreach (EnumDayOfWeek addedItem in e.AddedItems)
			{
				// Each weekday is a bit flag; adding ORs its bit in, e.g. Monday|Wednesday plus
				// Friday gives all three.
				TimeSlotSpecification.RecurrenceDayOfWeek |= addedItem;
			}
			foreach (EnumDayOfWeek removedItem in e.RemovedItems)
			{
				// Removing clears only that day's bit and leaves the other selected days as they
				// are.
				TimeSlotSpecification.RecurrenceDayOfWeek &= ~removedItem;
			}
		}
	}
}
