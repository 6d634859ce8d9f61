/*
 * Code-behind for a machine planning calendar that turns the calendar's add, edit and delete
 * requests into dialogs and then into calls on a PlanningViewModel. The view model is not a
 * dependency property: it is stored as RootGrid's DataContext, receives the Machine dependency
 * property's new value when it changes, and is disposed when the hosting window closes. Time slots
 * whose end has already passed are refused for editing and deletion. For recurring slots a series
 * dialog first asks whether the whole series or one occurrence is meant.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.TISIS.Localization;
using TISIS.i40.ViewModel;
using TISIS.i40.Windows;
using TISIS.i40.Controls.TimeSlot;
using SolroTro.OEE.DataModel;

namespace TISIS.i40.Views.MachineSettings
{
    /// <summary>
    /// Interaction logic for PlanningView.xaml
    /// </summary>
    public partial class PlanningView : UserControl
    {
        #region  Dependency Property
        public PlanningViewModel ViewModel
        {
            get
            {
                // Reads the view model back from RootGrid, so the result is null before
                // InitializeComponent or if something else replaces the grid's DataContext.
                return RootGrid?.DataContext as PlanningViewModel;
            }
            private set
            {
                // Before InitializeComponent, RootGrid is null and the assignment is silently
                // skipped, which is why the constructor sets ViewModel only after that call.
                if (RootGrid != null)
                {
                    RootGrid.DataContext = value;
                }
            }
        }

        /// <summary>
        /// <see cref="Machine"/>.
        /// </summary>
        public static readonly DependencyProperty MachineProperty =
            DependencyProperty.Register("Machine", typeof(MachineViewModel), typeof(PlanningView),
                                        new FrameworkPropertyMetadata(OnMachinePropertyChanged));

        /// <summary>
        /// Current machine description.
        /// </summary>
        public MachineViewModel Machine
        {
            get
            {
                return (MachineViewModel)GetValue(MachineProperty);
            }
            set
            {
                SetValue(MachineProperty, value);
            }
        }
        #endregion

        public PlanningView()
        {
            InitializeComponent();
            // Only RootGrid gets this view model as DataContext, so the UserControl's own
            // DataContext is left to whatever the parent provides.
            ViewModel = new PlanningViewModel(); //For RootGrid datacontext.
            Loaded += OnLoaded;
        }

        private void OnLoaded(object _Sender, RoutedEventArgs _RoutedEventArgs)
        {
            // The grid is made focusable and focused on load, so keyboard focus starts inside this
            // view.
            RootGrid.Focusable = true;
            RootGrid.Focus();
            ViewModel?.OnLoaded();

            Window parentWindow = Window.GetWindow(this);
            if (parentWindow != null)
            {
                // The view model is disposed when the hosting window closes, not when this control
                // unloads.
                parentWindow.Closed += OnWindowClosed;
            }
        }

        private void OnWindowClosed(object _Sender, EventArgs _EventArgs)
        {
            // The handler detaches itself after disposing, so the window no longer references this
            // view.
            ViewModel.Dispose();
            Window parentWindow = Window.GetWindow(this);
            if (parentWindow != null)
            {
                parentWindow.Closed -= OnWindowClosed;
            }
        }

        #region Calendar Management

        private void TimeSlotsCalendar_OnTimeSlotDeletionRequested(object _Sender, TimeSlotEventArgs _Timesloteventargs)
        {
            TimeSlot timeSlot = _Timesloteventargs.TimeSlot;
            TimeSlotSpecification timeSlotSpecification = timeSlot.TimeSlotSpecification;

            // The slot is refused once its end is at or before the current UTC time.
            if (timeSlot.EndDateTime <= DateTime.UtcNow)
            {
                MessageBox.Show(
                    LocalizationManager.GetLocalizedString(
                        "PlanningView.CannotDeletePastTimeSlots", false), "",
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            if (timeSlotSpecification.Recurrence == EnumTimeSlotRecurrence.None)
            {
                // A non-recurring slot is deleted without asking about series or occurrence.
                ViewModel.DeleteTimeSlot(timeSlot, true); //true or false, same thing in this case.
            }
            else
            {
                TimeSlotSeriesWindow timeSlotDeleteSeriesWindow = new TimeSlotSeriesWindow();
                timeSlotDeleteSeriesWindow.Owner = Window.GetWindow(this);
                timeSlotDeleteSeriesWindow.ShowDialog();

                // Closing the series dialog without an explicit true result cancels the deletion.
                if (!timeSlotDeleteSeriesWindow.DialogResult.HasValue ||
                    !timeSlotDeleteSeriesWindow.DialogResult.Value)
                {
                    return;
                }

                if (timeSlotDeleteSeriesWindow.Result ==
                    EnumTimeSlotSeriesWindowResult.EntireSeries)
                {
                    // The second argument of DeleteTimeSlot distinguishes the two choices: true
                    // for the entire series, false for this occurrence only.
                    ViewModel.DeleteTimeSlot(timeSlot, true);
                }
                else if (timeSlotDeleteSeriesWindow.Result ==
                    EnumTimeSlotSeriesWindowResult.OccurrenceOnly)
                {
                    ViewModel.DeleteTimeSlot(timeSlot, false);
                }
            }
        }

        private void TimeSlotsCalendar_OnTimeSlotEditRequested(object _Sender, TimeSlotEventArgs _Timesloteventargs)
        {
            TimeSlot timeSlot = _Timesloteventargs.TimeSlot;
            TimeSlotSpecification timeSlotSpecification = timeSlot.TimeSlotSpecification;
            // The same cutoff as deletion applies: a slot that has already ended cannot be edited.
            if (timeSlot.EndDateTime <= DateTime.UtcNow)
            {
                MessageBox.Show(
                    LocalizationManager.GetLocalizedString(
                        "PlanningView.CannotEditPastTimeSlots", false), "",
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // The edition window is created and set to edit mode once. The branches below only
            // change which specification it shows before opening it.
            TimeSlotEditionWindow timeSlotEditionWindow = new TimeSlotEditionWindow();
            timeSlotEditionWindow.Owner = Window.GetWindow(this);
            timeSlotEditionWindow.EditMode = true;
            timeSlotEditionWindow.TimeSlotSpecification = timeSlotSpecification;
            if (timeSlotSpecification.Recurrence == EnumTimeSlotRecurrence.None)
            {
                timeSlotEditionWindow.TimeSlotSpecification = timeSlotSpecification;
                timeSlotEditionWindow.ShowDialog();
                // A null DialogResult, as when the window closes without a result, is treated like
                // cancel. Only true saves the change.
                if (timeSlotEditionWindow.DialogResult != null)
                {
                    if ((bool)timeSlotEditionWindow.DialogResult)
                    {
                        // The edited specification object is the one that was handed to the
                        // window.
                        ViewModel.UpdateTimeSlotSpecification(timeSlotSpecification);
                    }
                }
            }
            else
            {
                TimeSlotSeriesWindow timeSlotEditSeriesWindow = new TimeSlotSeriesWindow();
                timeSlotEditSeriesWindow.Owner = Window.GetWindow(this);
                timeSlotEditSeriesWindow.ShowDialog();

                if (!timeSlotEditSeriesWindow.DialogResult.HasValue ||
                    !timeSlotEditSeriesWindow.DialogResult.Value)
                {
                    return;
                }

                if (timeSlotEditSeriesWindow.Result ==
                    EnumTimeSlotSeriesWindowResult.EntireSeries)
                {
                    // The series counts as past once its start is at or before now. The comparison
                    // is on DateTimeOffset, so the same instant in different offsets compares
                    // equal.
                    bool isPastTimeSlot =
                        timeSlot.TimeSlotSpecification.StartDateTime <=
                        DateTimeOffset.Now;

                    //Past time slots' specifications cannot be edited.
                    TimeSlotSpecification newTimeSlotSpecification =
                        timeSlotSpecification;

                    if (isPastTimeSlot)
                    {
                        // For a past series, the window edits a specification built by the view
                        // model from this slot, instead of the original.
                        newTimeSlotSpecification = ViewModel
                            .CreateTimeSlotSpecificationSeriesToEdit(timeSlot);
                    }

                    timeSlotEditionWindow.TimeSlotSpecification =
                        newTimeSlotSpecification;


                    timeSlotEditionWindow.ShowDialog();

                    if (timeSlotEditionWindow.DialogResult != null)
                    {
                        if ((bool)timeSlotEditionWindow.DialogResult)
                        {
                            if (isPastTimeSlot)
                            {
                                // On confirmation, a specification created for a past series is
                                // added as a new one. The original specification is passed to
                                // UpdateTimeSlotSpecification in both cases.
                                ViewModel.AddTimeSlotSpecification(
                                    newTimeSlotSpecification);
                            }

                            ViewModel.UpdateTimeSlotSpecification(
                                timeSlotSpecification);
                        }
                    }
                }
                else if (timeSlotEditSeriesWindow.Result ==
                    EnumTimeSlotSeriesWindowResult.OccurrenceOnly)
                {
                    // For a single occurrence, the window edits a specification the view model
                    // derives from this slot.
                    TimeSlotSpecification modifiedTimeSlotSpecification =
                        ViewModel.CreateTimeSlotSpecificationOccurenceToEdit(
                            timeSlot);

                    timeSlotEditionWindow.TimeSlotSpecification =
                        modifiedTimeSlotSpecification;

                    timeSlotEditionWindow.ShowDialog();

                    if (timeSlotEditionWindow.DialogResult != null)
                    {
                        if ((bool)timeSlotEditionWindow.DialogResult)
                        {
                            // Order on confirmation: the occurrence is first excluded from the
                            // series, then the edited specification is added in its place, then
                            // the original series specification is updated.
                            ViewModel.ExcludeTimeSlotOccurrence(timeSlot);
                            ViewModel.AddTimeSlotSpecification(
                                modifiedTimeSlotSpecification);

                            ViewModel.UpdateTimeSlotSpecification(
                                timeSlotSpecification);
                        }
                    }
                }
                else
                {
                    // Any other series dialog result leaves the calendar unchanged.
                    return;
                }
            }
        }
        #endregion
        #region PropertyChanged Event Handling
        /// <summary>
        /// The property is registered only for PlanningView, so the cast cannot fail. The old and
        /// new values are forwarded unchanged.
        /// </summary>
        private static void OnMachinePropertyChanged(DependencyObject _Source,
                                                     DependencyPropertyChangedEventArgs _E)
        {
            (_Source as PlanningView).OnMachineChanged(
                                            (MachineViewModel)_E.OldValue,
                                            (MachineViewModel)_E.NewValue);
        }

        private void OnMachineChanged(MachineViewModel _OldMachine,
                                      MachineViewModel _NewMachine)
        {
            if (ViewModel != null)
            {
                // Only the new machine is used. If the view model is absent, the change is dropped
                // and is not replayed later.
                ViewModel.Machine = _NewMachine;
            }
        }
        #endregion

        private void AddTimeSlotCommand_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            // The default new slot starts and ends at the current instant, does not recur, and
            // spans the full DateTime range.
            TimeSlotSpecification newTimeSlotSpecification =
                new TimeSlotSpecification(DateTimeOffset.Now, DateTimeOffset.Now,
                EnumTimeSlotRecurrence.None, DateTime.MinValue, DateTime.MaxValue,
                "");

            TimeSlotEditionWindow timeSlotEditionWindow = new TimeSlotEditionWindow();
            timeSlotEditionWindow.Owner = Window.GetWindow(this);
            timeSlotEditionWindow.EditMode = false;
            timeSlotEditionWindow.TimeSlotSpecification = newTimeSlotSpecification;
            timeSlotEditionWindow.ShowDialog();

            if (timeSlotEditionWindow.DialogResult != null)
            {
                if ((bool)timeSlotEditionWindow.DialogResult)
                {
                    // The object given to the window is the same object added here, so its state
                    // after the dialog is what gets stored.
                    ViewModel.AddTimeSlotSpecification(newTimeSlotSpecification);
                }
            }
        }

        private void AddTimeSlotCommand_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            // Adding a time slot is always allowed, whatever machine or state the view holds.
            _E.CanExecute = true;
        }
    }
}
