/*
 * Shows a dialog that edits a user part constant on a copy, so the caller's object changes only
 * when OK succeeds. The constructor clones an existing value, or builds a new one numbered with
 * the first free user constant number. The OK handler validates the copy through _GetErrors and
 * then either copies its fields back onto the original or appends it to the shared collection.
 * OnClosing asks before throwing away unsaved differences between the copy and the original.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using MahApps.Metro.Controls;
using Obnotec.DNCLib.Part;
using Obnotec.TISIS.Localization;
using System.Windows;

namespace Obnotec.TISIS.Controls.PartVariable.UserPartConstant
{
    /// <summary>
    /// Interaction logic for EditUserPartConstantWindow.xaml
    /// </summary>
    public partial class EditUserPartConstantWindow : MetroWindow
    {
        /// <summary>
        /// Set once the user confirms discarding, so the OK handler does not close the window a
        /// second time.
        /// </summary>
        private bool _IsDiscarded;
        private PartVariableValue _Variable;
        /// <summary>
        /// Working copy bound to the form; _Variable stays untouched until OK succeeds.
        /// </summary>
        private PartVariableValue _VariableClone;
        private ObservableCollection<PartVariableValue> _Variables;

        public EditUserPartConstantWindow(PartVariableValue _Variable, ObservableCollection<PartVariableValue> _Variables)
        {
            _IsDiscarded = false;
            this._Variables = _Variables;
            this._Variable = _Variable;

            if (this._Variable != null)
            {
                _VariableClone = (PartVariableValue) _Variable.Clone();
            }
            else
            {
                _VariableClone = new PartVariableValue();

                // -1 means every number in the user constant range is taken, and then Number keeps
                // the default of a new PartVariableValue.
                int number = _FindFirstFreeUserPartConstantNumber(_Variables);
                if (number != -1)
                {
                    _VariableClone.Number = number;
                }
            }

            InitializeComponent();

            // Lets the XAML bind to NewPartVariable and Variables on this window.
            DataContext = this;
        }

        public PartVariableValue NewPartVariable
        {
            get { return _VariableClone; }
            set { _VariableClone = value; }
        }

        public ObservableCollection<PartVariableValue> Variables
        {
            get { return _Variables; }
            set { _Variables = value; }
        }

        private List<string> _GetErrors()
        {
            var errors = new List<string>();

            // Duplicates are only checked for an in-range number, so at most one number error is
            // reported; the empty-value check always runs as well.
            if (_VariableClone.Number < PartVariableValue.MIN_USER_CONSTANT_NUMBER ||
                _VariableClone.Number > PartVariableValue.MAX_USER_CONSTANT_NUMBER)
            {
                errors.Add(Words.ERROR_INVALID_VARIABLE_NUMBER.Translate(true));
            }
            else if (_Variables.Any(_Variable => _Variable.Number == _VariableClone.Number && !ReferenceEquals(_Variable, this._Variable)))
            {
                errors.Add(Words.ERROR_VARIABLE_NUMBER_IS_ALLREADY_USED.Translate(true));
            }

            if (_VariableClone.ValueString == "")
            {
                errors.Add(Words.ERROR_VALUE_CANNOT_BE_EMPTY.Translate(true));
            }

            return errors;
        }

        private void OnClosing(object _Sender, CancelEventArgs _E)
        {
            Title = null;

            // With a new constant, _Variable is null, so the copy is compared against null.
            if (!_VariableClone.SoftEquals(_Variable))
            {
                var messageBoxResult =
                    MessageBox.Show(Words.DISCARD_CHANGES.Translate(true), "", MessageBoxButton.YesNo, MessageBoxImage.Hand);

                if (messageBoxResult == MessageBoxResult.Yes)
                {
                    _IsDiscarded = true;
                    DialogResult = false;
                }
                else
                {
                    // Choosing No cancels the close and keeps the dialog open with its edits.
                    _E.Cancel = true;
                }
            }
        }

        private void OkButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            var errors = _GetErrors();
            if (errors.Count == 0)
            {
                if (!_VariableClone.SoftEquals(_Variable))
                {
                    if (_Variable != null)
                    {
                        _Variable.Number = _VariableClone.Number;
                        // Name is always rewritten as the number's text, for example 12 becomes
                        // "12".
                        _Variable.Name = _VariableClone.Number.ToString();
                        _Variable.ValueString = _VariableClone.ValueString;
                        _Variable.Description = _VariableClone.Description;
                        _Variable.Unit = _VariableClone.Unit;
                        _Variable.Min = _VariableClone.Min;
                        _Variable.Max = _VariableClone.Max;
                    }
                    else
                    {
                        // A new constant is added as the clone object itself, not as a copy.
                        _Variables.Add(_VariableClone);
                    }
                }

                if (!_IsDiscarded)
                {
                    // After saving, _Variable points at the clone, so a later OnClosing compares
                    // the clone with itself and does not ask about discarding.
                    _Variable = _VariableClone;
                    Close();
                }
            }
            else
            {
                // All validation messages are shown together, one per line, and the window stays
                // open for correction.
                var messageBoxResult = MessageBox.Show(string.Join(Environment.NewLine, errors), Words.CONTINUE_EDITING.Translate(true), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        private static int _FindFirstFreeUserPartConstantNumber(ObservableCollection<PartVariableValue> _Variables)
        {
            // Linear scan from the lowest number: if MIN and MIN+1 are taken, MIN+2 is returned.
            for (int i = PartVariableValue.MIN_USER_CONSTANT_NUMBER; i <= PartVariableValue.MAX_USER_CONSTANT_NUMBER; i += 1)
            {
                if (!_Variables.Any(_Variable => _Variable.Number == i))
                {
                    return i;
                }
            }

            return -1;
        }

        private void CancelButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            // Calls Close directly; the discard question, if any, is left to OnClosing.
            Close();
        }
    }
}
