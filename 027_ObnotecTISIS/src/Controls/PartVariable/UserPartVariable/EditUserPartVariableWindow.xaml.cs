/*
 * Edits one user part variable in a dialog, working on a separate copy so that the original
 * changes only on a successful save. One constructor clones an existing variable, and the other
 * builds a new user-category variable for a path and fills in the lowest free number. Saving
 * checks the copy's number range, whether another variable on the same path already uses that
 * number, and whether the value is empty. A valid edit is then written field by field onto the
 * original, or a new copy is added to the shared collection. Closing with unsaved differences asks
 * whether to save, discard or stay, and a save from there runs the same Ok path with mShouldQuit
 * set.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using MahApps.Metro.Controls;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Lib.Lib.Controls.Dialogs;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Controls.PartVariable.UserPartVariable
{
    public partial class EditUserPartVariableWindow : MetroWindow
    {
        #region Constructors

        public EditUserPartVariableWindow(PartVariableValue _Variable, ObservableCollection<PartVariableValue> _Variables)
        {
            Variables = _Variables;
            mPropertyVariable = _Variable;
            // Changes go to the clone, so comparing it with mPropertyVariable shows whether
            // anything was edited, and cancelling leaves the original as it was.
            mNewPartVariable = (PartVariableValue)_Variable.Clone();
            InitializeComponent();

            // XAML bindings resolve against this window's own properties, such as NewPartVariable.
            DataContext = this;
        }

        public EditUserPartVariableWindow(short _PathNumber, ObservableCollection<PartVariableValue> _Variables)
        {
            Variables = _Variables;
            // A null original marks create mode: the duplicate check then excludes no entry, and
            // Ok appends the copy instead of updating one.
            mPropertyVariable = null;
            mNewPartVariable = new PartVariableValue()
            {
                Category = EnumVariableCategory.USER_VARIABLE,
                PathNumber = _PathNumber,
            };

            // This must come after PathNumber is set, because NextVariableNumber searches only
            // variables on mNewPartVariable's path. If no number is free, Number stays as the new
            // instance left it.
            int tNumber = NextVariableNumber(Variables);
            if (tNumber != PartVariableValue.INVALID_USER_VARIABLE_NUMBER)
            {
                mNewPartVariable.Number = tNumber;
            }

            InitializeComponent();

            DataContext = this;
        }

        #endregion

        public PartVariableValue NewPartVariable
        {
            get { return mNewPartVariable; }
            set { mNewPartVariable = value; }
        }

        public ObservableCollection<PartVariableValue> Variables
        {
            get { return mVariables; }
            set { mVariables = value; }
        }

        /// <summary>
        /// An empty list means the entry is valid. An out-of-range number skips the occupancy
        /// check, so at most one of those two warnings appears.
        /// </summary>
        private List<string> CheckLegalEntries()
        {
            List<string> tWarnings = Localization.Properties.TisisLanguageDictionary.gGetEmptyWarningList();

            //Check Variable Range
            if (mNewPartVariable.Number < PartVariableValue.MIN_USER_VARIABLE_NUMBER ||
                mNewPartVariable.Number > PartVariableValue.MAX_USER_VARIABLE_NUMBER)
            {
                tWarnings.Add(Localization.Properties.TisisLanguageDictionary.gGetWarningMessage(
                    Localization.WarningNumbers.GetKey(WarningNumberKeys.OUTOFBOUND), true));
            }
            //Check Number occupation
            else if (Variables.Any(_p => _p.PathNumber == mNewPartVariable.PathNumber &&
                                         _p.Number == mNewPartVariable.Number &&
                                         _p != mPropertyVariable))
            {
                tWarnings.Add(Localization.Properties.TisisLanguageDictionary.gGetWarningMessage(
                    Localization.WarningNumbers.GetKey(WarningNumberKeys.EXISTWARNING), true));
            }

            //Check empty value
            if (string.Equals(mNewPartVariable.Value, string.Empty))
            {
                tWarnings.Add(Localization.Properties.TisisLanguageDictionary.gGetWarningMessage(
                    Localization.WarningNumbers.GetKey(WarningNumberKeys.EMPTYWARNING), true));
            }

            return tWarnings;
        }

        private void OnClosing(object _Sender, System.ComponentModel.CancelEventArgs _E)
        {
            // The dialog result is reset on every close attempt before the save prompt decides
            // what happens.
            DialogResult = null;

            if (!mNewPartVariable.Equals(mPropertyVariable))
            {
                MessageBoxResult tResult = MessageBox.Show(TisisLanguageDictionary.Instance.CO_AskSaveChanges, "",
                    MessageBoxButton.YesNoCancel, MessageBoxImage.Warning);
                switch (tResult)
                {
                    case MessageBoxResult.Yes:
                        // The window is already closing, so this flag tells Ok to save without
                        // closing a second time.
                        mShouldQuit = true;
                        OkButtonOnClick(null, null);
                        break;
                    case MessageBoxResult.No:
                        // Answering No discards the copy's edits and lets the close go ahead.
                        _E.Cancel = false;
                        break;
                    case MessageBoxResult.Cancel:
                        _E.Cancel = true;
                        return;
                }
            }
        }

        private void OkButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            List<string> tWarnings = CheckLegalEntries();
            if (tWarnings.Count == 0)
            {
                if (!mNewPartVariable.Equals(mPropertyVariable))
                {
                    if (mPropertyVariable != null)
                    {
                        // Fields are copied onto the existing instance, so the entry already in
                        // Variables is updated in place. Name is built from Number, so number 12
                        // gives the name "12".
                        mPropertyVariable.Number = mNewPartVariable.Number;
                        mPropertyVariable.Name = mNewPartVariable.Number.ToString();
                        mPropertyVariable.ValueString = mNewPartVariable.ValueString;
                        mPropertyVariable.Comment = mNewPartVariable.Comment;
                        mPropertyVariable.Category = mNewPartVariable.Category;
                        mPropertyVariable.Unit = mNewPartVariable.Unit;
                        mPropertyVariable.Decimals = mNewPartVariable.Decimals;
                    }
                    else
                    {
                        Variables.Add(mNewPartVariable);
                    }
                }

                if (!mShouldQuit)
                {
                    // The original now points at the copy, so the check in OnClosing finds no
                    // difference and does not prompt again.
                    mPropertyVariable = mNewPartVariable;
                    DualCloseBase();
                }
            }
            else
            {
                // Warnings are shown one per line. The button result is not used, so the window
                // stays open for correction.
                MessageBoxResult tResult = MessageBox.Show(string.Join("\n", tWarnings),
                    TisisLanguageDictionary.Instance.ID_WarningTitle, MessageBoxButton.OKCancel, System.Windows.MessageBoxImage.Warning);
            }
        }

        /// <summary>
        /// This is a linear scan for the lowest unused number on the copy's path. If MIN is 1 and
        /// numbers 1, 2 and 4 are taken, it returns 3.
        /// </summary>
        private int NextVariableNumber(ObservableCollection<PartVariableValue> _Variables)
        {
            for (int i = PartVariableValue.MIN_USER_VARIABLE_NUMBER; i <= PartVariableValue.MAX_USER_VARIABLE_NUMBER; i++)
            {
                if (!_Variables.Any(_V => _V.PathNumber == mNewPartVariable.PathNumber && _V.Number == i))
                {
                    return i;
                }
            }
            return PartVariableValue.INVALID_USER_VARIABLE_NUMBER;
        }

        #region Private Data

        /// <summary>
        /// This is set only by the Yes branch in OnClosing.
        /// </summary>
        private bool mShouldQuit = false;
        private PartVariableValue mPropertyVariable;
        private PartVariableValue mNewPartVariable;
        private ObservableCollection<PartVariableValue> mVariables;
        #endregion

        private void CancelButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            // Cancel writes nothing back to the original or the collection.
            DualCloseBase();
        }
    }
}
