// The screen's views (App.OnStartup, MainWindow): a view is initialized, then given the view model,
// shown in the main window and disposed when it closes; the dashboard lists the monitored machines.
using System;
using System.Windows.Controls;
using System.Windows.Data;

namespace Obnotec.TISIS.Screen
{
    public interface IView : IDisposable
    {
        UserControl View { get; }

        bool VisibleInMainMenu { get; }

        void Initialize(bool _VisibleInMainMenu);

        void Initialize(MainViewModel _MainViewModel);
    }

    public class DashboardView : IView
    {
        private readonly ItemsControl m_Machines = new ItemsControl() { DisplayMemberPath = "DiscoveryMachineName" };

        public DashboardView()
        {
            View = new UserControl() { Content = m_Machines };
        }

        public UserControl View { get; private set; }

        public bool VisibleInMainMenu { get; private set; }

        public void Initialize(bool _VisibleInMainMenu)
        {
            VisibleInMainMenu = _VisibleInMainMenu;
        }

        /// <summary>Lists the view model's monitored machines.</summary>
        public void Initialize(MainViewModel _MainViewModel)
        {
            m_Machines.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("MachineMonitors") { Source = _MainViewModel });
        }

        public void Dispose()
        {
            BindingOperations.ClearBinding(m_Machines, ItemsControl.ItemsSourceProperty);
        }
    }
}
