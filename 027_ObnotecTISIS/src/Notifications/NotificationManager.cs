using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS.Notifications
{
  /// <summary>
  /// Manager for handling and creating of new notifications for the user.
  /// </summary>
  public class NotificationManager : INotifyPropertyChanged
  {
    #region Private data members

    /// <summary>
    /// List of notifications for the user.
    /// </summary>
    private ObservableCollection<Notification> Notifications_;

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="NotificationManager"/> class.
    /// </summary>
    public NotificationManager()
    {
      Notifications = new ObservableCollection<Notification>();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the value of <see cref="Notifications_"/>.
    /// </summary>
    public ObservableCollection<Notification> Notifications
    {
      // Replacing the whole collection raises PropertyChanged so bindings switch to the new list.
      get => Notifications_; set { Notifications_ = value; OnPropertyChanged(); }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Sends the notification.
    /// </summary>
    /// <param name="_Notification">
    /// Notification for the user.
    /// </param>
    public void SendNotification(Notification _Notification)
    {
      // Empty texts are always added, even when repeated; a non-empty text is added only if no
      // listed notification has the same text, so duplicates are skipped silently.
      if (_Notification.Text == "" || !Notifications.Any(pNotification => pNotification.Text == _Notification.Text))
      {
        // The back-reference is set only for accepted notifications, so a skipped duplicate keeps
        // whatever manager it had before.
        _Notification.NotificationManager = this;
        Notifications.Add(_Notification);
      }
    }

    /// <summary>
    /// Removes the notification for the user.
    /// </summary>
    /// <param name="_Notification">
    /// <see cref="Notification"/> which should be removed.
    /// </param>
    public void RemoveNotification(Notification _Notification)
    {
      // Removing a notification that is not in the list does nothing; the result of Remove is not
      // used.
      if (Notifications.Contains(_Notification))
      {
        bool bReturn = Notifications.Remove(_Notification);
      }
    }

    #endregion

    #region INotifyPropertyChanged implementation

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      // The handler is copied to a local first so a subscriber leaving between the check and the
      // call cannot cause a null invocation.
      var pPropertyChanged = PropertyChanged;
      pPropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    #endregion
  }
}
