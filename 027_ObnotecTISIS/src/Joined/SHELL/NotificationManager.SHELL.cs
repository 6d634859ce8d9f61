// The notice as it takes itself off the display (Notification.PerformSelected/Close): the manager's
// list is what the display shows (RemoveNotification).
namespace Obnotec.TISIS.Notifications
{
    public static class NotificationManagerSiteExtensions
    {
        public static void RemoveNotificationFromSite(this NotificationManager _Manager, Notification _Notification)
        {
            _Manager.RemoveNotification(_Notification);
        }
    }
}
