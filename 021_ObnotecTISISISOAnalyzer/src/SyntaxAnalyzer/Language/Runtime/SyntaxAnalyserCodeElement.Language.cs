using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    /// <summary>
    /// Names under which the dialects (SyntaxAnalyzer/Language) read the wrapped code element and set the processed flag
    /// declared in SyntaxAnalyserCodeElement.cs. A dialect decoder reads a parameter from the element and then marks the
    /// element as handled, so that GetFunctions does not turn it into a function of its own.
    /// </summary>
    public partial class SyntaxAnalyserCodeElement
    {
        #region The wrapped code element

        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Token { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Value { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Content { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Id { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement RightOperand { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement ElementValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Data { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Text { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Code { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement CodeElementValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Parameter { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement StringValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Literal { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement LinesOfTxt { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement IntValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement InitialLexeme { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement FunctionParameterStructure { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement CodeElementRawString { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement SingleValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement SemanticValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement MinorXCellPosition { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement ElementBody { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement CommandText { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement CodeValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement CharValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement CharAddress { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement AddressValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement ParameterValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement ElementAsString { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement CodeName { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement mValueString { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement ValueList { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement MatchedText { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Expression { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement DecodedParameters { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement CodeResult { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement CodeElementValues { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement CharacterStream { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement CompleteValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement SyntaxTreeElement { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement StringData { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement ISOLanguageString { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement DecValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Numeric { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Evaluation { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Evaluate { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Context { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement CodeContent { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Variable { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement value { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement UIParameterValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement SubValues { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Command { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement AsInteger { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement AssignedValue { get { return this.CodeElement; } }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement ConcatenatedExpression { get { return this.CodeElement; } }

        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement GetValue() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use; the type argument is the one the caller parses it as.</summary>
        public CodeElement GetValue<T>() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement GetAddressAddendum() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement GetCodeWord() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement GetCode() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement GetAliasDependentParameterValue() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement GenerateCode() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement ToInt() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement Clone() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement AsArgumentList() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement GetValueNamed() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement GetNumericValue() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement EvaluateToDouble() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement ToInstructionString() { return this.CodeElement; }
        /// <summary><see cref="CodeElement"/> under the name the dialects use.</summary>
        public CodeElement GetDecimalValue() { return this.CodeElement; }

        /// <summary>The wrapped code element, as the one-element sequence the dialects take the first of.</summary>
        public IEnumerable<CodeElement> Values { get { return new[] { this.CodeElement }; } }
        /// <summary>The wrapped code element, as the one-element sequence the dialects take the first of.</summary>
        public IEnumerable<CodeElement> Children { get { return new[] { this.CodeElement }; } }
        /// <summary>The wrapped code element, as the one-element sequence the dialects take the first of.</summary>
        public IEnumerable<CodeElement> GetParameters() { return new[] { this.CodeElement }; }
        /// <summary>This element, as the one-element sequence the dialects take the first of.</summary>
        public IEnumerable<SyntaxAnalyserCodeElement> Tokens { get { return new[] { this }; } }
        /// <summary>This element, as the one-element sequence the dialects take the first of.</summary>
        public IEnumerable<SyntaxAnalyserCodeElement> Words { get { return new[] { this }; } }
        /// <summary>This element, under the name the dialects use.</summary>
        public SyntaxAnalyserCodeElement FirstChild { get { return this; } }
        /// <summary>This element, under the name the dialects use.</summary>
        public SyntaxAnalyserCodeElement PhysicalComponent { get { return this; } }

        #endregion

        #region The address of the wrapped code element

        /// <summary>Address (key) text of the wrapped code element, under the name the dialects use.</summary>
        public string Key { get { return this.CodeElement.Key.Value; } }
        /// <summary>Address (key) text of the wrapped code element, under the name the dialects use.</summary>
        public string Address { get { return this.CodeElement.Key.Value; } }
        /// <summary>Address (key) text of the wrapped code element, under the name the dialects use.</summary>
        public string Keyword { get { return this.CodeElement.Key.Value; } }
        /// <summary>Address (key) text of the wrapped code element, under the name the dialects use.</summary>
        public string AddressText { get { return this.CodeElement.Key.Value; } }
        /// <summary>Address (key) text of the wrapped code element, under the name the dialects use.</summary>
        public string ElementName { get { return this.CodeElement.Key.Value; } }
        /// <summary>Address (key) text of the wrapped code element, under the name the dialects use.</summary>
        public string Adress { get { return this.CodeElement.Key.Value; } }
        /// <summary>Address (key) text of the wrapped code element, under the name the dialects use.</summary>
        public string Name { get { return this.CodeElement.Key.Value; } }
        /// <summary>Address (key) text of the wrapped code element, under the name the dialects use.</summary>
        public string Identifier { get { return this.CodeElement.Key.Value; } }
        /// <summary>Address (key) text of the wrapped code element, under the name the dialects use.</summary>
        public string mGlobalCharacterName { get { return this.CodeElement.Key.Value; } }
        /// <summary>Address (key) text of the wrapped code element, under the name the dialects use.</summary>
        public string GetMnemonic() { return this.CodeElement.Key.Value; }

        /// <summary>Address and value text of the wrapped code element together, as written in the program (for example "G4068").</summary>
        public string ElementContent { get { return this.CodeElement.Key.Value + this.CodeElement.Value.Value; } }
        /// <summary>Address and value text of the wrapped code element together, as written in the program.</summary>
        public string GenericText { get { return this.CodeElement.Key.Value + this.CodeElement.Value.Value; } }
        /// <summary>Value text of the wrapped code element.</summary>
        public object TiscrString { get { return this.CodeElement.Value.Value; } }

        /// <summary>Line of the block the wrapped code element belongs to.</summary>
        public int LineNumber { get { return this.CodeElement.Block != null ? this.CodeElement.Block.Line : 0; } }

        #endregion

        #region The processed flag

        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsUsed { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsDecoded { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsInterpreted { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsProcessed { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool Used { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool Visited { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsValid { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool Checked { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool Decoded { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsCommandFullyDecoded { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool ValidFunctionParameter { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool Interpreted { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsIdentifiedByTheInterpreter { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsGeometry { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsCommand { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool Executed { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsAlreadyParsedInFunction { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool ProcessedCode { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsTouched { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsAnalyzed { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsAlreadyInterpreted { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool CompleteSubstitution { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool Recognized { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool LabelConfirmed { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool Instantiated { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool SemanticAnalyzed { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsActive { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IgnoreError { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool SyntaxAnalyserParameterDecoded { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool ProgramModalOptionSet { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool BlockExecutableState { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool ReferencedObject { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool ParameterAlreadyInstanciated { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsProgrammed { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsConstValue { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsParsed { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool Treated { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsTreated { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool VirtualAxis { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsHandled { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool PrintEntry { get { return this.Processed; } set { this.Processed = value; } }
        /// <summary><see cref="Processed"/> under the name the dialects use.</summary>
        public bool IsMachiningPath { get { return this.Processed; } set { this.Processed = value; } }

        /// <summary>Sets <see cref="Processed"/>.</summary>
        public void SetDone(bool _Processed) { this.Processed = _Processed; }
        /// <summary>Sets <see cref="Processed"/>.</summary>
        public void SetFlag(bool _Processed) { this.Processed = _Processed; }
        /// <summary>Sets <see cref="Processed"/>.</summary>
        public void SetFragmentEnd(bool _Processed) { this.Processed = _Processed; }

        #endregion
    }
}
