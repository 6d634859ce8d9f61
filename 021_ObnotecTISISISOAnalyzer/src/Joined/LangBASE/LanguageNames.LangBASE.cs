// Names the base languages' decoders use that exist nowhere else in the code base.
// Joined to what their names spell: string.Compare(text) (TMCISOLanguageBase.ReadEngravingParameters.cs) compares two parameter keys; the
// PTO M14x decoder (PtoLanguageBase.DecodeM14xPTOFunction.cs) reads a code element's address as its RawValue and a token's trimmed text;
// TMCISOLanguageBase.DecodeG962Function.cs reads a code element's value token as its first data item; a parameter is linked to the element
// it was read from (FunctionParameter.CodeElement); the word addresses of the PTO G953 decoder (PtoLanguageBase.AppendThreadMillingParameters.cs) and
// its T function are the texts their names spell.
// Hidden (not in the source; reading one throws, like the other hidden readers): the parameter characters of the PTO G938
// decoder (UserParameters.IsoLanguage.GlobalVarNNN, PtoLanguageBase.DecodeG938PTOFunction.cs) and the function names of the TMC G962
// decoder (H6LMC_FUNCTIONNAMES, TMCISOLanguageBase.DecodeG962Function.cs).
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    internal static class BaseLanguageElementNames
    {
        extension(string _Text)
        {
            /// <summary>Ordinal comparison of two parameter keys.</summary>
            internal bool Compare(string _Other) { return string.Equals(_Text, _Other, StringComparison.Ordinal); }
        }

        extension(CodeElement _Element)
        {
            /// <summary>The address of the element as the program gives it (<see cref="CodeElement.Key"/>).</summary>
            internal string RawValue { get { return _Element.Key.Value; } }

            /// <summary>The data items of the element: its value token (<see cref="CodeElement.Value"/>).</summary>
            internal IList<Token> Data { get { return new[] { _Element.Value }; } }
        }

        extension(Token _Token)
        {
            /// <summary>The text of the token (<see cref="Token.Value"/>) without surrounding white space.</summary>
            internal string Trim() { return _Token.Value.Trim(); }

            /// <summary>The text of the token (<see cref="Token.Value"/>).</summary>
            internal string Data { get { return _Token.Value; } }
        }

        extension(FunctionParameter _Parameter)
        {
            /// <summary>Links the parameter to the code element it was read from (<see cref="FunctionParameter.CodeElement"/>).</summary>
            internal void SetSyntaxAnalyserCodeElement(SyntaxAnalyserCodeElement _Element) { _Parameter.CodeElement = _Element.CodeElement; }
        }
    }

    /// <summary>Word addresses of the PTO thread milling cycle G953: each is the text its name spells.</summary>
    internal static class WordAddress
    {
        internal const string d = "d";
        internal const string d1 = "d1";
        internal const string d2 = "d2";
        internal const string f = "f";
        internal const string g1 = "g1";
        internal const string g41 = "g41";
        internal const string g42 = "g42";
        internal const string i = "i";
        internal const string k = "k";
        internal const string l1 = "l1";
        internal const string l3 = "l3";
        internal const string l4 = "l4";
        internal const string n1 = "n1";
        internal const string o2 = "o2";
    }

    /// <summary>Codes of the functions a decoder runs: each is the text its name spells.</summary>
    internal static class NamingFunctions
    {
        internal const string T = "T";
    }

    /// <summary>Function names of the TMC hexalobe cycle G962 (TMCISOLanguageBase.DecodeG962Function.cs): not in the source, reading one throws.</summary>
    internal static class H6LMC_FUNCTIONNAMES
    {
        private static string Hidden(string _Name) { throw new NotSupportedException("H6LMC_FUNCTIONNAMES." + _Name + " is not available."); }

        internal static string TOOL { get { return Hidden("TOOL"); } }
        internal static string BLOW_OFF_TIME { get { return Hidden("BLOW_OFF_TIME"); } }
        internal static string DAMPING_BLOCK_LENGTH { get { return Hidden("DAMPING_BLOCK_LENGTH"); } }
        internal static string LOBE_ANGLE { get { return Hidden("LOBE_ANGLE"); } }
        internal static string EXTRA_GASH_BOTTOM_ROUNDING { get { return Hidden("EXTRA_GASH_BOTTOM_ROUNDING"); } }
        internal static string GRINDING_WHEEL_ORIENTATION { get { return Hidden("GRINDING_WHEEL_ORIENTATION"); } }
        internal static string PERIPHERAL_WHEEL_RADIUS { get { return Hidden("PERIPHERAL_WHEEL_RADIUS"); } }
        internal static string ROUGHING_CYCLE_CALL { get { return Hidden("ROUGHING_CYCLE_CALL"); } }
    }

    /// <summary>Parameter characters of the PTO twister cycle G938 (PtoLanguageBase.DecodeG938PTOFunction.cs): not in the source, reading one throws.</summary>
    internal static class UserParameters
    {
        internal static class IsoLanguage
        {
            private static string Hidden(string _Name) { throw new NotSupportedException("UserParameters.IsoLanguage." + _Name + " is not available."); }

            internal static string GlobalVar877 { get { return Hidden("GlobalVar877"); } }
            internal static string GlobalVar878 { get { return Hidden("GlobalVar878"); } }
            internal static string GlobalVar882 { get { return Hidden("GlobalVar882"); } }
            internal static string GlobalVar885 { get { return Hidden("GlobalVar885"); } }
            internal static string GlobalVar886 { get { return Hidden("GlobalVar886"); } }
            internal static string GlobalVar893 { get { return Hidden("GlobalVar893"); } }
            internal static string GlobalVar896 { get { return Hidden("GlobalVar896"); } }
            internal static string GlobalVar897 { get { return Hidden("GlobalVar897"); } }
            internal static string GlobalVar898 { get { return Hidden("GlobalVar898"); } }
            internal static string GlobalVar902 { get { return Hidden("GlobalVar902"); } }
            internal static string GlobalVar906 { get { return Hidden("GlobalVar906"); } }
            internal static string GlobalVar908 { get { return Hidden("GlobalVar908"); } }
            internal static string GlobalVar917 { get { return Hidden("GlobalVar917"); } }
            internal static string GlobalVar921 { get { return Hidden("GlobalVar921"); } }
            internal static string GlobalVar924 { get { return Hidden("GlobalVar924"); } }
            internal static string GlobalVar925 { get { return Hidden("GlobalVar925"); } }
            internal static string GlobalVar928 { get { return Hidden("GlobalVar928"); } }
            internal static string GlobalVar933 { get { return Hidden("GlobalVar933"); } }
            internal static string GlobalVar934 { get { return Hidden("GlobalVar934"); } }
            internal static string GlobalVar938 { get { return Hidden("GlobalVar938"); } }
            internal static string GlobalVar940 { get { return Hidden("GlobalVar940"); } }
            internal static string GlobalVar942 { get { return Hidden("GlobalVar942"); } }
        }
    }
}
