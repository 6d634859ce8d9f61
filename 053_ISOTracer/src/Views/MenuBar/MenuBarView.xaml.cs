/*
 * Hosts the menu bar and passes the shared view model to its bindings through a dependency
 * property. A visibility handler keeps each tab item's selection in step with whether it is shown,
 * so a tab that appears is selected and one that disappears is deselected.
 */
using System.Windows;
using System.Windows.Controls;

namespace ISOTracer.Views.MenuBar
{
    /// <summary>
    ///     Logique d'interaction pour MenuBarView.xaml
    /// </summary>
    internal partial class MenuBarView : UserControl
    {
        #region CONSTRUCTEURS

        public MenuBarView()
        {
            InitializeComponent();
        }

        #endregion

        #region DEPENDENCY PROPERTIES

        public static readonly DependencyProperty ISOTracerViewModelProperty =
            DependencyProperty.Register(nameof(ISOTracerViewModel), typeof(ISOTracerViewModel),
                typeof(MenuBarView), new PropertyMetadata(null));

        #endregion

        #region PROPRIETES

        public ISOTracerViewModel ISOTracerViewModel
        {
            get { return (ISOTracerViewModel)GetValue(ISOTracerViewModelProperty); }
            set { SetValue(ISOTracerViewModelProperty, value); }
        }

        #endregion

        #region MEMBRES

        #region Évènementiels

        private void TabItemOnIsVisibleChanged(object _Sender, DependencyPropertyChangedEventArgs _E)
        {
            // Skipped before the control is loaded, so visibility set during the initial layout
            // does not change the selected tab.
            if (!IsLoaded)
            {
                return;
            }

            var tabItem = _Sender as TabItem;

            if (tabItem != null)
            {
                // NewValue is the new IsVisible value, copied straight onto IsSelected.
                if ((bool)_E.NewValue)
                {
                    tabItem.IsSelected = true;
                }
                else
                {
                    tabItem.IsSelected = false;
                }
            }
        }

        #endregion

        #endregion
    }
}
