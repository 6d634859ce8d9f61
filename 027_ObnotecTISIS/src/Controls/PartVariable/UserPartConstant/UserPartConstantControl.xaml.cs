/*
 * Code-behind for a user control that lists one category of part variables and lets the user add,
 * edit and delete them. The control binds to itself, and a collection filter shows only the
 * variables whose type matches Category. The click and focus handlers enable or disable
 * GridNewVariable on the UserPartConstantRecord held in Content. Deletion is handed to that same
 * record.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Linq;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.PartVariable.UserPartConstant
{
    /// <summary>
    /// Interaction logic for UserPartConstantControl.xaml
    /// </summary>
    public partial class UserPartConstantControl : UserControl, INotifyPropertyChanged, IPartVariable
    {
        /// <summary>
        /// Set by the owner; NewOnClick and ValueOnLostFocus read it without a null check, so it
        /// must be assigned before those handlers can run.
        /// </summary>
        private ObservableCollection<PartVariableValue> _partVariables;
        private EnumVariableCategory _category;

        private string _categoryLocalisedName;
        


        /// <summary>
        /// These properties use plain backing fields, so assigning them raises no PropertyChanged,
        /// unlike PartVariableChanged.
        /// </summary>
        public ObservableCollection<PartVariableValue> PartVariables
        {
            get { return _partVariables; }
            set { _partVariables = value; }
        }

        public EnumVariableCategory Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public string CategoryLocalisedName
        {
            get { return _categoryLocalisedName; }
            set { _categoryLocalisedName = value; }
        }

        public UserPartConstantControl()
        {
            InitializeComponent();
            // Bindings in the XAML resolve against this control's own properties, such as
            // PartVariables and Category.
            DataContext = this;
        }

        void NewOnClick(object _Sender, RoutedEventArgs _E)
        {
            // The new-variable grid stays enabled only while no item is flagged IsNew; once one
            // IsNew entry exists, this click disables it.
            PartVariableValue firstOrDefault = PartVariables.FirstOrDefault(var => var.IsNew);
            ((UserPartConstantRecord) Content).GridNewVariable.IsEnabled = (firstOrDefault == null);
        }

        public bool PartVariableChanged
        {
            get { return _partVariableChanged; }
            set
            {
                _partVariableChanged = value;
                OnPropertyChanged("PartVariableChanged");
            }
        }
        private bool _partVariableChanged;

        void EditOnClick(object _Sender, RoutedEventArgs _E)
        {
            // The button carries its PartVariableValue as Content; a sender that is not a Button,
            // or that holds other content, is ignored.
            Button button = _Sender as Button;
            if (button == null)
            {
                return;
            }

            PartVariableValue partVariable = button.Content as PartVariableValue;
            if (partVariable == null)
            {
                return;
            }

            // While an item is being edited, the new-variable grid is disabled.
            partVariable.IsEdited = true;

            ((UserPartConstantRecord)Content).GridNewVariable.IsEnabled = false;
        }

        void DeleteOnClick(object _Sender, RoutedEventArgs _E)
        {
            Button button = _Sender as Button;
            if (button == null)
            {
                return;
            }

            PartVariableValue partVariable = button.Content as PartVariableValue;
            if (partVariable == null)
            {
                return;
            }

            // Removal is done by the UserPartConstantRecord in Content, not by this control.
            bool bResult = ((UserPartConstantRecord)Content).DeletePartVariable(partVariable);
        }

        void VariableFilter(object _Sender, FilterEventArgs _E)
        {
            // Items that are not a PartVariableValue pass unless Category is Integer. Otherwise
            // the two enums are compared by their int values, so a type and a category with the
            // same underlying number match even though they are different enum types.
            PartVariableValue partVariable = _E.Item as PartVariableValue;
            if (partVariable == null)
            {
                _E.Accepted = (Category != EnumVariableCategory.Integer);
            }
            else
            {
                _E.Accepted = ((int)partVariable.PartVariableType == (int)Category);
            }
        }

        /// <summary>
        /// Leaving a value field re-enables the new-variable grid only if PartVariables is empty.
        /// </summary>
        private void ValueOnLostFocus(object _Sender, RoutedEventArgs _E)
        {
            ((UserPartConstantRecord)Content).GridNewVariable.IsEnabled = (PartVariables.Count == 0);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the handler to a local first keeps a subscriber removed between the check
            // and the call from causing a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
