using Obnotec.TISIS.Controls.EditableTextBlock;
using Obnotec.TISIS.Help;

namespace Obnotec.TISIS.Views.MonitorView
{
    /// <summary>The monitor view's actions on the selected machine, as the detail view and menu bars name them.</summary>
    public partial class MonitorMainView
    {
        /// <summary>Stages the edited name of the selected machine for saving.</summary>
        public void ChangeMachineName(MainViewModel _MainViewModel, EditableTextBlock _EditableTextBlock)
        {
            _MainViewModel.SelectedMachine.SetNameForSave(_EditableTextBlock.Text);
        }

        /// <summary>Puts the selected machine into the favourites or takes it out.</summary>
        public void ChangeFavoriteMachine(bool _IsFavorite)
        {
            SelectedMachine.IsFavorite = _IsFavorite;
        }

        /// <summary>Shows the machine view on its alarms tab.</summary>
        public void ChangeAlarmTab()
        {
            ShowMachineView();
            MachineView.M_TabControl.SelectedItem = MachineView._AlarmsTabItem;
        }

        /// <summary>Shows the help of the given kind; a null topic opens the help of the current view.</summary>
        public static void ShowHelp(EnumHelpType _HelpType, string _Topic)
        {
            Obnotec.TISIS.Views.Pilot.SDFView.ApplicationViewManager.MainViewModel.ShowHelp(_HelpType, _Topic);
        }

        public static void ShowAboutDialog()
        {
            Obnotec.TISIS.Views.Pilot.SDFView.ApplicationViewManager.MainViewModel.ShowAboutDialog();
        }
    }
}

namespace Obnotec.TISIS
{
    using Obnotec.TISIS.Help;

    public partial class MainViewModel
    {
        /// <summary>Whether the monitor view's selected machine is a favourite.</summary>
        public bool IsSelectedMachineInFavorite
        {
            get { return SelectedMachine != null && SelectedMachine.IsFavorite; }
        }

        /// <summary>Shows the help (the help client shows the page of the current view).</summary>
        public void ShowHelp(EnumHelpType _HelpType, string _Topic)
        {
            ShowHelp();
        }
    }
}
