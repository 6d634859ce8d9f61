/*
 * Code-behind for a machine detail panel that passes user actions on to the MonitorMainView held
 * in its DataContext. The actions are a finished name edit, a favorite toggle and an alarm button.
 * Each handler takes the MainViewModel from that view's own DataContext, so both contexts must be
 * set before any control fires.
 */
using PreventiveMaintenance.Controls;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Controls.EditableTextBlock;

namespace Obnotec.TISIS.Views.MonitorView.Detail
{
    /// <summary>
    /// Interaction logic for MachineDetailView.xaml
    /// </summary>
    public partial class MachineDetailView : UserControl, INotifyPropertyChanged
    {
        #region MainView (Property)

        /// <summary>
        /// This is a direct cast, so it throws InvalidCastException when DataContext holds another
        /// type, and yields null when DataContext is null.
        /// </summary>
        public MonitorMainView MainView => (MonitorMainView)DataContext;

        #endregion

        public MachineDetailView()
        {
            InitializeComponent();
        }

        private void MachineNameTextBlock_OnEndEdit(object _Sender, EventArgs _E)
        {
            EditableTextBlock editableTextBlock = _Sender as EditableTextBlock;
            MainView.ChangeMachineName(MainView.DataContext as MainViewModel, editableTextBlock);
        }

        private void ButtonStar_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Sends the negation of the current state. For example, a machine already in favorites
            // requests false.
            MainView.ChangeFavoriteMachine((MainView.DataContext as MainViewModel).IsSelectedMachineInFavorite == false);
        }

        private void ButtonAlarm_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // Switches tabs only when the selected machine has at least one alarm. With zero
            // alarms the click does nothing.
            if ((MainView.DataContext as MainViewModel).SelectedMachine.Alarms.Count > 0)
            {
                MainView.ChangeAlarmTab();
            }
        }

        #region INPC Interface

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
