// A choice compared with a text or a code number (oState.Value == "1", direction.Value != 0) compares its Value;
// compared with null it stays a reference check. Passed where text is parsed (bool.Parse) it gives its Value.
using System;
using System.Globalization;

namespace Obnotec.TISIS.ISOAssistant
{
    public partial class AssistantParameterValue
    {
        public static bool operator ==(AssistantParameterValue _Choice, string _Text)
        {
            if (_Text == null) return ReferenceEquals(_Choice, null);
            return !ReferenceEquals(_Choice, null) && string.Equals((string)_Choice.Value, _Text);
        }

        public static bool operator !=(AssistantParameterValue _Choice, string _Text)
        {
            return !(_Choice == _Text);
        }

        public static bool operator ==(AssistantParameterValue _Choice, int _Number)
        {
            decimal number;
            return !ReferenceEquals(_Choice, null)
                && decimal.TryParse((string)_Choice.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out number)
                && number == _Number;
        }

        public static bool operator !=(AssistantParameterValue _Choice, int _Number)
        {
            return !(_Choice == _Number);
        }

        public static implicit operator ReadOnlySpan<char>(AssistantParameterValue _Choice)
        {
            return ReferenceEquals(_Choice, null) ? null : (string)_Choice.Value;
        }
    }
}
