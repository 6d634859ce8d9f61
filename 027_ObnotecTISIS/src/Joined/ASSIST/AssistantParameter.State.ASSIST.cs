// More of the names the assistants give the parameter's state. A true/false parameter (check box)
// holds its state in IsChecked; the choices are AllowedValues; the address is Key.
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAssistant
{
    public partial class AssistantParameter
    {
        /// <summary>Checks or unchecks the true/false parameter (IsChecked).</summary>
        public void SetValue(bool _Value)
        {
            IsChecked = _Value;
        }

        /// <summary>Checks or unchecks the true/false parameter (IsChecked).</summary>
        public void SetParameterValue(bool _Value)
        {
            IsChecked = _Value;
        }

        /// <summary>Checks or unchecks the true/false parameter (IsChecked).</summary>
        public void SetCurrentValue(bool _Value)
        {
            IsChecked = _Value;
        }

        /// <summary>The state of the true/false parameter (IsChecked), read as an object.</summary>
        public object ParameterCurrentValue
        {
            get { return IsChecked; }
        }

        /// <summary>Makes the value editable, with the given text as its text by default (DefaultText).</summary>
        public void SetEditable(string _DefaultText)
        {
            DefaultText = _DefaultText;
            IsEditable = true;
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> AssistantParameterList
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The choices of the value (AllowedValues).</summary>
        public List<AssistantParameterValue> _Values
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        /// <summary>The address of the programmed parameter (Key).</summary>
        public string CodeParameter
        {
            get { return Key; }
        }
    }
}
