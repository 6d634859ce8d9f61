/*
 * Lets the user edit part variables in a dialog and decides on close whether their values are
 * kept. The constructor sorts the variables by Index, then Id, translates texts for some of them
 * and lists the same objects in AllPartVariables for the view. OK copies each listed value onto
 * the variable matched by Id and Index, then closes. Any other close goes through OnClosing, which
 * may ask Yes/No/Cancel; resultReturned tells it whether the outcome is already settled.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Controls.PartVariable.InputDialog
{
    public partial class EditInputDialogWindow
    {
        /// <summary>
        /// Set by OK or by the No answer, so OnClosing skips its prompt on the close that follows.
        /// </summary>
        private bool resultReturned;
        private ObservableCollection<PartVariableValue> allPartVariables;
        private ObservableCollection<PartVariableValue> dialogInputPartVariables;
        
        public EditInputDialogWindow( ObservableCollection<PartVariableValue> _Variables)
        {
            DialogInputPartVariables = _Variables;
            AllPartVariables = new ObservableCollection<PartVariableValue>();
            // Ties on Index are broken by Id; e.g. (Index 1, Id 5) comes before (Index 2, Id 0).
            var variablesSorted = DialogInputPartVariables.OrderBy(_V => _V.Index).ThenBy(_V => _V.Id);
            foreach (PartVariableValue pv in variablesSorted)
            {
                // Only variables whose Id is below Optional get translated texts; others keep
                // their Description and Comment as passed in.
                if (pv.Id < PartVariableType.Optional)
                {
                    pv.Description = Translator.Translate(pv.DescriptionCode, false);

                    if (!string.IsNullOrEmpty(pv.CommentCode))
                    {
                        pv.Comment = Translator.Translate(pv.CommentCode, false);
                    }
                }
                // The same objects are added, not copies, so edits in the view change the caller's
                // variables.
                AllPartVariables.Add(pv);
            }
            InitializeComponent();
            DataContext = this;
        }

        public ObservableCollection<PartVariableValue> AllPartVariables
        {
            get { return allPartVariables; }
            set { allPartVariables = value; }
        }

        public ObservableCollection<PartVariableValue> DialogInputPartVariables
        {
            get { return dialogInputPartVariables; }
            set { dialogInputPartVariables = value; }
        }
        /// <summary>
        /// Returns false at the first listed variable whose match by Id and Index has a different
        /// State; unmatched variables are skipped and an empty list gives true.
        /// </summary>
        private bool AllDialogInputVariabeValid()
        {
            foreach (PartVariableValue partVariableValue in AllPartVariables)
            {
                var vv = DialogInputPartVariables.FirstOrDefault(
                    _Value => _Value.Id == partVariableValue.Id && _Value.Index == partVariableValue.Index);
                if (vv != null && vv.State != partVariableValue.State)
                {
                    return false;
                }
            }
            return true;
        }

        private void OnClosing(object _Sender, CancelEventArgs _E)
        {
            // Do yes no cancel if not ok / does not close if cancel is used. 
            if (!resultReturned)
            {
                // When this check fails, the prompt is skipped and the close goes ahead.
                if (AllDialogInputVariabeValid())
                {
                    // DialogInputPartVariables is cleared when the user answers Yes or No, and
                    // kept when the window stays open.
                    var result =  MetroMessageBox.Show(Labels.TAB_INPUT_DELETE_DATAEXCEPTION_MESSAGE,"", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    switch (result)
                    {
                        case MessageBoxResult.Yes:
                            DialogInputPartVariables = null;
                            return; //Do nothing form X click out will close after return.
                        case MessageBoxResult.No:
                            DialogInputPartVariables = null;
                            resultReturned = true;
                            // No reports DialogResult true, while Yes leaves DialogResult unset.
                            DialogResult = true;
                            break;
                        default:
                            // Cancel, or a dismissed box, cancels the close so the window and its
                            // variables stay as they are.
                            _E.Cancel = true;
                            break;
                    }
                }
            }
        }

        private void OkButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            // Entries with no match in DialogInputPartVariables are ignored; with duplicates, only
            // the first match gets the value.
            foreach (PartVariableValue partVariableValue in AllPartVariables)
            {
                var vv = DialogInputPartVariables.FirstOrDefault(
                    _Value => _Value.Id == partVariableValue.Id && _Value.Index == partVariableValue.Index);
                if (vv != null)
                {
                    vv.SetValue(partVariableValue.GetValue());
                }
            }
            // OK sets no DialogResult; the flag only makes OnClosing skip its prompt.
            if (!resultReturned)
            {
                resultReturned = true;
                Close();
            }
        }

        private void CancelButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            // With resultReturned still false, this close runs through OnClosing and may prompt.
            Close();
        }
    }
}
