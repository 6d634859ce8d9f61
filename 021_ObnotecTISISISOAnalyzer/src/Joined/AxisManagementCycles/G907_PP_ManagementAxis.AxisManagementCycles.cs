// Members the post-processor form of G907 (G907_PP_ManagementAxis) calls on itself: the binding to its code element,
// the opening and closing of the cycle, the letter test and reads, the interpreter's current code element, the code
// items its messages carry, and the two AppendMessage forms (a message with the offending words, and the instruction
// block of three codes that G907 writes as a variable and the other post-processor cycles write as ThreeMCode).
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G907_PP_ManagementAxis
    {
        /// <summary>Binds the new instance to the code element (and its block) it was created from (<see cref="Functions.SimpleFunction.Initialize"/>).</summary>
        private void Copy(CodeElement _FunctionCodeElement) { Initialize(_FunctionCodeElement); }

        /// <summary>Opens the cycle (<see cref="Macros.MacroFunctionBase.PushModalState"/>), as InitInterpreteFunction does in G949_PP.</summary>
        private void BeginInterpretation() { PushModalState(); }

        /// <summary>Closes the post-processor cycle (<see cref="Macros.MacroFunctionBase.PopModalState_PP"/>).</summary>
        private void EndInterpretation() { PopModalState_PP(); }

        /// <summary>True when the letter was programmed in the block (<see cref="Macros.MacroFunctionBase.ParameterHasValue"/>).</summary>
        private bool ExistParameter(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>
        /// Text of the word with the given letter in the block of <paramref name="_CodeElement"/> (e.g. "X1"), as it is
        /// written; empty when the block has no such word.
        /// </summary>
        private string GetCodeElementFromKey(string _Key, CodeElement _CodeElement)
        {
            if (_CodeElement == null || _CodeElement.Block == null || _CodeElement.Block.CodeElements == null)
                return string.Empty;
            CodeElement word = _CodeElement.Block.CodeElements.FirstOrDefault(_Element => _Element.Key != null && _Element.Key.Value == _Key);
            return word == null ? string.Empty : word.Key.Value + word.Value.Value;
        }

        /// <summary>Code element the interpreter is processing (<see cref="Interpreter.Data.InterpretationDataGeneral.CurrentProcessingCodeElement"/>).</summary>
        private CodeElement InterpreterContext
        {
            get { return this.InterpretationDataGeneral.CurrentProcessingCodeElement; }
        }

        /// <summary>Word of a message: the letter with its value, in the function's block.</summary>
        private CodeElement NewValueCodeItem(string _Key, int _Value) { return new CodeElement(_Key, _Value, this.Block); }

        /// <summary>Word of a message that is a letter (or text) alone.</summary>
        private CodeElement NewTextCodeItem(string _Text)
        {
            CodeElement item = new CodeElement();
            item.Key.Value = _Text;
            item.Value.Value = string.Empty;
            item.Block = this.Block;
            return item;
        }

        /// <summary>
        /// Adds the message <paramref name="_Message"/> (a <see cref="TokenMessages"/> value, whose name is the
        /// localization key) to the function's result with the words gathered in <paramref name="_Items"/>; the
        /// interpretation goes on (<see cref="Macros.MacroFunctionBase.SetWarning"/>).
        /// </summary>
        private void AppendMessage(int _Message, CodeElement _Items)
        {
            List<object> values = _Items == null ? null : CodeElementItems.Items(_Items).Select(_Item => (object)(_Item.Key.Value + _Item.Value.Value)).ToList();
            SetWarning(((TokenMessages)_Message).ToString(), values);
        }

        /// <summary>Instruction block of the option: its three codes in one block (<see cref="Macros.MacroFunctionBase.ThreeMCode"/>).</summary>
        private void AppendMessage(int _FirstCode, int _SecondCode, int _ThirdCode, double? _Delay) { ThreeMCode(_FirstCode, _SecondCode, _ThirdCode, _Delay); }

        /// <summary>Integer letter read (<see cref="InterpreterRuntime.ParameterLoader.Apply"/>).</summary>
        private void ReadParameter(ref int _Value, string _Letter, bool? _Optional, bool? _Abso, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue)
        {
            InterpreterRuntime.ParameterLoader.Apply(this, ref _Value, _Letter, _Optional, _Abso, _DefaultValue, _MinimalValue, _MaximalValue);
        }

        /// <summary>Real letter read (<see cref="InterpreterRuntime.MacroBlockWriter.Invoke"/>).</summary>
        private void ReadParameter(ref double _Value, string _Letter, bool? _Optional, bool? _Abso, bool? _Inch, bool? _Round, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue)
        {
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref _Value, _Letter, _Optional, _Abso, _Inch, _Round, _DefaultValue, _MinimalValue, _MaximalValue);
        }
    }

    /// <summary>Messages of the G907 post-processor cycle; each name is the localization key of its text.</summary>
    internal enum TokenMessages
    {
        Axis_BlockFail,
        Axis_BlockFail_ZeroFour,
        Generic_PanelUncoupling,
    }

    /// <summary>
    /// A code element used as the list of words a message carries: the words are kept in the element's block
    /// (<see cref="Block.CodeElements"/>).
    /// </summary>
    internal static class CodeElementItems
    {
        /// <summary>Adds the word to the element's list.</summary>
        internal static void AddItem(this CodeElement _Element, CodeElement _Item)
        {
            if (_Element.Block == null)
                _Element.Block = new Block();
            _Element.Block.CodeElements.Add(_Item);
        }

        /// <summary>Adds the word to the list of <paramref name="_Owner"/>.</summary>
        internal static void AddItem(this CodeElement _Element, CodeElement _Owner, CodeElement _Item)
        {
            _Owner.AddItem(_Item);
        }

        /// <summary>Words of the list.</summary>
        internal static IEnumerable<CodeElement> Items(CodeElement _Element)
        {
            return _Element.Block == null ? Enumerable.Empty<CodeElement>() : _Element.Block.CodeElements;
        }
    }
}
