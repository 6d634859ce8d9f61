using System.Media;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.Controls.TreeViewControl;
using Obnotec.TISIS.Common.Miscellaneous;
using Obnotec.TISIS.Localization;
using ISOTracer.Data;
using ISOTracer.Data.Settings;
using ISOTracer.Utilities;

namespace ISOTracer.Windows
{
    /// <summary>
    /// Logique d'interaction pour SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : TISISWindow
    {
        #region Propriétés

        /// <summary>
        /// Gets or sets the global settings.
        /// </summary>
        public Settings Settings { get; set; }

        /// <summary>
        /// Gets or sets the dynamic settings.
        /// </summary>
        public DynamicSettings DynamicSettings { get; set; }

        /// <summary>
        /// Gets or sets the Draw settings.
        /// </summary>
        public DrawingSettings DrawingSettings { get; set; }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Initializes a new instance of the <see cref="SettingsWindow"/> class.
        /// </summary>
        public SettingsWindow()
        {
            // The windows work on the settings objects held by SettingsManager, so edits take
            // effect on those shared instances.
            Settings = (Settings)SettingsManager.Instance[typeof(Settings)];
            DynamicSettings = (DynamicSettings)SettingsManager.Instance[typeof(DynamicSettings)];
            DrawingSettings = (DrawingSettings)SettingsManager.Instance[typeof(DrawingSettings)];

            this.InitializeComponent();
        }

        #endregion
        #region Evénements

        /// <summary>
        /// Tree items do not take the window's DataContext, so each item and its sub-items get it
        /// explicitly.
        /// </summary>
        private void SettingsWindow_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            foreach (TreeViewControlItem _Item in TreeViewControl.Items)
            {
                SetDataContext(_Item, this);
            }
        }

        /// <summary>
        /// Every item's Content must be a Control; the cast throws otherwise.
        /// </summary>
        public void SetDataContext(TreeViewControlItem _Item, object _DataContext)
        {
            ((System.Windows.Controls.Control)_Item.Content).DataContext = _DataContext;

            foreach (TreeViewControlItem _SubItem in _Item.SubItems)
            {
                SetDataContext(_SubItem, _DataContext);
            }
        }

        private void CancelButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            DialogResult = false; 

            // The edits were made on the shared instances; the saved values are put back.
            SettingsManager.Instance.ReloadSettings();
            DrawManager.Instance.RefreshVisual();
        }        

        private void ConfirmButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            // Settings are saved before the redraw so the view reflects what was stored.
            SettingsManager.Instance.SaveSettings();

            DrawManager.Instance.RefreshVisual();

            DialogResult = true; 
        }

        private void ByDefaultButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            // Resets the settings without saving or redrawing; OK performs both.
            SettingsManager.Instance.ResetToDefault();
        }
        #endregion
    }
}
