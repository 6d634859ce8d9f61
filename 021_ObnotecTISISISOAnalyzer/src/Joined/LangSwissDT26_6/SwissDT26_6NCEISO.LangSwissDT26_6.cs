// Members the SwissDT26_6 dialect (SyntaxAnalyzer/Language/SwissDT26_6/SwissDT26_6NCEISO.*.cs) calls on itself under names
// it does not declare. Throwing (target not determined): SwissDT26_6NCEISO.DecodeProgramInitialisationCuttingC1,
// SwissDT26_6NCEISO.GetDataProvider, SettingsDataProvider.GetSettingValue.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    public partial class SwissDT26_6NCEISO
    {
        #region G805 (SwissDT26_6NCEISO.DecodeG805Function.cs)

        /// <summary>
        /// An address of the G805 (turbo variables) block: its code text is the resource of the same number (as the cut
        /// initialisation decoder reads 4852, 4855 ... through StringResources), its default the parameter under that code.
        /// </summary>
        private sealed class G805Code
        {
            private readonly int m_Id;

            internal G805Code(int _Id)
            {
                this.m_Id = _Id;
            }

            /// <summary>The code text the block keys are compared with.</summary>
            public static implicit operator string(G805Code _Code)
            {
                return GetCodeConstants(_Code.m_Id);
            }

            /// <summary>The parameter a block did not give, under its code (as InstanceHolder0745 makes it).</summary>
            internal FunctionParameter<T> GetDefaultValue<T>()
            {
                return new FunctionParameter<T>(GetCodeConstants(this.m_Id));
            }
        }

        private static G805Code CODE_G805_4852 { get { return new G805Code(4852); } }
        private static G805Code CODE_G805_4855 { get { return new G805Code(4855); } }
        private static G805Code CODE_G805_9089 { get { return new G805Code(9089); } }
        private static G805Code CODE_G805_8338 { get { return new G805Code(8338); } }
        private static G805Code CODE_G805_9074 { get { return new G805Code(9074); } }
        private static G805Code CODE_G805_9077 { get { return new G805Code(9077); } }
        private static G805Code CODE_G805_9080 { get { return new G805Code(9080); } }
        private static G805Code CODE_G805_7801 { get { return new G805Code(7801); } }
        private static G805Code CODE_G805_9003 { get { return new G805Code(9003); } }
        private static G805Code CODE_G805_2879 { get { return new G805Code(2879); } }
        private static G805Code CODE_G805_2873 { get { return new G805Code(2873); } }
        private static G805Code CODE_G805_3165 { get { return new G805Code(3165); } }

        #endregion

        /// <summary>Whether the block gave the parameter a value (as ISOLanguageBase's IsNumber, which is private there).</summary>
        private static bool IsNumber(FunctionParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }

        /// <summary>The decoder of the cut initialisation (G800 cut codes): <see cref="LoadFunctionParameters"/>.</summary>
        private void AddCutCodes(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            this.LoadFunctionParameters(_Function, _SyntaxCodeElements, _ProgramContext);
        }

        /// <summary>Whether a parameter read as text was given: it holds a non-empty text.</summary>
        private static bool IsStringParameterActiveInFunction(FunctionParameter _Parameter)
        {
            return SwissDT26_6NCEISOTexts.TextOf(_Parameter).Length != 0;
        }

        /// <summary>The shared decoder of the cutting channel's program initialisation (G900 C1) for an option: not determined.</summary>
        private static void DecodeProgramInitialisationCuttingC1(ProgramInitialisationCuttingC1 _Function, string _Option)
        {
            throw new NotSupportedException("DecodeProgramInitialisationCuttingC1: target not determined");
        }

        /// <summary>The provider of the machine settings the decoders take their defaults from: not determined.</summary>
        private SettingsDataProvider GetDataProvider()
        {
            throw new NotSupportedException("GetDataProvider: target not determined");
        }

        /// <summary>The machine settings the decoders take defaults from (<see cref="GetDataProvider"/>).</summary>
        private sealed class SettingsDataProvider
        {
            internal FunctionParameter<T> GetSettingValue<T>(string _Setting)
            {
                throw new NotSupportedException("SettingsDataProvider.GetSettingValue: target not determined");
            }
        }
    }

    /// <summary>
    /// The text of a parameter, as SwissDT26_6NCEISO.PartPickOffAndPolygoning.cs tests and compares it (<c>string.IsNullOrEmpty(parameter)</c>,
    /// <c>string.Compare(text, parameter)</c>): the text of the word the parameter was read from.
    /// </summary>
    internal static class SwissDT26_6NCEISOTexts
    {
        /// <summary>The text written for the parameter; empty when there is none.</summary>
        internal static string TextOf(FunctionParameter _Parameter)
        {
            if (_Parameter == null || _Parameter.CodeElement == null || _Parameter.CodeElement.Value == null || _Parameter.CodeElement.Value.Value == null)
                return string.Empty;
            return _Parameter.CodeElement.Value.Value;
        }

        extension(string)
        {
            /// <summary>True when no text was written for the parameter.</summary>
            public static bool IsNullOrEmpty(FunctionParameter _Parameter) { return string.IsNullOrEmpty(TextOf(_Parameter)); }

            /// <summary>Compares a text with the text written for the parameter.</summary>
            public static int Compare(string _Text, FunctionParameter _Parameter) { return string.Compare(_Text, TextOf(_Parameter)); }

            /// <summary>Compares the text written for the parameter with a text.</summary>
            public static int Compare(FunctionParameter _Parameter, string _Text) { return string.Compare(TextOf(_Parameter), _Text); }
        }

        extension(CodeElement _Element)
        {
            /// <summary>The element a parameter is read from (SwissDT26_6NCEISO.DecodeG960AndG900Functions.cs reads the parameter of its first word).</summary>
            public CodeElement OptionId { get { return _Element; } }
        }
    }
}
