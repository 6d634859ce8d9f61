namespace Obnotec.TISIS
{
    using System;
    using System.ComponentModel;

    public partial class App
    {
        private static EventHandler s_CurrentUserChanged;
        private static global::TISIS.UserRights.Data.UserRightsManager s_WatchedRightsManager;

        /// <summary>
        /// Raised when the rights manager's current user changes (the Gantt recomputes its machining
        /// mode from the new user's rights).
        /// </summary>
        public static event EventHandler CurrentUserChanged
        {
            add
            {
                s_CurrentUserChanged += value;
                WatchRightsManager();
            }
            remove
            {
                s_CurrentUserChanged -= value;
            }
        }

        private static void WatchRightsManager()
        {
            var manager = global::TISIS.UserRights.Data.UserRightsManager.InstanceOf();
            if (ReferenceEquals(manager, s_WatchedRightsManager))
                return;
            if (s_WatchedRightsManager != null)
                s_WatchedRightsManager.PropertyChanged -= OnRightsManagerPropertyChanged;
            s_WatchedRightsManager = manager;
            if (manager != null)
                manager.PropertyChanged += OnRightsManagerPropertyChanged;
        }

        private static void OnRightsManagerPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
        {
            if (_E.PropertyName == nameof(global::TISIS.UserRights.Data.UserRightsManager.CurrentUser))
                s_CurrentUserChanged?.Invoke(_Sender, EventArgs.Empty);
        }
    }
}
