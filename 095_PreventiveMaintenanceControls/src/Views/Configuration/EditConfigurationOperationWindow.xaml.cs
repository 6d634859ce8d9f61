/*
 * Lets the user edit an operation in a dialog without touching the caller's object until OK. The
 * constructor keeps the passed operation and binds the window to a new OperationBase built from
 * it, plus a TimeSpan view of its period in seconds. OK closes with the edited object in
 * Operation, asking for confirmation first if the equipment, origin or PC flag changed. Cancel or
 * any other close puts the original reference back into Operation, so callers read Operation after
 * ShowDialog either way.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using PreventiveMaintenance.Controls.Windows;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

namespace PreventiveMaintenance.Controls.Views.Configuration
{
  /// <summary>
  /// Interaction logic for EditConfigurationOperationWindow.xaml
  /// </summary>
  public partial class EditConfigurationOperationWindow : INotifyPropertyChanged
  {
    #region Constructor

    public EditConfigurationOperationWindow(OperationBase _Operation)
    {
      m_ClosingByButton = false;
      m_SaveOperation = _Operation;

      Operation = new OperationBase(_Operation);
      // A Periodity of 3600 becomes a span of exactly one hour.
      m_periodTimeSpan = TimeSpan.FromSeconds(Operation.Periodity);

      // The fields are set before InitializeComponent so the first binding pass already sees them.
      InitializeComponent();
      this.DataContext = this;
    }

    #endregion

    #region Properties

    public OperationBase Operation { get; set; }

    /// <summary>
    /// Writes the span back to the copy as whole seconds, cast to short. Values above 32767 seconds
    /// (about 9 hours 6 minutes) are rejected with an OverflowException and nothing is changed.
    /// </summary>
    public TimeSpan PeriodTimeSpan
    {
      get => m_periodTimeSpan;
      set
      {
        if (Operation != null)
        {
          // Fractional seconds are dropped, so 90.7 s stores 90. Negative spans below -32768 s
          // also throw.
          Operation.Periodity = checked((short) value.TotalSeconds);
        }

        m_periodTimeSpan = value;

        OnPropertyChanged();
      }
    }

    #endregion

    #region Events

    private void OkButtonOnClick(object _Sender, RoutedEventArgs _E)
    {
      // Only these three flags trigger the reset dialog. Other edits are accepted without asking.
      if (Operation.IsEquipmentOperation != m_SaveOperation.IsEquipmentOperation 
       || Operation.IsOriginOperation != m_SaveOperation.IsOriginOperation
       || Operation.IsOperationOnPc != m_SaveOperation.IsOperationOnPc)
      {
        var resetConfirmationDialog = new ConfirmationResetOperationWindow();
        resetConfirmationDialog.Owner = this;
        var dialogResult = resetConfirmationDialog.ShowDialog();
        // A null or false result leaves the window open for further editing.
        if (dialogResult != true)
        {
          return;
        }
      }

      // This must be set before DialogResult, because setting DialogResult closes the window and
      // raises Closing synchronously.
      m_ClosingByButton = true;
      DialogResult = true;
    }

    private void CancelButtonOnClick(object _Sender, RoutedEventArgs _E)
    {
      m_ClosingByButton = false;
      Operation = m_SaveOperation;
      DialogResult = false;
    }

    private void WindowOnClosing(object _Sender, CancelEventArgs _E)
    {
      // This covers the title-bar close or Alt+F4, which skip both buttons.
      if (!m_ClosingByButton)
      {
        Operation = m_SaveOperation;
      }
    }

    public event PropertyChangedEventHandler PropertyChanged;
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }
    #endregion

    #region Fields

    private bool m_ClosingByButton;

    private SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations.OperationBase m_SaveOperation;

    private TimeSpan m_periodTimeSpan;

    #endregion
  }
}
