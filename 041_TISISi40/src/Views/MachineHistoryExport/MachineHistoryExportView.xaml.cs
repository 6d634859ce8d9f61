/*
 * Code-behind for a wizard page that collects a connected machine, a date range and a CSV output
 * path for a machine history export, and reports validation errors to WPF bindings through
 * INotifyDataErrorInfo. The inputs are dependency properties. Setting OutputFilePath triggers
 * ValidateProperty, and the two date callbacks keep DateFrom before DateTo by moving whichever
 * value was just set. ValidateProperty and Validate run the data-annotation attributes, drop stale
 * entries from m_Errors, and pass the results to HandleValidationResults, which refills m_Errors
 * and raises ErrorsChanged for each member. Canceled stays true until the wizard raises Finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Win32;
using TISIS.i40.ViewModel;
using TISIS.i40.Validation;
using Xceed.Wpf.Toolkit;
using ValidationResult = System.ComponentModel.DataAnnotations.ValidationResult;

namespace TISIS.i40.Views.MachineHistoryExport
{
    /// <summary>
    /// Business logic for <see cref="MachineHistoryExportView"/> page.
    /// </summary>
    public partial class MachineHistoryExportView : UserControl, INotifyPropertyChanged, INotifyDataErrorInfo
    {
        #region Fields
        /// <summary>
        /// Synchronization object for validation.
        /// </summary>
        private readonly object m_ValidationSync;

        /// <summary>
        /// Validation errors by property name.
        /// </summary>
        protected IDictionary<string, IList<string>> m_Errors;
        #endregion

        #region Dependency Property
        /// <summary>
        /// <see cref="MachineListViewModel"/>
        /// </summary>
        public static readonly DependencyProperty MachineListViewModelProperty =
            DependencyProperty.Register("MachineListViewModel", typeof(MachineListViewModel), typeof(MachineHistoryExportView),
                                        new FrameworkPropertyMetadata(OnMachineListViewModelPropertyChanged));

        /// <summary>
        /// <see cref="DateFrom"/>
        /// </summary>
        public static readonly DependencyProperty DateFromProperty =
            DependencyProperty.Register("DateFrom", typeof(DateTime), typeof(MachineHistoryExportView),
                                        new FrameworkPropertyMetadata(DateTime.Today, OnDateFromPropertyChanged));

        /// <summary>
        /// <see cref="DateTo"/>
        /// </summary>
        public static readonly DependencyProperty DateToProperty =
            DependencyProperty.Register("DateTo", typeof(DateTime), typeof(MachineHistoryExportView),
                                        new FrameworkPropertyMetadata(DateTime.Today.AddDays(1), OnDateToPropertyChanged));

        /// <summary>
        /// <see cref="OutputFilePath"/>
        /// </summary>
        public static readonly DependencyProperty OutputFilePathProperty =
            DependencyProperty.Register("OutputFilePath", typeof(string), typeof(MachineHistoryExportView),
                                        new FrameworkPropertyMetadata(@"", OnOutputFilePathPropertyChanged));

        /// <summary>
        /// <see cref="SelectedMachineViewModel"/>
        /// </summary>
        public static readonly DependencyProperty SelectedMachineViewModelProperty =
            DependencyProperty.Register("SelectedMachineViewModel", typeof(MachineViewModel), typeof(MachineHistoryExportView),
                                        new FrameworkPropertyMetadata());

        /// <summary>
        /// <see cref="Canceled"/>
        /// </summary>
        public static readonly DependencyProperty CanceledProperty =
            DependencyProperty.Register("Canceled", typeof(bool), typeof(MachineHistoryExportView),
                                        new FrameworkPropertyMetadata(true));

        /// <summary>
        /// List of all (connected and not connected) <see cref="MachineViewModel"/> handled by TISIS.
        /// </summary>
        public MachineListViewModel MachineListViewModel
        {
            get { return (MachineListViewModel)GetValue(MachineListViewModelProperty); }
            set { SetValue(MachineListViewModelProperty, value); }
        }

        /// <summary>
        /// Start date for history extraction.
        /// </summary>
        public DateTime DateFrom
        {
            get { return (DateTime)GetValue(DateFromProperty); }
            set { SetValue(DateFromProperty, value); }
        }

        /// <summary>
        /// End date for history extraction.
        /// </summary>
        public DateTime DateTo
        {
            get { return (DateTime)GetValue(DateToProperty); }
            set { SetValue(DateToProperty, value); }
        }

        /// <summary>
        /// Output file path.
        /// </summary>
        [ExistingFolder("")]
        public string OutputFilePath
        {
            get { return (string)GetValue(OutputFilePathProperty); }
            set { SetValue(OutputFilePathProperty, value); }
        }

        /// <summary>
        /// Selected machine view model.
        /// </summary>
        [NotNull("")]
        public MachineViewModel SelectedMachineViewModel
        {
            get { return (MachineViewModel)GetValue(SelectedMachineViewModelProperty); }
            set { SetValue(SelectedMachineViewModelProperty, value); }
        }

        /// <summary>
        /// Tells if the wizard has been canceled (as opposed to "finished").
        /// </summary>
        public bool Canceled
        {
            get { return (bool)GetValue(CanceledProperty); }
            set { SetValue(CanceledProperty, value); }
        }
        #endregion

        #region Constructor
        public MachineHistoryExportView()
        {
            // InitializeComponent must run first because the Wizard element is created from XAML
            // and is subscribed to just below.
            InitializeComponent();

            // Built before Loaded can fire, since OnLoaded validates and HandleValidationResults
            // writes into this dictionary.
            m_Errors = new Dictionary<string, IList<string>>();

            m_ValidationSync = new object();

            // Finish is the only place that clears Canceled, so a wizard closed any other way
            // leaves Canceled at its default of true.
            Wizard.Finish += WizardOnFinish;

            // The property-changed callback does not run for the default empty path, so the
            // initial value is validated once on load to show its error state from the start.
            Loaded += OnLoaded;
        }
        #endregion

        #region Validations Methods
        /// <summary>
        /// Validates a given property of <see cref="MachineHistoryExportView"/> class.
        /// </summary>
        /// <param name="_Value">Property for which the value will be validated.</param>
        /// <param name="_PropertyName">Name of the property that will be validated.</param>
        /// <returns>True if test is successful, false otherwise.</returns>
        public bool ValidateProperty(object _Value,
                                     [CallerMemberName] string _PropertyName = null)
        {
            // ValidateProperty and Validate share this lock so that clearing and refilling
            // m_Errors is not interleaved. ErrorsChanged handlers run while the lock is held, and
            // a handler on the same thread can re-enter because Monitor locks are reentrant.
            lock (m_ValidationSync)
            {
                // MemberName selects whose attributes are applied, here the [ExistingFolder] or
                // [NotNull] on the named property. The value checked is _Value, not the one the
                // property currently holds.
                ValidationContext ctx = new ValidationContext(this, null, null)
                {
                    MemberName = _PropertyName
                };

                IList<ValidationResult> valResults = new List<ValidationResult>();

                // Failures are appended to valResults. The bool it returns is not needed because
                // the emptiness of the list is checked instead.
                Validator.TryValidateProperty(_Value, ctx, valResults);

                // Remove all previous errors for this property
                if (m_Errors.ContainsKey(_PropertyName))
                {
                    // Old errors for this property are dropped first, which also keeps
                    // HandleValidationResults' Add from finding an existing key for this name.
                    m_Errors.Remove(_PropertyName);
                }

                // Raised even when nothing was removed, so bindings re-query GetErrors and
                // HasErrors before any new errors are added.
                OnErrorsChanged(_PropertyName);

                HandleValidationResults(valResults);

                // True only when no attribute reported a failure.
                return !valResults.Any();
            }
        }

        /// <summary>
        /// Invokes validation method <see cref="ValidateProperty"/> for all class properties.
        /// </summary>
        /// <returns>True if test is successful, false otherwise.</returns>
        public bool Validate()
        {
            lock (m_ValidationSync)
            {
                // No MemberName is set, so TryValidateObject below checks every property of the
                // control.
                ValidationContext ctx = new ValidationContext(this, null, null);
                IList<ValidationResult> valResults =
                    new List<ValidationResult>();

                // Passing true for validateAllProperties applies all validation attributes, not
                // only [Required].
                Validator.TryValidateObject(this, ctx, valResults, true);

                // The keys are copied before Clear so that every property that had errors can
                // still be notified that its errors are gone.
                List<string> propertiesWithErrors = m_Errors.Keys.ToList();

                // Remove all previous errors
                m_Errors.Clear();
                propertiesWithErrors.ForEach(pn => OnErrorsChanged(pn));

                HandleValidationResults(valResults);

                // True only when no property failed validation.
                return !valResults.Any();
            }
        }

        /// <summary>
        /// Invokes <see cref="INotifyDataErrorInfo.ErrorsChanged"/> Event.
        /// </summary>
        /// <param name="_PropertyName"><see cref="CallerMemberNameAttribute"/>.</param>
        protected virtual void OnErrorsChanged([CallerMemberName] string _PropertyName = null)
        {
            // Bindings that show errors for _PropertyName call GetErrors again when this event
            // arrives.
            ErrorsChanged?.Invoke(this,
                                  new DataErrorsChangedEventArgs(_PropertyName));

            // HasErrors is computed from m_Errors, so a change notification is raised for it on
            // every error change.
            OnPropertyChanged("HasErrors");
        }

        /// <summary>
        /// Invokes <see cref="INotifyPropertyChanged.PropertyChanged"/> Event.
        /// </summary>
        /// <param name="_PropertyName"><see cref="CallerMemberNameAttribute"/>.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this,
                                    new PropertyChangedEventArgs(
                                        _PropertyName));
        }
        #endregion

        #region Wizard Page Bindings
        /// <summary>
        /// Filter for the machine list. Items that are not MachineViewModel instances and machines
        /// that are not connected are rejected. Connected machines are left at the event's default
        /// Accepted value of true.
        /// </summary>
        private void MachinesCollectionViewSource_OnFilter(object _Sender, FilterEventArgs _E)
        {
            MachineViewModel item = _E.Item as MachineViewModel;
            if (item == null)
            {
                _E.Accepted = false;
                return;
            }

            if (!item.IsConnected)
            {
                _E.Accepted = false;
                return;
            }
        }
        #endregion

        #region Events handling
        /// <summary>
        /// Condition for wizard validation, tells if <see cref="OutputFilePath"/> is valid.
        /// </summary>
        private bool m_IsOutputFilePathValid;
        /// <summary>
        /// Condition for wizard validation, tells if <see cref="SelectedMachineViewModel"/> is valid.
        /// </summary>
        private bool m_IsSelectedMachineValid;

        /// <summary>
        /// Runs the same check that OnOutputFilePathPropertyChanged runs, for the value present at
        /// load time.
        /// </summary>
        private void OnLoaded(object _Sender, RoutedEventArgs _RoutedEventArgs)
        {
            ValidateProperty(OutputFilePath, nameof(OutputFilePath));
        }

        private void WizardOnFinish(object _Sender, RoutedEventArgs _RoutedEventArgs)
        {
            Canceled = false;
        }
        #endregion

        #region Internal methods
        /// <summary>
        /// Sort and handle validation results.
        /// </summary>
        /// <param name="_ValidationResults"></param>
        private void HandleValidationResults(IList<ValidationResult> _ValidationResults)
        {
            // SelectMany pairs each result with each of its member names, and GroupBy collects the
            // results by name. A result naming two members lands in both groups, and a result that
            // names no member is dropped and never reaches m_Errors.
            var errorGroups = _ValidationResults
                              .SelectMany(res => res.MemberNames,
                                          (res, mname) => new
                                          {
                                              res,
                                              mname,
                                          })
                              .GroupBy(a => a.mname,
                                       a => a.res);

            foreach (var em in errorGroups)
            {
                // One message list per property, in the order the validator reported them.
                var messages = em.Select(r => r.ErrorMessage).ToList();

                // Add throws on a key that already exists. Both callers remove or clear the
                // relevant entries before calling this method.
                m_Errors.Add(em.Key, messages);
                OnErrorsChanged(em.Key);
            }
        }
        #endregion

        #region Property Changed Event Handling
        private static void OnMachineListViewModelPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
        }

        /// <summary>
        /// Runs on every change of OutputFilePath, whether it comes from a binding or from
        /// BrowseButton_OnClick, and validates the new value against the property's attributes.
        /// </summary>
        private static void OnOutputFilePathPropertyChanged(DependencyObject _Source,
                                                            DependencyPropertyChangedEventArgs _E)
        {
            ((_Source as MachineHistoryExportView)).ValidateProperty(((_Source as MachineHistoryExportView)).OutputFilePath, nameof(OutputFilePath));
        }

        private static void OnDateFromPropertyChanged(DependencyObject _Source,
                                                      DependencyPropertyChangedEventArgs _E)
        {
            // The view is dereferenced without a null check because the property is registered
            // only for MachineHistoryExportView.
            MachineHistoryExportView view = _Source as MachineHistoryExportView;
            // Example: with DateTo at day D, picking D+2 as DateFrom resets DateFrom to D-1. The
            // reassignment runs this callback again, but the condition is then false, so it stops.
            if (view.DateFrom > view.DateTo)
            {
                view.DateFrom = view.DateTo.AddDays(-1);
            }
        }

        private static void OnDateToPropertyChanged(DependencyObject _Source,
                                                    DependencyPropertyChangedEventArgs _E)
        {
            MachineHistoryExportView view = _Source as MachineHistoryExportView;
            if (view.DateTo < view.DateFrom)
            {
                // Example: with DateFrom at day D, picking D-3 as DateTo resets DateTo to D+1. An
                // equal DateTo is left unchanged.
                view.DateTo = view.DateFrom.AddDays(1);
            }
        }

        private void BrowseButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The dialog only proposes a path. Nothing is written here; the chosen path is only
            // stored in OutputFilePath.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // The suggested name is the machine name followed by the two dates in the culture's
            // short date format. The "/" characters such formats may contain are turned into "."
            // because "/" is not allowed in file names. With no machine selected, the name part is
            // empty.
            saveFileDialog.FileName = $@"{SelectedMachineViewModel?.MachineName}_events_{DateTo:d}-_{DateFrom:d}".Replace(@"/", @".");
            saveFileDialog.Filter = "Comma-separated values (*.csv)|*.csv";

            // ShowDialog returns a nullable bool, and only an explicit true counts as
            // confirmation.
            bool? result = saveFileDialog.ShowDialog();

            if (result.HasValue && result.Value)
            {
                // This assignment triggers OnOutputFilePathPropertyChanged, which validates the
                // new path.
                OutputFilePath = saveFileDialog.FileName;
            }
        }
        #endregion

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region INotifyDataErrorInfo Members

        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
        public IEnumerable GetErrors(string _PropertyName)
        {
            // A null or empty name asks for errors of the whole object, handled by the flattening
            // at the end.
            if (!String.IsNullOrEmpty(_PropertyName))
            {
                IList<string> errors = new List<string>();
                // A property with no recorded errors yields null rather than an empty list.
                if (!m_Errors.TryGetValue(_PropertyName, out errors))
                    return null;
                return errors;
            }

            // Concatenates every property's messages into one sequence.
            return m_Errors.SelectMany(err => err.Value.ToList());
        }


        public virtual bool HasErrors
        {
            get
            {
                // Keys holding a null or empty list do not count as errors.
                return m_Errors.Any(propErrors => propErrors.Value != null
                                                  && propErrors.Value.Count > 0);
            }
        }
        #endregion
    }
}
