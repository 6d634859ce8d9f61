/*
 * A dialog that edits clones of part variables and writes their ValueString back to the originals
 * on OK, matched by Index and Channel. Edits to a clone's Value revalidate the copied collection's
 * commands. Closing with unsaved differences asks Yes, No or Cancel. m_ClosingAsked is shared
 * between OnClosing and OkButtonOnClick so that one close does not prompt twice or call Close
 * again.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using MahApps.Metro.Controls;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.PartVariableRules;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Controls.PartVariable.InputDialog
{
    ///<summary>
    /// Interaction logic for InputDialogWindow
    ///</summary>
	public partial class InputDialogWindow : INotifyPropertyChanged
    {
		private bool m_ClosingAsked;
        private ObservableCollection<PartVariableValue> m_OriginPartVariables;
        private ObservableTrackableCollection<PartVariableValue> m_CopyPartVariables;
        private PartVariableRulesBase m_PartVariableRules;
        private PropertyChangedEventHandler m_PropertyChanged;

		///<summary>
        /// Constructor
        ///</summary>
        ///<param name="_Variables">The variables</param>
        ///<param name="_PartVariableRules">The part variable rules (from the embedded sections)</param>
        public InputDialogWindow(ObservableCollection<PartVariableValue> _Variables, PartVariableRulesBase _PartVariableRules)
		{
            OriginPartVariables = _Variables;
		    PartVariableRules = _PartVariableRules;

            // Make a copy
            CopyPartVariables = new ObservableTrackableCollection<PartVariableValue>();
            // Variables are processed by Channel, then Index. Those with Index below 9000 get
            // Description and Unit translated in place on the original before cloning, so the
            // clone carries the translated text.
            foreach (var Value in OriginPartVariables.OrderBy(_Value => _Value.Channel).ThenBy(_Value => _Value.Index))
            {
                if (Value.Index < 9000)
                {
                    Value.Description = Strings.Tr.GetString(Value.Description);

                    if (!string.IsNullOrEmpty(Value.Unit))
                    {
                        Value.Unit = Strings.Tr.GetString(Value.Unit);
                    }
                }

                // Every edit to the copy revalidates the commands. OnClosing removes this handler
                // again.
                var Copy = (PartVariableValue)Value.Clone();
                Copy.PropertyChanged += VariableOnPropertyChanged;
                CopyPartVariables.Add(Copy);
            }

            InitializeComponent();

            DataContext = this;
        }

        public ObservableCollection<PartVariableValue> OriginPartVariables
        {
            get { return m_OriginPartVariables; }
            set { m_OriginPartVariables = value; }
        }

        public ObservableTrackableCollection<PartVariableValue> CopyPartVariables
        {
            get { return m_CopyPartVariables; }
            set { m_CopyPartVariables = value; }
        }

        public PartVariableRulesBase PartVariableRules
        {
            get { return m_PartVariableRules; }
            set { m_PartVariableRules = value; }
        }

        /// <summary>
        /// Returns false for an empty collection.
        /// </summary>
        public static bool HasInputDialogVariable(ObservableCollection<PartVariableValue> _Variables)
	    {
            return _Variables.Any(_Value => _Value.HasInputDialog);
        }

        /// <summary>
        /// Stops at the first copy whose ValueString differs from the original with the same Index
        /// and Channel. Copies without such an original count as unchanged.
        /// </summary>
        private bool HasUserChange()
        {
            foreach (var VariableValue in (this).CopyPartVariables)
            {
                var FoundVariableValue = OriginPartVariables.FirstOrDefault(_Variable => _Variable.Index == VariableValue.Index && _Variable.Channel == VariableValue.Channel);
                if (FoundVariableValue == null) {
					continue;
				}

                if (FoundVariableValue.ValueString != (VariableValue).ValueString)
                {
                    return true;
                }
            }

            return false;
        }

		#region Event Handler

        private void OnClosing(object _Sender, System.ComponentModel.CancelEventArgs _E)
        {
			MessageBoxResult Result;

			// The flag is already set when OkButtonOnClick started this close, so OK never
			// prompts.
			if (!m_ClosingAsked && HasUserChange())
            {
				DialogResult = null;
				Result = MessageBox.Show(Strings.Tr.GetString(@"PartVariableConfirmClosing"), "", MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
				switch (Result)
				{
					// The user chose to close this dialogue but save all changes
					case MessageBoxResult.Yes:
						// The flag is set before OkButtonOnClick so that it copies the values back
						// but skips its own Close, since the window is already closing. Choosing
						// No falls through and closes without copying.
						m_ClosingAsked = true;
						OkButtonOnClick(null, null);
						break;
					// The user chose not to close this dilaogue. Interrupt process
					case MessageBoxResult.Cancel:
						_E.Cancel = true;
						break;
					// The user chose to close this dialogue without save changes
				}
            }

			// Detaching the handlers stops the clones from calling back into this window once it
			// is gone.
			foreach (var VariableValue in CopyPartVariables)
			{				
				VariableValue.PropertyChanged -= VariableOnPropertyChanged;
			}
		}

		private void VariableOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
		{
			// Only changes to "Value" trigger revalidation. Other property changes are ignored.
			if (_E.PropertyName == @"Value")
			{
				CopyPartVariables.ValidateCommands();
				this.LogTrace(@"InputDialog::Variable::PropertyChanged");
			}
		}

		private void OkButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
			// Copies with no original of the same Index and Channel are not written back.
			foreach (var VariableValue in CopyPartVariables)
            {
                var FoundVariable = OriginPartVariables.FirstOrDefault(_Value => _Value.Index == VariableValue.Index && _Value.Channel == VariableValue.Channel);
                if (FoundVariable != null)
                {
                    FoundVariable.ValueString = VariableValue.ValueString;
                }
            }

            // Setting the flag before Close means the OnClosing that Close raises skips the
            // confirmation prompt.
            if (!m_ClosingAsked)
            {
                m_ClosingAsked = true;
                Close();
            }
            // This runs after the values are written, both from the button and from the Yes answer
            // in OnClosing.
            OriginPartVariables.ValidateCommands();
		}

        /// <summary>
        /// Closing through this button still runs OnClosing, so unsaved changes are still
        /// confirmed.
        /// </summary>
        private void CancelButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            Close();
		}

		#endregion

		public event PropertyChangedEventHandler PropertyChanged
		{
			add { m_PropertyChanged += value; }
			remove { m_PropertyChanged -= value; }
		}

		protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
		{
			// Copying to a local means a handler removed between the null check and the call
			// cannot cause a null invocation.
			var propertyChanged = m_PropertyChanged;
			if (propertyChanged != null)
			{
				propertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
			}
		}
	}
}
