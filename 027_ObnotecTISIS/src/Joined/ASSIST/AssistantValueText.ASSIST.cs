// The value of an assistant choice (AssistantParameterValue.Value): kept as the programmed text; numbers assigned to it
// (mode codes 0, 1, 0.0M ...) are stored as their invariant text, and it reads back as that text.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Obnotec.TISIS.ISOAssistant
{
    [TypeConverter(typeof(AssistantValueTextConverter))]
    public struct AssistantValueText : IEquatable<AssistantValueText>
    {
        private readonly string mText;

        public AssistantValueText(string _Text)
        {
            mText = _Text;
        }

        public static implicit operator AssistantValueText(string _Text) { return new AssistantValueText(_Text); }
        public static implicit operator AssistantValueText(int _Number) { return new AssistantValueText(_Number.ToString(CultureInfo.InvariantCulture)); }
        public static implicit operator AssistantValueText(decimal _Number) { return new AssistantValueText(_Number.ToString(CultureInfo.InvariantCulture)); }
        public static implicit operator AssistantValueText(double _Number) { return new AssistantValueText(_Number.ToString(CultureInfo.InvariantCulture)); }
        public static implicit operator string(AssistantValueText _Value) { return _Value.mText; }

        public static bool operator ==(AssistantValueText _A, AssistantValueText _B) { return string.Equals(_A.mText, _B.mText); }
        public static bool operator !=(AssistantValueText _A, AssistantValueText _B) { return !string.Equals(_A.mText, _B.mText); }

        public bool Equals(AssistantValueText _Other) { return string.Equals(mText, _Other.mText); }
        public override bool Equals(object _Obj) { return _Obj is AssistantValueText v ? Equals(v) : (_Obj is string s && string.Equals(mText, s)); }
        public override int GetHashCode() { return mText != null ? mText.GetHashCode() : 0; }
        public override string ToString() { return mText; }
    }

    /// <summary>Lets bindings and XAML read and write the value as its text.</summary>
    public sealed class AssistantValueTextConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext _Context, Type _SourceType)
        {
            return _SourceType == typeof(string) || base.CanConvertFrom(_Context, _SourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext _Context, Type _DestinationType)
        {
            return _DestinationType == typeof(string) || base.CanConvertTo(_Context, _DestinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext _Context, CultureInfo _Culture, object _Value)
        {
            if (_Value == null || _Value is string)
            {
                return new AssistantValueText((string)_Value);
            }
            return base.ConvertFrom(_Context, _Culture, _Value);
        }

        public override object ConvertTo(ITypeDescriptorContext _Context, CultureInfo _Culture, object _Value, Type _DestinationType)
        {
            if (_DestinationType == typeof(string) && _Value is AssistantValueText)
            {
                return ((AssistantValueText)_Value).ToString();
            }
            return base.ConvertTo(_Context, _Culture, _Value, _DestinationType);
        }
    }
}
