using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Obnotec.TISIS.Notifications
{
  /// <summary>
  /// This class handles the notifications for the user.
  /// </summary>
  public partial class NotificationView : UserControl
  {
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="NotificationView"/> class.
    /// </summary>
    public NotificationView()
    {
      InitializeComponent();
    }

    #endregion

    #region Event handling

    /// <summary>
    /// Called when the notification gets clicked.
    /// </summary>
    private void ButtonNotification_OnClick(object _Sender, MouseButtonEventArgs _E)
    {
      // The sender is expected to be a Border bound to a Notification; any other sender or data
      // context is ignored without error.
      var pNotification = (_Sender as Border)?.DataContext as Notification;

      pNotification?.OnNotificationClick();
    }

    /// <summary>
    /// Called when the user closes a notification.
    /// </summary>
    private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
    {
      // Closing goes through the notification itself rather than the view, and does nothing when
      // the button is not bound to a Notification.
      var pNotification = (_Sender as Button)?.DataContext as Notification;
      pNotification?.SendClose();
    }

    #endregion
  }
}
