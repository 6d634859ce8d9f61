/*
 * Polls the update store for one product on a background thread and, when a release newer than the
 * running version exists while a machine is connected, adds a notification through the dispatcher
 * captured in Start. Initialize must supply the view model before any notification can appear. The
 * notification's link opens a localized download address for the chosen release. Closing it offers
 * to schedule the update for later. Either handler sets the dismissed flag, which stops further
 * notifications. Stop sets a flag that the loop checks once per iteration.
 */
namespace Obnotec.TISIS.Services.Update
{
    using Obnotec.TISIS.Localization;
    using Obnotec.TISIS.Maintenance.Notifications;
    using Obnotec.TISIS.Maintenance.Update;
    using Obnotec.TISIS.Notifications;
    using Obnotec.TISIS.Service;
    using Obnotec.TISIS.SolroTroClientApi;
    using Obnotec.TISIS.WebServices.ObnotecStore.Data;
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Media.Imaging;

    public class UpdateNotificationService : IService
    {
        private long _ProductId;
        private Version _CurrentVersion;

        private bool _StopThreadFlag;

        private MainViewModel _MainViewModel;

        /// <summary>
        /// The release from the latest notification, read by the hyperlink handler to build the
        /// download address.
        /// </summary>
        private Release _Release;

        private bool _UserHasDismissed;

        /// <summary>
        /// Starting at MinValue makes the first loop iteration query the store immediately.
        /// </summary>
        private DateTime _LastCheckForUpdate = DateTime.MinValue;

        public UpdateNotificationService(long _ProductId, Version _CurrentVersion)
        {
            this._ProductId = _ProductId;
            this._CurrentVersion = _CurrentVersion;
        }

        public void Initialize(MainViewModel _MainViewModel)
        {
            this._MainViewModel = _MainViewModel;
        }

        public void Start()
        {
            // Captured on the thread calling Start, because the worker thread needs it to build
            // WPF objects and touch the notification center.
            var _Dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            var _UpdateThread = new Thread(new ThreadStart(() =>
            {
                while (!_StopThreadFlag)
                {
                    // Limits store queries to one every ten minutes, while the loop still wakes
                    // each second so a Stop request is noticed.
                    if(DateTime.Now - this._LastCheckForUpdate >= TimeSpan.FromMinutes(10))
                    {
                        var _Product = UpdateService.GetProducts().FirstOrDefault(p => p.Id == _ProductId);
                        if(_Product != null)
                        {
                            // Local copy that climbs to the highest version seen: with current 1.2
                            // and releases 1.3, 1.1, 1.5, it ends at 1.5 with _Newest set to that
                            // release, and an equal version never replaces it.
                            var _CurrentVersion = this._CurrentVersion;
                            Release _Newest = null;
                            foreach(var release in _Product.Release)
                            {
                                var _FoundVersion = release.Id.ToVersion();
                                if (_CurrentVersion < _FoundVersion)
                                {
                                    _CurrentVersion = _FoundVersion;
                                    _Newest = release;
                                }
                            }

                            // Only a strictly newer release notifies; until the user dismisses, a
                            // fresh notification is added on every ten-minute check.
                            if(_CurrentVersion > this._CurrentVersion && _MainViewModel != null && !_UserHasDismissed)
                            {
                                if (_MainViewModel.MachineService.ConnectedMachine.IsConnected)
                                {
                                    this._Release = _Newest;
                                    _Dispatcher.Invoke(new Action(() =>
                                    {
                                        var _NewNotification = new Obnotec.TISIS.Notifications.Notification("NewUpdateAvailable");
                                        _NewNotification.CustomClass = "ButtonsRight";
                                        _NewNotification.Icon = new BitmapImage(new Uri("pack://application:,,,/Images/Update.png"));
                                        _NewNotification.HasHyperLink = true;
                                        _NewNotification.NotificationClosedByUI += this._Notification_NotificationClosedByUI;
                                        _NewNotification.OnHyperLinkClicked += this._Notification_OnHyperLinkClicked;
                                        _MainViewModel.NotificationCenter.AddNotification(_NewNotification);
                                    }), System.Windows.Threading.DispatcherPriority.Background);
                                }
                            }
                        }
                        // Set even when the product is absent, so a missing product is retried
                        // after ten minutes rather than every second.
                        this._LastCheckForUpdate = DateTime.Now;
                    }
                    Thread.Sleep(1000);
                }
            }));
            _UpdateThread.Start();
        }

        private void _Notification_OnHyperLinkClicked(object sender, EventArgs e)
        {
            // The localized string is a format pattern whose first placeholder receives the
            // release Id.
            var _Process = System.Diagnostics.Process.Start(string.Format(TISISLocalizationDataProvider.Instance.GetLocalizedObject<String>("DownloadLatestSoftwareLink"), this._Release.Id));
            this._UserHasDismissed = true;
        }

        private void _Notification_NotificationClosedByUI(object sender, EventArgs e)
        {
            // The later-scheduling prompt appears only when no update is scheduled yet, but the
            // machine is marked as updating later in every case.
            if (!this._MainViewModel.MachineService.ConnectedMachine.IsUpdateScheduled)
            {
                if (TISISMessageBox.Show(TISISLocalizationDataProvider.Instance.GetLocalizedObject<string>("ConfirmUpdateLater"), "", MessageBoxButton.YesNo, MessageBoxImage.Information) == MessageBoxResult.Yes)
                {
                    this._MainViewModel.MachineService.ConnectedMachine.ShowUpdateSchedule(true);
                }
            }
            this._MainViewModel.MachineService.ConnectedMachine.SetUpdateLater(true);
            this._UserHasDismissed = true;
        }

        public void Stop()
        {
            _StopThreadFlag = true;
        }
    }
}
