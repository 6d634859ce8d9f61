using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Views.MonitorView;
using Obnotec.TISIS.Views.MonitorView.MachineGroups;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The names the file watcher services give the main view model's support members, and the
    /// names the monitoring views give the monitor view's selection, groups and navigation (the
    /// monitor state is held by the MonitorMainView among <see cref="Views"/>).
    /// </summary>
    public partial class MainViewModel
    {
        /// <summary>The support packages per group (<see cref="MachineToolSupports"/>).</summary>
        public ObservableDictionary<string, ObservableCollection<SupportPackage>> SupportPackages
        {
            get { return MachineToolSupports; }
        }

        /// <summary>The supports settings file (<see cref="SupportsSettingsFile"/>).</summary>
        public SupportsSettingsFile SupportsSettings
        {
            get { return SupportsSettingsFile; }
            set { SupportsSettingsFile = value; }
        }

        /// <summary>The monitoring view among the shown views (null if monitoring is not shown).</summary>
        private MonitorMainView MonitorView
        {
            get { return Views != null ? Views.OfType<MonitorMainView>().FirstOrDefault() : null; }
        }

        /// <summary>The open documents, as the file watcher services name the main window's tab pages.</summary>
        public ObservableCollection<DocumentBase> TabPages
        {
            get { return Documents; }
        }

        /// <summary>The support packages per group (<see cref="MachineToolSupports"/>).</summary>
        public ObservableDictionary<string, ObservableCollection<SupportPackage>> Supports
        {
            get { return MachineToolSupports; }
        }

        public MachineGroupBase SelectedMachineGroup
        {
            get { return MonitorView != null ? MonitorView.SelectedMachineGroup : null; }
            set { if (MonitorView != null) MonitorView.SelectedMachineGroup = value; }
        }

        public ObservableCollection<MachineGroupBase> CollectionGroup
        {
            get { return MonitorView != null ? MonitorView.MachineGroups : null; }
        }

        public void ShowPlantView()
        {
            MonitorView?.ShowPlantView();
        }

        public void ShowTrimachineListTabView()
        {
            MonitorView?.ShowListView();
        }

        /// <summary>The views the pilot mode shows (the main view model's <see cref="Views"/>).</summary>
        public ObservableCollection<IView> PilotViews
        {
            get { return Views; }
        }

        /// <summary>Shows the given view (<see cref="SelectedView"/>).</summary>
        public void NavigateToView(IView _View)
        {
            SelectedView = _View;
        }

        /// <summary>The started services (<see cref="Services"/>), as the plant menu bar names them.</summary>
        public ObservableCollection<Obnotec.TISIS.Service.IService> ServiceObjects
        {
            get { return Services; }
        }
    }
}
