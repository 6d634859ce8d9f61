// What the machine list view names around its groups: the view model of a machine group (its Model), the
// view models of the monitoring's machine groups (MainViewModel.CollectionGroup), the help opened for a
// view (HelpHelper), the application options (the rights manager's application options) and the record of
// the tile last shown (feature logging, to the trace).
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Views.MonitorView.MachineGroups;

namespace Obnotec.TISIS.Views.MonitorView.MachineList
{
    /// <summary>The view model of a machine group.</summary>
    public class GroupViewModel
    {
        public GroupViewModel(MachineGroupBase _Model)
        {
            Model = _Model;
        }

        /// <summary>The group.</summary>
        public MachineGroupBase Model { get; private set; }

        public override string ToString()
        {
            return Model != null ? Model.ToString() : string.Empty;
        }
    }

    /// <summary>The view models of the monitoring's machine groups.</summary>
    public sealed class MachineGroupViewModelCollection
    {
        private static readonly MachineGroupViewModelCollection s_Instance = new MachineGroupViewModelCollection();

        public static MachineGroupViewModelCollection Instance
        {
            get { return s_Instance; }
        }

        /// <summary>One view model per group the monitoring holds (empty when monitoring is not shown).</summary>
        public ObservableCollection<GroupViewModel> GroupViewModels
        {
            get
            {
                ObservableCollection<GroupViewModel> lViewModels = new ObservableCollection<GroupViewModel>();
                MainViewModel lMainViewModel = Obnotec.TISIS.Views.Pilot.SDFView.ApplicationViewManager.MainViewModel;
                if (lMainViewModel != null && lMainViewModel.CollectionGroup != null)
                {
                    foreach (MachineGroupBase lGroup in lMainViewModel.CollectionGroup)
                    {
                        lViewModels.Add(new GroupViewModel(lGroup));
                    }
                }
                return lViewModels;
            }
        }
    }

    /// <summary>Opens the help of a view.</summary>
    internal static class HelpContextOpener
    {
        internal static void ShowHelp(FrameworkElement _Source, EnumHelpType _HelpType, string _Topic)
        {
            HelpHelper.ShowHelp(_Source, _HelpType, _Topic);
        }
    }

    /// <summary>The application's global settings: its options (the rights manager's application options).</summary>
    internal sealed class GlobalSettingsFacade
    {
        private static readonly GlobalSettingsFacade s_Instance = new GlobalSettingsFacade();

        internal static GlobalSettingsFacade GetInstance()
        {
            return s_Instance;
        }

        /// <summary>The option is set.</summary>
        internal bool GetApplicationOptionByHash(EnumApplicationOption _Option)
        {
            return Obnotec.TISIS.Right.UserRightsManager.SingleInstance.IsCommandGranted(_Option);
        }
    }

    public partial class MachineListView
    {
        /// <summary>Records the tile (group) last shown (feature logging).</summary>
        private void SetLastTile()
        {
            Trace.WriteLine("MachineList: last tile " + (this.DataContext != null ? this.DataContext.ToString() : string.Empty));
        }
    }
}

namespace Obnotec.TISIS.Views.MonitorView.MachineList
{
    using System.Collections.ObjectModel;
    using Obnotec.TISIS.Monitoring;
    using Obnotec.TISIS.Views.MonitorView.MachineGroups;

    /// <summary>The tile view of the machine list: the machines of the group the monitoring shows.</summary>
    public sealed class MachineListTileViewCollection
    {
        private static readonly MachineListTileViewCollection s_Instance = new MachineListTileViewCollection();

        public static MachineListTileViewCollection Instance
        {
            get { return s_Instance; }
        }

        /// <summary>The machines shown as tiles (none when no group is shown).</summary>
        public ObservableCollection<TRIMachine> Machines
        {
            get
            {
                MainViewModel lMainViewModel = Obnotec.TISIS.Views.Pilot.SDFView.ApplicationViewManager.MainViewModel;
                MachineGroupBase lGroup = lMainViewModel != null ? lMainViewModel.SelectedMachineGroup : null;
                return lGroup != null ? lGroup.Machines : new ObservableCollection<TRIMachine>();
            }
        }
    }

    public partial class MachineListMenuBar
    {
        private MachineListTileViewCollection m_SelectedView;

        /// <summary>The view the menu bar switches the machine list to (the tile view).</summary>
        public MachineListTileViewCollection SelectedView
        {
            get { return m_SelectedView; }
            set
            {
                m_SelectedView = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>The views' sub-views: the machine list has none (a new empty collection, as the other main views give).</summary>
    internal sealed class ViewFacade
    {
        private static readonly ViewFacade s_Instance = new ViewFacade();

        internal static ViewFacade Instance
        {
            get { return s_Instance; }
        }

        internal ObservableCollection<IView> GetSubViews()
        {
            return new ObservableCollection<IView>();
        }
    }
}

namespace Obnotec.TISIS.Views.MonitorView.MachineList
{
    using System;
    using System.Windows.Threading;

    /// <summary>
    /// The view model the machine list last sent (selection, or null when the list loads): set on the list's
    /// dispatcher and announced to the listeners (Sent).
    /// </summary>
    public static class MachineListMessenger
    {
        /// <summary>The view model last sent (null: none).</summary>
        public static object Current { get; private set; }

        /// <summary>Raised on the dispatcher after a view model is sent.</summary>
        public static event EventHandler Sent;

        extension(Dispatcher _Dispatcher)
        {
            /// <summary>Sends the view model (null clears it) through the dispatcher.</summary>
            public void SendWithLVL(object _ViewModel)
            {
                _Dispatcher.BeginInvoke(new Action(() =>
                {
                    Current = _ViewModel;
                    EventHandler handler = Sent;
                    if (handler != null)
                    {
                        handler(null, EventArgs.Empty);
                    }
                }));
            }
        }
    }
}
