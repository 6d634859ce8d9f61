/*
 * Menu bar for the machine list that sends its button clicks and machine-type selections to the
 * view model of the MachineListView it is given. MachineListView and MainViewModel are dependency
 * properties for the host to set. The click and selection handlers read MachineListView.ViewModel,
 * so both must be non-null before the user can interact with the bar.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Views.MonitorView.MachineGroups;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Common;
using static System.String;
using JetBrains.Annotations;

namespace Obnotec.TISIS.Views.MonitorView.MachineList
{
    /// <summary>
    /// Interaction logic for MachineListMenuBar.xaml
    /// </summary>
    public partial class MachineListMenuBar : INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to null. A new value marks measure, arrange and render as invalid, so the
        /// layout is redone.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.
            Register("MainViewModel", typeof(MainViewModel), typeof(MachineListMenuBar),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsArrange |
                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                    FrameworkPropertyMetadataOptions.AffectsRender));

        public static readonly DependencyProperty MachineListViewProperty = DependencyProperty.
            Register("MachineListView", typeof(MachineListView), typeof(MachineListMenuBar),
                new FrameworkPropertyMetadata(null,
                    FrameworkPropertyMetadataOptions.AffectsArrange |
                    FrameworkPropertyMetadataOptions.AffectsMeasure |
                    FrameworkPropertyMetadataOptions.AffectsRender));

        public MachineListView MachineListView
        {
            get => (MachineListView) GetValue(MachineListViewProperty);
            set => SetValue(MachineListViewProperty, value);
        }

        public MainViewModel MainViewModel
        {
            get => (MainViewModel) GetValue(MainViewModelProperty);
            set => SetValue(MainViewModelProperty, value);
        }

        public MachineListMenuBar()
        {
            InitializeComponent();
            // Sets the control itself as the binding source, so its own XAML bindings resolve
            // against MainViewModel and MachineListView instead of an inherited DataContext.
            DataContext = this;
        }

        private void ButtonBack_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Throws NullReferenceException if MachineListView or its ViewModel is unset.
            MachineListView.ViewModel.NavigateBack();
        }

        private void ButtonPlant_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MachineListView.ViewModel.NavigateBack();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        
        private void MachineType_OnSelectionChanged(object _Sender, SelectionChangedEventArgs _E)
        {
            // Only the first newly selected item counts. Removals, empty selections and
            // non-MachineGroup items are ignored.
            if (_E.AddedItems == null || _E.AddedItems.Count == 0 || !(_E.AddedItems[0] is MachineGroup _MachineGroup))
            {
                return;
            }

            // Assigns only when the group differs, so selecting the current group again does not
            // run the ViewModel setter.
            if (MachineListView.ViewModel.MachineGroup != _MachineGroup)
            {
                MachineListView.ViewModel.MachineGroup = _MachineGroup;
            }
        }
    }
}
