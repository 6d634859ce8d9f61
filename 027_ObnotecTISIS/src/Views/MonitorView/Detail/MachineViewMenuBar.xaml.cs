/*
 * Navigation and selection bar for the machine view that hands its actions to two separately
 * supplied objects. The MainViewModel dependency property receives the back, plant and list
 * navigation and the machine or machine-group selections from the combo boxes. The plain
 * MonitorMainView property serves the help and about buttons. The constructor makes the control
 * its own DataContext, so the XAML binds against these properties. Both must be assigned before
 * their buttons are used, or the calls fail on null.
 */
using PreventiveMaintenance.Controls;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Views.MonitorView.MachineGroups;
using MahAppsIconPack = MahApps.Metro.IconPacks;

namespace Obnotec.TISIS.Views.MonitorView.Detail
{
    /// <summary>
    /// Interaction logic for MachineViewMenuBar.xaml
    /// </summary>
    public partial class MachineViewMenuBar : UserControl, INotifyPropertyChanged
    {
        #region MainViewModel (Dependency Property)

        /// <summary>
        /// The default is null, and a change triggers a re-render. Every navigation and selection
        /// handler dereferences this value.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty =
            DependencyProperty.Register(nameof(MainViewModel), typeof(MainViewModel), typeof(MachineViewMenuBar),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

        public MainViewModel MainViewModel
        {
            get => (MainViewModel)GetValue(MainViewModelProperty);
            set => SetValue(MainViewModelProperty, value);
        }

        #endregion

        #region MonitorMainView (Property)

        /// <summary>
        /// This is an ordinary field with no change notification, so bindings never see it change.
        /// The owner must set it before the help or about buttons are clicked.
        /// </summary>
        private MonitorMainView _MonitorMainView;

        public MonitorMainView MonitorMainView
        {
            get => _MonitorMainView;
            set => _MonitorMainView = value;
        }

        #endregion

        #region INPC Interface

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion

        public MachineViewMenuBar()
        {
            InitializeComponent();
            // The XAML bindings resolve against this control instead of a DataContext inherited
            // from the parent.
            DataContext = this;
        }

        private void ButtonBack_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // The back and list buttons both return to the same machine list tab view.
            MainViewModel.ShowTrimachineListTabView();
        }

        private void ButtonPlant_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainViewModel.ShowPlantView();
        }

        private void ButtonList_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainViewModel.ShowTrimachineListTabView();
        }

        /// <summary>
        /// Only the first added item counts. Removals leave AddedItems empty, and non-TRIMachine
        /// items are skipped. The model is written only when the machine differs, so choosing the
        /// already selected machine assigns nothing.
        /// </summary>
        private void Machine_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            if (_E.AddedItems != null)
            {
                if (_E.AddedItems.Count > 0)
                {
                    TRIMachine trimachine = _E.AddedItems[0] as TRIMachine;
                    if (trimachine != null)
                    {
                        if (trimachine != MainViewModel.SelectedMachine)
                        {
                            MainViewModel.SelectedMachine = trimachine;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This follows the same rules as the machine selection. Only a first added MachineGroup
        /// that differs from the current group is assigned.
        /// </summary>
        private void MachineType_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            if (_E.AddedItems != null)
            {
                if (_E.AddedItems.Count > 0)
                {
                    MachineGroup machineType = _E.AddedItems[0] as MachineGroup;
                    if (machineType != null)
                    {
                        if (machineType != MainViewModel.SelectedMachineGroup)
                        {
                            MainViewModel.SelectedMachineGroup = machineType;
                        }
                    }
                }
            }
        }

        private void ButtonAlarmsHelp_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Opens the same help type with no topic, unlike the general help button, which passes
            // "MonitorMachine".
            MonitorMainView.ShowHelp(Help.EnumHelpType.HelpTorno, null);
        }

        private void ButtonHelp_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MonitorMainView.ShowHelp(Help.EnumHelpType.HelpTorno, "MonitorMachine");
        }

        private void ButtonAbout_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MonitorMainView.ShowAboutDialog();
        }
    }
}
