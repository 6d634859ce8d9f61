using System;
using System.Collections.Generic;
using System.Globalization;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// The dialects (SyntaxAnalyzer/Language) name members of the token model, of the function tables and of the
    /// parameter keys by other names than those types declare; these join each name to the declared member or to the
    /// plain operation the name stands for.
    /// </summary>
    internal static class LanguageNames
    {
        extension(CodeElement _Element)
        {
            /// <summary>Address token (<see cref="CodeElement.Key"/>) under the name the dialects use.</summary>
            internal Token Address { get { return _Element.Key; } }

            /// <summary>Value text of the element (<see cref="CodeElement.Value"/>) under the name the dialects use.</summary>
            internal string Argument { get { return _Element.Value.Value; } }

            /// <summary>Value text of the element (<see cref="CodeElement.Value"/>) under the name the Asia 2-channel M70x treatment uses.</summary>
            internal string CodeElementValue { get { return _Element.Value.Value; } }

            /// <summary>Value token (<see cref="CodeElement.Value"/>) under the name the dialects use.</summary>
            internal Token Token() { return _Element.Value; }

            /// <summary>Value token (<see cref="CodeElement.Value"/>) under the name the dialects use.</summary>
            internal Token ForteToken() { return _Element.Value; }
        }

        extension(Token _Token)
        {
            /// <summary><see cref="Token.Type"/> under the name the dialects use.</summary>
            internal EnumTokenType TokenType { get { return _Token.Type; } set { _Token.Type = value; } }

            /// <summary><see cref="Token.Value"/> under the name the dialects use.</summary>
            internal string Literal { get { return _Token.Value; } }
        }

        extension(EnumTokenType)
        {
            /// <summary>A parameter that names a variable (<see cref="EnumTokenType.Variable"/>).</summary>
            internal static EnumTokenType ParameterCall_Variable { get { return EnumTokenType.Variable; } }

            /// <summary>A V call, which names a variable as well (<see cref="EnumTokenType.Variable"/>).</summary>
            internal static EnumTokenType ParameterCall_V { get { return EnumTokenType.Variable; } }

            /// <summary>A parameter given as an expression in braces (<see cref="EnumTokenType.Expression"/>).</summary>
            internal static EnumTokenType ParameterCall_Expression { get { return EnumTokenType.Expression; } }

            /// <summary>A comparison operation such as "!=5", which the tokenizer does not classify further (<see cref="EnumTokenType.Unidentified"/>).</summary>
            internal static EnumTokenType Parameter_Operation { get { return EnumTokenType.Unidentified; } }
        }

        extension(string _Text)
        {
            /// <summary>Case-insensitive comparison of two parameter keys.</summary>
            internal bool ICEquals(string _Other) { return string.Equals(_Text, _Other, StringComparison.OrdinalIgnoreCase); }

            /// <summary>Case-insensitive comparison of two parameter keys.</summary>
            internal bool EqualsCI(string _Other) { return string.Equals(_Text, _Other, StringComparison.OrdinalIgnoreCase); }

            /// <summary>Case-insensitive comparison of two parameter keys.</summary>
            internal bool UpperEq(string _Other) { return string.Equals(_Text, _Other, StringComparison.OrdinalIgnoreCase); }

            /// <summary>Case-insensitive test of the start of a parameter key.</summary>
            internal bool IgnoreCaseStartWith(string _Start) { return _Text != null && _Start != null && _Text.StartsWith(_Start, StringComparison.OrdinalIgnoreCase); }

            /// <summary>Ordinal comparison of two parameter keys.</summary>
            internal bool IsVariableTheSame(string _Other) { return string.Equals(_Text, _Other, StringComparison.Ordinal); }

            /// <summary>Ordinal comparison of two parameter keys.</summary>
            internal bool SameAs(string _Other) { return string.Equals(_Text, _Other, StringComparison.Ordinal); }

            /// <summary>Ordinal comparison of two parameter keys.</summary>
            internal bool IsEquals(string _Other) { return string.Equals(_Text, _Other, StringComparison.Ordinal); }

            /// <summary>Ordinal comparison of two parameter keys.</summary>
            internal bool IsEqualTo(string _Other) { return string.Equals(_Text, _Other, StringComparison.Ordinal); }

            /// <summary>Ordinal comparison of two parameter keys.</summary>
            internal bool EqualsWithFailOption(string _Other) { return string.Equals(_Text, _Other, StringComparison.Ordinal); }

            /// <summary>The text read as an integer, with the invariant culture.</summary>
            internal int ToInt32() { return int.Parse(_Text, CultureInfo.InvariantCulture); }

            /// <summary>The text read as an integer, with the invariant culture.</summary>
            internal int ToInt() { return int.Parse(_Text, CultureInfo.InvariantCulture); }

            /// <summary>The text read as a double, with the invariant culture.</summary>
            internal double ToDouble() { return double.Parse(_Text, CultureInfo.InvariantCulture); }
        }

        extension<TValue>(IDictionary<string, TValue> _Table)
        {
            /// <summary>Stores the entry under its key, replacing an entry already stored there.</summary>
            internal void SpecificAdd(string _Key, TValue _Value) { _Table[_Key] = _Value; }

            /// <summary>Stores the entry under its key, replacing an entry already stored there.</summary>
            internal void AddOrUpdateDictionary(string _Key, TValue _Value) { _Table[_Key] = _Value; }

            /// <summary>Stores the entry under its key, replacing an entry already stored there.</summary>
            internal void Fill(string _Key, TValue _Value) { _Table[_Key] = _Value; }

            /// <summary>Stores the entry under its key, replacing an entry already stored there.</summary>
            internal void SetParameter(string _Key, TValue _Value) { _Table[_Key] = _Value; }

            /// <summary>Stores the entry under its key, replacing an entry already stored there.</summary>
            internal void SetPropertyValue(string _Key, TValue _Value) { _Table[_Key] = _Value; }
        }

        extension(KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Entry)
        {
            /// <summary>Parameter key of a decoded entry (<see cref="KeyValuePair{TKey, TValue}.Key"/>).</summary>
            internal string GetParameter() { return _Entry.Key; }
        }
    }
}
