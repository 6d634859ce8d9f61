/*
 * Bindable display control for one operation. Its two dependency properties carry the operation
 * and the layout direction into the XAML. No code-behind logic runs beyond InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

namespace PreventiveMaintenance.Controls.Views.State
{
  /// <summary>
  /// Interaction logic for OperationStateView.xaml
  /// </summary>
  public partial class OperationStateView
  {
    public OperationStateView()
    {
      InitializeComponent();
    }

    #region Properties

    /// <summary>
    /// Defaults to null. The control shows whatever OperationBase the host binds here and does not
    /// copy it.
    /// </summary>
    public static readonly DependencyProperty OperationProperty = DependencyProperty.Register(nameof(Operation),
                                                                                              typeof(OperationBase),
                                                                                              typeof(OperationStateView),
                                                                                              new PropertyMetadata(null));

    /// <summary>
    /// Defaults to Vertical, so hosts that never set it get a vertical layout. It is a dependency
    /// property, so a parent can bind or style it.
    /// </summary>
    public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(nameof(Orientation),
                                                                                                typeof(Orientation),
                                                                                                typeof(OperationStateView),
                                                                                                new PropertyMetadata(Orientation.Vertical));


    public OperationBase Operation
    {
      get => (OperationBase) GetValue(OperationProperty);
      set => SetValue(OperationProperty, value);
    }

    public Orientation Orientation
    {
      get => (Orientation) GetValue(OrientationProperty);
      set => SetValue(OrientationProperty, value);
    }

    #endregion
  }
}
