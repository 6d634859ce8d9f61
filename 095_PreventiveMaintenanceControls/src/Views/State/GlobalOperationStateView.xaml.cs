/*
 * Lists the operations of a bound PreventiveMaintenanceInfos through the "Operations"
 * CollectionViewSource resource. It hides those flagged DoNotDisplayForState. When the infos
 * object is replaced, the change callback moves this view's PropertyChanged subscription from the
 * old operations to the new ones. Any change on a subscribed operation, or a language change,
 * queues a Refresh on the dispatcher. Refresh re-runs the filter and redraws the localized text. A
 * hyperlink on an operation row opens that operation's history in a modal window.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Windows.Threading;
using PreventiveMaintenance.Controls.Views.History;
using PreventiveMaintenance.Controls.Windows;
using TISIS.Localization;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

namespace PreventiveMaintenance.Controls.Views.State
{
  /// <summary>
  /// Interaction logic for GlobalOperationStateView.xaml
  /// </summary>
  public partial class GlobalOperationStateView
  {
    #region Properties

    /// <summary>
    /// DependencyObject properties
    /// </summary>
    public static readonly DependencyProperty CanBeResetProperty = DependencyProperty.Register(nameof(CanBeReset),
                                                                                               typeof(bool),
                                                                                               typeof(GlobalOperationStateView),
                                                                                               new PropertyMetadata(false));

    /// <summary>
    /// Defaults to null. Each assignment runs the callback below, even when set through a binding.
    /// </summary>
    public static readonly DependencyProperty PreventiveMaintenanceInfosProperty = 
      DependencyProperty.Register(nameof(PreventiveMaintenanceInfos),
                                  typeof(PreventiveMaintenanceInfos),
                                  typeof(GlobalOperationStateView),
                                  new PropertyMetadata(null, PreventiveMaintenanceInfosPropertyChangedCallback));

    public static readonly DependencyProperty ResetOperationCommandProperty = DependencyProperty.Register(nameof(ResetOperationCommand),
                                                                                                          typeof(ICommand),
                                                                                                          typeof(GlobalOperationStateView),
                                                                                                          new PropertyMetadata(null));

    public bool CanBeReset
    {
      get => (bool) GetValue(CanBeResetProperty);
      set => SetValue(CanBeResetProperty, value);
    }

    /// <summary>
    /// The subscription covers the operations in the collection at the moment the property is set.
    /// Operations added to the collection afterwards get no handler.
    /// </summary>
    private static void PreventiveMaintenanceInfosPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
    {
      var globalOperationStateView = _D as GlobalOperationStateView;
      if (globalOperationStateView == null)
      {
        return;
      }

      // Detaching from the old set keeps a replaced infos object from still triggering refreshes
      // here.
      if (_E.OldValue is PreventiveMaintenanceInfos oldPreventiveMaintenanceInfos && oldPreventiveMaintenanceInfos.Operations != null)
      {
        foreach (var operation in oldPreventiveMaintenanceInfos.Operations)
        {
          operation.PropertyChanged -= globalOperationStateView.OperationOnPropertyChanged;
        }
      }

      if (_E.NewValue is PreventiveMaintenanceInfos newPreventiveMaintenanceInfos && newPreventiveMaintenanceInfos.Operations != null)
      {
        foreach (var operation in newPreventiveMaintenanceInfos.Operations)
        {
          operation.PropertyChanged += globalOperationStateView.OperationOnPropertyChanged;
        }
      }
    }

    public PreventiveMaintenanceInfos PreventiveMaintenanceInfos
    {
      get => (PreventiveMaintenanceInfos) GetValue(PreventiveMaintenanceInfosProperty);
      set => SetValue(PreventiveMaintenanceInfosProperty, value);
    }

    private void OperationOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
    {
      // BeginInvoke lets the change arrive from any thread and defers the view refresh to the UI
      // thread without blocking the sender.
      Dispatcher.BeginInvoke(new Action(Refresh), DispatcherPriority.Normal);
    }

    public ICommand ResetOperationCommand
    {
      get => (ICommand) GetValue(ResetOperationCommandProperty);
      set => SetValue(ResetOperationCommandProperty, value);
    }

    #endregion

    #region Constructor

    public GlobalOperationStateView()
    {
      InitializeComponent();
      // LanguageChanged is a static event, so the manager holds a reference to this view.
      LocalizationManager.LanguageChanged += LocalizationManagerOnLanguageChanged;
    }

    #endregion

    private void LocalizationManagerOnLanguageChanged(object _Sender, EventArgs _E)
    {
      Dispatcher.BeginInvoke(new Action(Refresh), DispatcherPriority.Render);
    }

    private void Refresh()
    {
      // FindResource throws if no resource named "Operations" is found up the tree. It does not
      // return null in that case.
      if (FindResource("Operations") is CollectionViewSource operationsViewSource)
      {
        // Refreshing the view re-applies OperationsOnFilter to every item and regenerates its
        // rows.
        operationsViewSource?.View?.Refresh();
      }
    }

    private void OperationsOnFilter(object _Sender, FilterEventArgs _E)
    {
      // Items that are not OperationBase stay visible.
      _E.Accepted = true;

      if (_E.Item is OperationBase operation)
      {
        _E.Accepted = !operation.DoNotDisplayForState;
      }
    }

    private void HistoryHyperlinkOnRequestNavigate(object _Sender, RequestNavigateEventArgs _E)
    {
      if (_Sender is Hyperlink hyperlink)
      {
        // The hyperlink inherits its row's DataContext, which identifies the operation to show.
        if (hyperlink.DataContext is OperationBase operation)
        {
          var historyWindow = new HistoryPreviewWindow(operation);
          // Owned by the application's main window rather than this control, so the dialog centres
          // and stays on top of the main window.
          historyWindow.Owner = Application.Current.MainWindow;
          var dialogResult = historyWindow.ShowDialog();
        }
      }
    }
  }
}
