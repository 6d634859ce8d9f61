/*
 * Shows a list of part variables and lets the user add, edit or delete them, with the list
 * filtered by machine path. The control is its own DataContext, so its XAML binds straight to its
 * properties. Add and edit open a modal window and hand it the same PartVariables collection,
 * which the window can change in place. Each action, and each value losing focus, flips
 * PartVariableChanged; the flip only matters because it raises PropertyChanged, which tells
 * listeners to refresh.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Obnotec.DNCLib.Part.Data;
using ExtModalPartVariable = Obnotec.TISIS.Controls.PartVariable.UserPartVariable.EditUserPartVariableWindow;

namespace Obnotec.TISIS.Controls.PartVariable.UserPartVariable
{
    /// <summary>
    /// Interaction logic for UserPartVariableControl.xaml
    /// </summary>
    public partial class UserPartVariableControl : UserControl, INotifyPropertyChanged, IPartVariable
    {
        /// <summary>
        /// Backing field whose true or false value means nothing; only the fact that it changed
        /// matters.
        /// </summary>
        private bool m_blnPartVariableChanged;

        public UserPartVariableControl()
        {
            // Starts as an empty list so it is never null, while PartVariables stays null until a
            // caller assigns it.
            MachinePathNumbers = new List<int>();

            InitializeComponent();
            DataContext = this;
        }

        public ObservableCollection<PartVariableValue> PartVariables { get; set; }
        public List<int> MachinePathNumbers { get; set; }
        public EnumVariableCategory Category { get; set; }
        public string CategoryLocalisedName { get; set; }

        private void NewOnClick(object _Sender, RoutedEventArgs _E)
        {
            // The button's Tag must hold the machine path number as a boxed int; any other Tag
            // makes the click do nothing.
            if (!(_Sender is Button button) || !(button.Tag is int iMachinePathNumber))
            {
                return;
            }

            ExtModalPartVariable frmExtModalPartVariable =
                new ExtModalPartVariable((short)iMachinePathNumber, PartVariables);
            frmExtModalPartVariable.ShowDialog();
            // Flips after the dialog closes, whatever the dialog result, so listeners always
            // recheck the collection.
            PartVariableChanged = !PartVariableChanged;
        }

        public bool PartVariableChanged
        {
            get { return m_blnPartVariableChanged; }
            set
            {
                m_blnPartVariableChanged = value;
                OnPropertyChanged(nameof(PartVariableChanged));
            }
        }

        private void EditOnClick(object _Sender, RoutedEventArgs _E)
        {
            var btnButton = _Sender as Button;
            // The row's button carries its PartVariableValue in Tag; a missing or other Tag ends
            // the click.
            if (!(btnButton?.Tag is PartVariableValue pv))
            {
                return;
            }

            ExtModalPartVariable frmExtModalPartVariable =
                new ExtModalPartVariable(pv, PartVariables);
            frmExtModalPartVariable.ShowDialog();
            PartVariableChanged = !PartVariableChanged;
        }

        private void DeleteOnClick(object _Sender, RoutedEventArgs _E)
        {
            var btnButton = _Sender as Button;
            if (!(btnButton?.Tag is PartVariableValue pv))
            {
                return;
            }

            // Deleting removes the variable from the shared collection and toggles
            // PartVariableChanged.
            PartVariables.Remove(pv);
            PartVariableChanged = !PartVariableChanged;
        }

        private void VariableFilter(object _Sender, FilterEventArgs _E)
        {
            if (!(_E.Item is PartVariableValue item))
            {
                // Items that are not part variables are shown or hidden by the ShowAllPaths
                // setting alone.
                _E.Accepted = ViewPathSettings.ShowAllPaths;
            }
            else
            {
                // A part variable is shown only when its attached path equals the checked path,
                // for example 2 matches 2 only.
                _E.Accepted = item.AttachMachinePathNumber == ViewPathSettings.CheckedMachinePathNumber;
            };
        }

        private void ValueOnLostFocus(object _Sender, RoutedEventArgs _E)
        {
            // An edited value counts as a change, so it raises the same notification as add, edit
            // and delete.
            PartVariableChanged = !PartVariableChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's property name when no name is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler eventHandler = PropertyChanged;
            eventHandler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
