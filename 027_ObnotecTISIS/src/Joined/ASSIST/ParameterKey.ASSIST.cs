// The key of an assistant parameter (AssistantParameter.ID / Id). Most assistants compare it with the number
// of the parameter (p.ID == 132590), others with its text (p.Id == "EnumColletBushing"): the key is the text,
// and it equals a number when the text is that number.
using System;
using System.Globalization;

namespace Obnotec.TISIS.ISOAssistant
{
    public readonly struct ParameterKey : IEquatable<ParameterKey>
    {
        private readonly string mText;

        public ParameterKey(string _Text)
        {
            mText = _Text;
        }

        public static implicit operator string(ParameterKey _Key)
        {
            return _Key.mText;
        }

        public static implicit operator ParameterKey(string _Text)
        {
            return new ParameterKey(_Text);
        }

        public static bool operator ==(ParameterKey _Key, int _Number)
        {
            return _Key.mText == _Number.ToString(CultureInfo.InvariantCulture);
        }

        public static bool operator !=(ParameterKey _Key, int _Number)
        {
            return !(_Key == _Number);
        }

        public static bool operator ==(ParameterKey _Key, string _Text)
        {
            return _Key.mText == _Text;
        }

        public static bool operator !=(ParameterKey _Key, string _Text)
        {
            return _Key.mText != _Text;
        }

        public bool Equals(ParameterKey _Other)
        {
            return mText == _Other.mText;
        }

        public override bool Equals(object _Other)
        {
            return (_Other is ParameterKey key && Equals(key)) || (_Other is string text && mText == text);
        }

        public override int GetHashCode()
        {
            return mText == null ? 0 : mText.GetHashCode();
        }

        public override string ToString()
        {
            return mText;
        }
    }
}
