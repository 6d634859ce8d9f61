// The advanced settings open two debug viewers from the main view model:
// the preventive maintenance of the monitored machine (its operations in the maintenance state
// view of 095) and the extended options (each option with whether it is activated, OptionManager).
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Monitoring;
using PreventiveMaintenance.Controls.Views.Monitoring;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;
using TISIS.ExtendedOption;
using TISIS.ExtendedOption.Data;

namespace Obnotec.TISIS.Settings.Views.Advanced
{
    internal static class PreventiveMaintenanceController
    {
        /// <summary>Shows the preventive maintenance operations of the monitored machine (the last selected one, else the local one).</summary>
        public static void OpenAdvancedPMViewer(MainViewModel _MainViewModel)
        {
            TRIMachine l_Machine = _MainViewModel.LastSelectedMachineMonitor ?? _MainViewModel.LocalMachineMonitor;
            ObservableCollection<OperationBase> l_Operations = new ObservableCollection<OperationBase>();
            if (l_Machine != null && l_Machine.PreventiveMaintenanceInfos != null && l_Machine.PreventiveMaintenanceInfos.Operations != null)
            {
                foreach (OperationBase l_Operation in l_Machine.PreventiveMaintenanceInfos.Operations)
                {
                    l_Operations.Add(l_Operation);
                }
            }
            PreventiveMaintenanceMonitoringStateView l_View = new PreventiveMaintenanceMonitoringStateView();
            l_View.Operations = l_Operations;
            DebugWindow.Show(l_View);
        }
    }

    internal static class ExtendedOptionController
    {
        /// <summary>Shows every extended option with whether it is activated.</summary>
        public static void OpenAdvancedEODebugger(MainViewModel _MainViewModel)
        {
            ListBox l_List = new ListBox();
            foreach (EnumExtendedOption l_Option in Enum.GetValues(typeof(EnumExtendedOption)).Cast<EnumExtendedOption>())
            {
                l_List.Items.Add(l_Option + ": " + OptionManager.InstanceOf.IsOptionActivated(l_Option));
            }
            DebugWindow.Show(l_List);
        }
    }

    internal static class DebugWindow
    {
        /// <summary>Shows the content in a dialog owned by the main window.</summary>
        public static void Show(UIElement _Content)
        {
            Window l_Window = new Window();
            l_Window.Content = _Content;
            l_Window.SizeToContent = SizeToContent.WidthAndHeight;
            l_Window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            if (Application.Current != null && Application.Current.MainWindow != null && Application.Current.MainWindow.IsVisible)
            {
                l_Window.Owner = Application.Current.MainWindow;
            }
            l_Window.ShowDialog();
        }
    }
}
