using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Members the PTO/switching decoders (ISOLanguageBase.PtoFunctions.cs) and the threading decoders (PELDANIX ISOLanguageBase.DecodeCircularAndThreading.cs)
    /// call that no part of the class declares.
    /// </summary>
    public abstract partial class ISOLanguageBase
    {
        /// <summary>Level of the PTO stop when the stop does not reset it (a machine value not in the source).</summary>
        protected int LevelOneAxisPTOF { get { throw new NotSupportedException("Constant LevelOneAxisPTOF is not available."); } }

        /// <summary>Level of the switching axes when they are not synchronized (a machine value not in the source).</summary>
        protected int LevelTwoAxisPTOF { get { throw new NotSupportedException("Constant LevelTwoAxisPTOF is not available."); } }

        /// <summary>Level of the switching axes when they are not released (a machine value not in the source).</summary>
        protected int ReleaseLevelTwoAxisPTOF { get { throw new NotSupportedException("Constant ReleaseLevelTwoAxisPTOF is not available."); } }

        /// <summary>A code of the language's function tables (a code that makes a function of its own).</summary>
        private bool IsInterpretable(string _Code)
        {
            return _Code != null && this.functionsByContext.Values.Any(_Channel => _Channel.Values.Any(_Table => _Table.ContainsKey(_Code)));
        }

        /// <summary>Keywords of the PTO decoders (packed texts not in the source).</summary>
        private static class LanguageKeywords
        {
            internal static string Level { get { throw new NotSupportedException("Keyword Level is not available."); } }
            internal static string Support { get { throw new NotSupportedException("Keyword Support is not available."); } }
        }

        /// <summary>The axis words of a threading cycle go to the move as for every move (<see cref="DecodeMoveValues"/>).</summary>
        private void DecodeCommon(MoveFunction _Function, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element, ProgramContext _ProgramContext)
        {
            this.DecodeMoveValues(_Function, _Element, _ProgramContext);
        }

        /// <summary>
        /// Definitions of the threading parameters (tool path, threading option, length, ...): their address texts and default
        /// values are packed data not in the source, so reading one throws.
        /// </summary>
        private static class DictionaryInstance
        {
            internal static ParameterDefinition ltw_ParameterDefinition { get { return new ParameterDefinition("ltw"); } }
            internal static ParameterDefinition tho_ParameterDefinition { get { return new ParameterDefinition("tho"); } }
            internal static ParameterDefinition lts_ParameterDefinition { get { return new ParameterDefinition("lts"); } }
            internal static ParameterDefinition ltt_ParameterDefinition { get { return new ParameterDefinition("ltt"); } }
            internal static ParameterDefinition lte_ParameterDefinition { get { return new ParameterDefinition("lte"); } }
            internal static ParameterDefinition lti_ParameterDefinition { get { return new ParameterDefinition("lti"); } }
            internal static ParameterDefinition ltv_ParameterDefinition { get { return new ParameterDefinition("ltv"); } }
            internal static ParameterDefinition lth_ParameterDefinition { get { return new ParameterDefinition("lth"); } }
            internal static ParameterDefinition thd_ParameterDefinition { get { return new ParameterDefinition("thd"); } }
            internal static ParameterDefinition rle_ParameterDefinition { get { return new ParameterDefinition("rle"); } }
            internal static ParameterDefinition tha_ParameterDefinition { get { return new ParameterDefinition("tha"); } }
            internal static ParameterDefinition ltf_ParameterDefinition { get { return new ParameterDefinition("ltf"); } }
            internal static ParameterDefinition xc_ParameterDefinition { get { return new ParameterDefinition("xc"); } }
        }

        /// <summary>One threading parameter definition (its packed data is not in the source).</summary>
        private sealed class ParameterDefinition
        {
            private readonly string name;

            internal ParameterDefinition(string _Name) { this.name = _Name; }

            internal string Parameter { get { throw NotAvailable(); } }

            internal FunctionParameter<double> DefaultValue { get { throw NotAvailable(); } }

            internal string GetMessage(ParameterDefinitionAttribute.ParameterMessageOptions _Option) { throw NotAvailable(); }

            private NotSupportedException NotAvailable() { return new NotSupportedException("The definition of the threading parameter " + this.name + " is not available."); }
        }

        /// <summary>Messages of the parameter definitions.</summary>
        private static class ParameterDefinitionAttribute
        {
            internal enum ParameterMessageOptions
            {
                DecodeInvalidToolPathThreadingOption,
            }
        }

        /// <summary>A syntax error in the decomposition of a parameter (a repeated threading option).</summary>
        private sealed class SyntaxDecompositionException : SyntaxException
        {
            internal SyntaxDecompositionException(string _Message, object[] _Values) : base(_Message, _Values) { }
        }

        /// <summary>The syntax errors of the language (<see cref="SyntaxErrors"/>).</summary>
        private ExecutionErrors ExecationContext { get { return new ExecutionErrors(this); } }

        private sealed class ExecutionErrors
        {
            private readonly ISOLanguageBase language;

            internal ExecutionErrors(ISOLanguageBase _Language) { this.language = _Language; }

            internal void AddException(SyntaxException _Exception) { this.language.SyntaxErrors.Add(_Exception); }
        }
    }

    /// <summary>Operators and names the base language's decoders use on the token model.</summary>
    internal static class BaseLanguageTokenNames
    {
        extension(CodeElement)
        {
            /// <summary>Whether the element's number (its value) differs from the given number.</summary>
            public static bool operator !=(CodeElement _Element, int _Number) { return !(_Element == _Number); }

            /// <summary>Whether the element's number (its value) is the given number.</summary>
            public static bool operator ==(CodeElement _Element, int _Number)
            {
                double l_Value;
                return _Element != null && double.TryParse(_Element.Value.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out l_Value) && l_Value == _Number;
            }

            /// <summary>Whether the element is written as the given instruction (address and value, e.g. "G331").</summary>
            public static bool operator ==(CodeElement _Element, string _Instruction) { return _Element != null && _Element.Key.Value + _Element.Value.Value == _Instruction; }

            /// <summary>Whether the element is not written as the given instruction.</summary>
            public static bool operator !=(CodeElement _Element, string _Instruction) { return !(_Element == _Instruction); }
        }

        extension(Token _Token)
        {
            /// <summary>The text of the token.</summary>
            internal string ToInstructionString() { return _Token.Value; }
        }

        extension(string _Text)
        {
            /// <summary>Whether the text is made of digits only.</summary>
            internal bool IsJustNumber() { return !string.IsNullOrEmpty(_Text) && _Text.All(char.IsDigit); }
        }

        extension(SyntaxAnalyserCodeElement _Element)
        {
            /// <summary>Whether the element is a node of the given kind (a function node holds a code word).</summary>
            internal bool ofType(NodeType _Type) { return _Element.CodeElement != null && _Element.CodeElement.Type == EnumCodeElementType.Code; }
        }

        extension(SyntaxException _Exception)
        {
            /// <summary>The element the error is about.</summary>
            internal void SetErrorInformationItem(CodeElement _Element) { _Exception.CodeElement = _Element; }
        }
    }

    /// <summary>Kinds of syntax node; a function node is an element that holds a code word.</summary>
    internal enum NodeType
    {
        FUNCTION,
    }
}
