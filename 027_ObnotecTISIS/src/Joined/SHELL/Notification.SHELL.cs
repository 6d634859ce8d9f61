// Names the notification manager and view use for the notification's declared members.
namespace Obnotec.TISIS.Notifications
{
    public partial class Notification
    {
        /// <summary>The text of the notification (Message).</summary>
        public string Text
        {
            get { return this.Message; }
            set { this.Message = value; }
        }

        /// <summary>The user clicked the notification (PerformSelected).</summary>
        public void OnNotificationClick()
        {
            this.PerformSelected();
        }

        /// <summary>The user closed the notification (Close).</summary>
        public void SendClose()
        {
            this.Close();
        }
    }
}
