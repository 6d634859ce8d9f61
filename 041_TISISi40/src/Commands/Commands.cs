/*
 * Holds the application's command objects as static readonly fields, so every view and view model
 * refers to the same instances. Prism CompositeCommands gather child commands that others register
 * and run them together. WPF RoutedUICommands carry only display text, a name, an owner type and
 * optional key gestures. Those routed commands run through whatever CommandBinding the routed
 * search finds in the element tree.
 */
using System.Windows.Input;
using Prism.Commands;

namespace TISIS.i40.Commands
{
    public static class Commands
    {
        #region MenuFileCommands

        #region MenuFileCommands
        /// <summary>
        /// A CompositeCommand runs every registered child on Execute. By Prism's rule it can
        /// execute only when its registered children allow it, so with none registered it stays
        /// disabled.
        /// </summary>
        public static readonly CompositeCommand SaveAllMachineSettingsCommand = new CompositeCommand();
        public static readonly CompositeCommand SaveAllSettingsCommand = new CompositeCommand();
        public static readonly CompositeCommand CancelAllSettingsCommand = new CompositeCommand();
        /// <summary>
        /// The first argument is the text shown in menus, the second the command name; the trailing
        /// dots are part of the label text.
        /// </summary>
        public static readonly RoutedUICommand Export = new RoutedUICommand("Export...", "Export", typeof(Commands));
        
        public static readonly RoutedUICommand ExportHistory = new RoutedUICommand("Export history...", "Export history", typeof(Commands));
        public static readonly RoutedUICommand Settings = new RoutedUICommand("Settings...", "Settings", typeof(Commands));
        public static readonly RoutedUICommand MachineSettings = new RoutedUICommand("Machine settings...", "MachineSettings", typeof(Commands));
        public static readonly RoutedUICommand About = new RoutedUICommand("About...", "About", typeof(Commands));
        public static readonly RoutedUICommand Help = new RoutedUICommand("Help...", "Help", typeof(Commands));
        #endregion //MenuFileCommands

        #region WizardCommands
        /// <summary>
        /// The gesture lists make Return trigger Ok and Escape trigger Cancel wherever a
        /// CommandBinding for them is reachable.
        /// </summary>
        public static readonly RoutedUICommand Ok = new RoutedUICommand("Ok...", "Ok", typeof(Commands), new InputGestureCollection { new KeyGesture(Key.Return) });
        public static readonly RoutedUICommand Cancel = new RoutedUICommand("Cancel...", "Cancel", typeof(Commands), new InputGestureCollection { new KeyGesture(Key.Escape) });
        #endregion //WizardCommands

        #endregion

        #region EventHistory
        public static readonly RoutedUICommand ShowEventHistory = new RoutedUICommand("Show event history...", "Show event history", typeof (Commands));
        #endregion //EventHistory

        #region Gantt Chart

        /// <summary>
        /// Delete is the only key gesture in this group; the other chart commands fire only from
        /// command sources such as buttons or menu items.
        /// </summary>
        public static readonly RoutedUICommand DeleteTimeSlot   = new RoutedUICommand("DeleteTimeSlot...", "DeleteTimeSlot", typeof(Commands), new InputGestureCollection { new KeyGesture(Key.Delete) });
        public static readonly RoutedUICommand AddTimeSlot      = new RoutedUICommand("AddTimeSlot...", "AddTimeSlot", typeof(Commands));
        public static readonly RoutedUICommand EditTimeSlot     = new RoutedUICommand("EditTimeSlot...", "EditTimeSlot", typeof(Commands));
        public static readonly RoutedUICommand RemoveMachine    = new RoutedUICommand("RemoveMachine...", "RemoveMachine", typeof(Commands));
        public static readonly RoutedUICommand ZoomIn           = new RoutedUICommand("ZoomIn...", "ZoomOut", typeof(Commands));

        #endregion //Gantt Chart
    }
}
