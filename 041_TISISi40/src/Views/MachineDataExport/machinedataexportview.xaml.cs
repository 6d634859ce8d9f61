/*
 * Code-behind for a wizard that collects the settings for exporting one machine's state data to a
 * CSV file: date range, output path, selected machine and metrics interval, all held as dependency
 * properties. It implements INotifyDataErrorInfo itself. It runs the DataAnnotations attributes on
 * its own properties and stores the messages per property in m_Errors, which bindings read through
 * GetErrors and HasErrors. The date callbacks keep DateFrom before DateTo, and a changed
 * OutputFilePath is revalidated. Finishing the wizard clears Canceled so a caller can tell
 * completion from abandonment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using TISIS.i40.Validation;
using TISIS.i40.ViewModel;
using ValidationResult = System.ComponentModel.DataAnnotations.ValidationResult;

namespace TISIS.i40.Views.MachineDataExport {
  /// <summary>
  ///   Interaction logic for MachineDataExportView.xaml
  /// </summary>
  public partial class MachineDataExportView : UserControl, INotifyPropertyChanged, INotifyDataErrorInfo {
    public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;
    public event PropertyChangedEventHandler              PropertyChanged;

    public static readonly DependencyProperty MachineListViewModelProperty =
      DependencyProperty.Register("MachineListViewModel", typeof(MachineListViewModel), typeof(MachineDataExportView),
        new FrameworkPropertyMetadata(OnMachineListViewModelPropertyChanged));
    public static readonly DependencyProperty DateFromProperty =
      DependencyProperty.Register("DateFrom", typeof(DateTime), typeof(MachineDataExportView),
        new FrameworkPropertyMetadata(DateTime.Today, OnDateFromPropertyChanged));
    /// <summary>
    /// The defaults give a one-day range from today's midnight to tomorrow's, evaluated once when
    /// the static fields are initialized.
    /// </summary>
    public static readonly DependencyProperty DateToProperty =
      DependencyProperty.Register("DateTo", typeof(DateTime), typeof(MachineDataExportView),
        new FrameworkPropertyMetadata(DateTime.Today.AddDays(1), OnDateToPropertyChanged));
    public static readonly DependencyProperty OutputFilePathProperty =
      DependencyProperty.Register("OutputFilePath", typeof(string), typeof(MachineDataExportView),
        new FrameworkPropertyMetadata("", OnOutputFilePathPropertyChanged));
    public static readonly DependencyProperty SelectedMachineViewModelProperty =
      DependencyProperty.Register("SelectedMachineViewModel", typeof(MachineViewModel), typeof(MachineDataExportView),
        new FrameworkPropertyMetadata());
    /// <summary>
    /// Canceled starts true and in this code only WizardOnFinish sets it false, so closing the
    /// wizard any other way leaves it true.
    /// </summary>
    public static readonly DependencyProperty CanceledProperty =
      DependencyProperty.Register("Canceled", typeof(bool), typeof(MachineDataExportView),
        new FrameworkPropertyMetadata(true));
    public static readonly DependencyProperty MetricsIntervalProperty =
      DependencyProperty.Register("MetricsInterval", typeof(int), typeof(MachineDataExportView),
        new FrameworkPropertyMetadata(10));

    /// <summary>
    /// Serializes ValidateProperty and Validate so their clear-then-refill of m_Errors does not
    /// interleave.
    /// </summary>
    private readonly object                                   m_ValidationSync;
    protected        IDictionary<string, IList<string>>       m_Errors;
    private          bool                                     m_IsOutputFilePathValid;
    private          bool                                     m_IsSelectedMachineValid;


    public MachineDataExportView() {
      InitializeComponent();

      m_Errors         = new Dictionary<string, IList<string>>();
      m_ValidationSync = new object();

      Wizard.Finish += WizardOnFinish;
      Loaded        += OnLoaded;
    }

    public bool ValidateProperty(object _Value, [System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null) {
      lock (m_ValidationSync) {
        // MemberName tells the validator whose attributes to apply to _Value. The value is passed
        // in rather than read from the property.
        var vc = new ValidationContext(this, null, null) { MemberName = _PropertyName };
        IList<ValidationResult> validationResults = new List<ValidationResult>();
        Validator.TryValidateProperty(_Value, vc, validationResults);
        // The property's old messages are dropped and ErrorsChanged is raised before the new
        // results arrive. HandleValidationResults needs this order because it uses Dictionary.Add,
        // which throws on an existing key.
        if (m_Errors.ContainsKey(_PropertyName)) {
          m_Errors.Remove(_PropertyName);
        }

        OnErrorsChanged(_PropertyName);
        HandleValidationResults(validationResults);

        return validationResults.Count <= 0;
      }
    }

    public bool Validate() {
      lock (m_ValidationSync) {
        var vc = new ValidationContext(this, null, null);
        IList<ValidationResult> validationResults = new List<ValidationResult>();
        // validateAllProperties is true, so every validation attribute is evaluated, not only
        // Required.
        Validator.TryValidateObject(this, vc, validationResults, true);

        // The keys are copied before Clear so ErrorsChanged can still be raised for each property
        // that had errors, letting bindings drop stale messages.
        var propertyNames = m_Errors.Keys.ToList();
        m_Errors.Clear();
        propertyNames.ForEach(pn => OnErrorsChanged(pn));

        HandleValidationResults(validationResults);

        return validationResults.Count <= 0;
      }
    }

    protected virtual void OnErrorsChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null) {
      if (ErrorsChanged != null) {
        ErrorsChanged(this, new DataErrorsChangedEventArgs(_PropertyName));
      }

      OnPropertyChanged("HasErrors");
    }

    protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null) {
      if (PropertyChanged != null) {
        PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
      }
    }

    public IEnumerable GetErrors(string _PropertyName) {
      // For a named property, returns its messages, or null when it has none. For a null or empty
      // name, returns the messages of all properties flattened into one sequence.
      if (!string.IsNullOrEmpty(_PropertyName)) {
        IList<string> errorsForName = new List<string>();
        if (m_Errors.TryGetValue(_PropertyName, out errorsForName)) {
          return errorsForName;
        }

        return null;
      }

      return m_Errors.SelectMany(err => err.Value.ToList());
    }

    public virtual bool HasErrors { get { return m_Errors.Any(propErrors => propErrors.Value != null && propErrors.Value.Count > 0); } }

    private void OnLoaded(object _Sender, RoutedEventArgs _RoutedEventArgs) {
      // Validates the path once on load so its error state is known before the user edits it.
      ValidateProperty(OutputFilePath, "OutputFilePath");
    }

    private void WizardOnFinish(object _Sender, RoutedEventArgs _RoutedEventArgs) {
      Canceled = false;
    }

    private void HandleValidationResults(IList<ValidationResult> _ValidationResults) {
      // Group validation results by member names
      var resultsGroupedByMember =
        (from res in _ValidationResults
          from mname in res.MemberNames
          group res by mname
        into g
          select g).ToDictionary(g => g.Key, g => g);

      foreach (var pair in resultsGroupedByMember) {
        // Transform the validation results of a single member to a list of
        // error messages
        var src = pair.Value.Select(r =>
          r.ErrorMessage
        ).ToList();

        // Update the Dictionary that maps member names to their errors.
        m_Errors.Add(pair.Key, src);

        // Raise to tell the world validation has changed (WPF form validation)
        OnErrorsChanged(pair.Key);
      }
    }

    #region Properties

    /// <summary>
    ///   Machine list view model which provides all properties of each machine.
    /// </summary>
    public MachineListViewModel MachineListViewModel {
      get { return (MachineListViewModel)GetValue(MachineListViewModelProperty); }
      set { SetValue(MachineListViewModelProperty, value); }
    }

    public DateTime DateFrom {
      get { return (DateTime)GetValue(DateFromProperty); }
      set { SetValue(DateFromProperty, value); }
    }

    public DateTime DateTo {
      get { return (DateTime)GetValue(DateToProperty); }
      set { SetValue(DateToProperty, value); }
    }

    [ExistingFolder("")]
    public string OutputFilePath {
      get { return (string)GetValue(OutputFilePathProperty); }
      set { SetValue(OutputFilePathProperty, value); }
    }

    /// <summary>
    /// With no change callback, NotNull here is evaluated only by Validate or an explicit
    /// ValidateProperty call.
    /// </summary>
    [NotNull("")]
    public MachineViewModel SelectedMachineViewModel {
      get { return (MachineViewModel)GetValue(SelectedMachineViewModelProperty); }
      set { SetValue(SelectedMachineViewModelProperty, value); }
    }

    public bool Canceled {
      get { return (bool)GetValue(CanceledProperty); }
      set { SetValue(CanceledProperty, value); }
    }
    
    public int MetricsInterval {
      get { return (int)GetValue(MetricsIntervalProperty); }
      set { SetValue(MetricsIntervalProperty, value); }
    }
    #endregion

    #region Event Handling

    private static void OnMachineListViewModelPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E) {
    }

    private static void OnOutputFilePathPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E) {
      (_Source as MachineDataExportView).ValidateProperty((_Source as MachineDataExportView).OutputFilePath, "OutputFilePath");
    }

    /// <summary>
    /// Moving DateFrom past DateTo pulls it back to one day before DateTo; with DateTo at midnight
    /// of day 10, setting DateFrom to day 12 leaves it at day 9. Reassigning inside the callback
    /// re-enters it once, and the second pass finds the order correct.
    /// </summary>
    private static void OnDateFromPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E) {
      var source = _Source as MachineDataExportView;
      if (source.DateFrom > source.DateTo) {
        source.DateFrom = source.DateTo.AddDays(-1);
      }
    }

    /// <summary>
    /// Symmetric rule: a DateTo earlier than DateFrom becomes DateFrom plus one day. Equal dates
    /// pass both callbacks unchanged.
    /// </summary>
    private static void OnDateToPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E) {
      var source = _Source as MachineDataExportView;
      if (source.DateTo < source.DateFrom) {
        source.DateTo = source.DateFrom.AddDays(1);
      }
    }

    private void BrowseButton_OnClick(object _Sender, RoutedEventArgs _E) {
      var dlg = new SaveFileDialog();

      // The suggested name is the machine name, "_states_", DateTo, "-_" and DateFrom, the dates
      // in the culture's short pattern. A null machine gives an empty prefix, and slashes from the
      // date pattern become dots because file names cannot contain them.
      dlg.FileName = string.Format("{0}_states_{1:d}-_{2:d}", SelectedMachineViewModel?.MachineName, DateTo, DateFrom).Replace("/", ".");
      dlg.Filter   = "Comma-separated values (*.csv)|*.csv";

      var result = dlg.ShowDialog();
      // ShowDialog returns a nullable bool, so only an explicit confirmation stores the path,
      // which in turn triggers revalidation through the property callback.
      if (result == true) {
        OutputFilePath = dlg.FileName;
      }
    }
    #endregion
  }
}
