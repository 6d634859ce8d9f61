using System;
using System.Collections.Generic;
using System.Windows.Media;
using Obnotec.TISIS.Notifications;
using Obnotec.TISIS.WebServices.ObnotecStore;
using Obnotec.TISIS.WebServices.ObnotecStore.Data;

namespace Obnotec.TISIS.Notifications
{
    /// <summary>The names the update notification gives a notification's look and events.</summary>
    public partial class Notification
    {
        private string m_CustomClass;
        private bool m_HasHyperLink;

        /// <summary>The style class of the notification's buttons.</summary>
        public string CustomClass
        {
            get { return m_CustomClass; }
            set { m_CustomClass = value; OnPropertyChanged(nameof(CustomClass)); }
        }

        /// <summary>The notification's icon (<see cref="Image"/>).</summary>
        public ImageSource Icon
        {
            get { return Image; }
            set { Image = value; }
        }

        public bool HasHyperLink
        {
            get { return m_HasHyperLink; }
            set { m_HasHyperLink = value; OnPropertyChanged(nameof(HasHyperLink)); }
        }

        /// <summary>Raised when the user closes the notification (<see cref="Closed"/>).</summary>
        public event EventHandler NotificationClosedByUI
        {
            add { Closed += value; }
            remove { Closed -= value; }
        }

        /// <summary>Raised when the user clicks the notification's link (<see cref="Selected"/>).</summary>
        public event EventHandler OnHyperLinkClicked
        {
            add { Selected += value; }
            remove { Selected -= value; }
        }
    }

    public static class NotificationManagerExtensions
    {
        /// <summary>Shows the notification (<see cref="NotificationManager.SendNotification"/>).</summary>
        public static void AddNotification(this NotificationManager _Manager, Notification _Notification)
        {
            _Manager.SendNotification(_Notification);
        }
    }
}

namespace Obnotec.TISIS.Services.Update
{
    /// <summary>The store's products, as the update notification queries them.</summary>
    internal static class UpdateService
    {
        public static IList<Product> GetProducts()
        {
            return ObnotecStoreService.GetProducts();
        }
    }
}

namespace Obnotec.TISIS
{
    using Obnotec.TISIS.Notifications;

    public partial class MainViewModel
    {
        /// <summary>The notifications shown to the user (<see cref="NotificationManager"/>).</summary>
        public NotificationManager NotificationCenter
        {
            get { return NotificationManager; }
        }
    }
}

namespace Obnotec.TISIS.Services.Update
{
    /// <summary>
    /// Stand-in for the hidden localized-text reader the update notification reads its texts from:
    /// the texts are not shipped, so it throws.
    /// </summary>
    internal sealed class TISISLocalizationDataProvider
    {
        public static TISISLocalizationDataProvider Instance { get; } = new TISISLocalizationDataProvider();

        public T GetLocalizedObject<T>(string _Key)
        {
            throw new System.NotSupportedException("Localized texts are not available: " + _Key);
        }
    }
}
