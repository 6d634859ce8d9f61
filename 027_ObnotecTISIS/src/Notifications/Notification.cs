/*
 * Holds the state of one on-screen notification (message, image, closeable and persistent flags)
 * and raises PropertyChanged from every setter so a bound view can refresh. It keeps a
 * NotificationManager reference, and the selection and close paths call back into it to take the
 * notification off display. The manager must be assigned before PerformSelected or Close runs,
 * because both dereference it without a check.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;

namespace Obnotec.TISIS.Notifications
{
    public partial class Notification : INotifyPropertyChanged
    {
        #region Private Fields
        private string m_Message;
        private bool m_IsCloseable;
        private ImageSource m_ImageSource;

        private bool m_Persistant;
        private NotificationManager m_NotificationManager;
        private string m_ID;
        #endregion

        #region Constructor
        /// <summary>
        /// The id is fixed here, because NotificationId has no setter.
        /// </summary>
        public Notification(string _NotificationId)
        {
            m_ID = _NotificationId;
        }
        #endregion

        #region Public Properties
        public string NotificationId
        {
            get { return m_ID; }
        }
        /// <summary>
        /// Each setter stores the value and raises PropertyChanged even when the new value equals
        /// the old one.
        /// </summary>
        public string Message
        {
            get { return m_Message; }
            set
            {
                m_Message = value;
                OnPropertyChanged(nameof(Message));
            }
        }
        public bool IsCloseable
        {
            get { return m_IsCloseable; }
            set
            {
                m_IsCloseable = value;
                OnPropertyChanged(nameof(IsCloseable));
            }
        }
        public ImageSource Image
        {
            get { return m_ImageSource; }
            set
            {
                m_ImageSource = value;
                OnPropertyChanged(nameof(Image));
            }
        }
        public bool Persistant
        {
            get { return m_Persistant; }
            set
            {
                m_Persistant = value;
                OnPropertyChanged(nameof(Persistant));
            }
        }
        public NotificationManager NotificationManager
        {
            get { return m_NotificationManager; }
            set
            {
                m_NotificationManager = value;
                OnPropertyChanged(nameof(NotificationManager));
            }
        }

        #endregion
        #region Events
        /// <summary>
        /// The empty default delegate lets the event be raised with no subscribers without
        /// throwing.
        /// </summary>
        public event EventHandler Selected = delegate { };
        /// <summary>
        /// Handlers run first, then the manager removes the notification from the site; an
        /// exception in a handler stops that removal.
        /// </summary>
        public void PerformSelected()
        {
            Selected(this, System.EventArgs.Empty);
            m_NotificationManager.RemoveNotificationFromSite(this);
        }


        public event EventHandler Closed = delegate { };
        /// <summary>
        /// Only raises Closed. Unlike Close and PerformSelected, it asks the manager to remove
        /// nothing.
        /// </summary>
        public void PerformClosed()
        {
            Closed(this, System.EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// Removes the notification from the site first, then from the manager's notifications.
        /// Closed is not raised here.
        /// </summary>
        public void Close()
        {
            m_NotificationManager.RemoveNotificationFromSite(this);
            m_NotificationManager.RemoveNotification(this);
        }

        #region INotifyPropertyChanged Implementation

        public event PropertyChangedEventHandler PropertyChanged = delegate { };
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion // INotifyPropertyChanged Implementation
    }
}
