/*
 * Implements the interpreter function with help ident G990, which reads an input/output state from
 * five parameters: an I/O state, a block number, an optional output state, an input address and an
 * optional output address. The parameters are declared as attributed properties. Interprete checks
 * them and records every problem as an exception on a single InterpreterResult rather than
 * stopping at the first one. It then returns that result in a one-element list. Each address that
 * is given is formatted to text and passed to checkAddressFormat, which validates the bit digit
 * after the point. CreateInstance builds a separate instance for each function code element, so
 * parameter objects are not shared between call sites.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    [Function(Name = "ISOAnalyzerInputOutputStateReadingName", HelpIdent = "G990")]
    public partial class InputOutputStateReading : SimpleFunction
    {
        /// <summary>
        /// Backing fields for the parameter properties. The constructor fills all five, so a fresh
        /// instance never holds a null parameter.
        /// </summary>
        private FunctionParameter<int> inputOutputState;
        private FunctionParameter<int> blockNumber;
        private FunctionParameter<int> outputState;
        private FunctionParameter<double> inputAddress;
        private FunctionParameter<double> outputAddress;

        public InputOutputStateReading()
            : base()
        {
            // These are the display names from resources. The parameter attributes below carry
            // their own resource keys and line positions.
            this.InputOutputState = new FunctionParameter<int>(TISIS.ISOAnalyzer.Functions.MLanguageBase.Properties.Resources.G_InputOutputStateReadingInputOutputStateName);
            this.BlockNumber = new FunctionParameter<int>(TISIS.ISOAnalyzer.Functions.MLanguageBase.Properties.Resources.G_InputOutputStateReadingBlockNumberName);
            this.OutputState = new FunctionParameter<int>(TISIS.ISOAnalyzer.Functions.MLanguageBase.Properties.Resources.G_InputOutputStateReadingtOutputStateName);
            this.InputAddress = new FunctionParameter<double>(TISIS.ISOAnalyzer.Functions.MLanguageBase.Properties.Resources.G_InputOutputStateReadingInputAddressName);
            this.OutputAddress = new FunctionParameter<double>(TISIS.ISOAnalyzer.Functions.MLanguageBase.Properties.Resources.G_InputOutputStateReadingOutputAddressName);
        }

        /// <summary>
        /// Position 1 and not optional. Interprete reports an I_ParameterMissing exception when it
        /// is undefined.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerInputOutputStateReadingInputOutputStateName", Description = "ISOAnalyzerInputOutputStateReadingInputOutputStateDescription",
            LineOrder = 1)]
        public FunctionParameter<int> InputOutputState
        {
            get { return this.inputOutputState; }
            set { this.inputOutputState = value; }
        }

        [FunctionParameter(Name = "ISOAnalyzerInputOutputStateReadingBlockNumberName", Description = "ISOAnalyzerInputOutputStateReadingBlockNumberDescription",
           LineOrder = 2)]
        public FunctionParameter<int> BlockNumber
        {
            get { return this.blockNumber; }
            set { this.blockNumber = value; }
        }

        /// <summary>
        /// Optional. Interprete neither requires nor reads this parameter.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerInputOutputStateReadingtOutputStateName", Description = "ISOAnalyzerInputOutputStateReadingInputOutputStateDescription",
           LineOrder = 3, IsOptional = true)]
        public FunctionParameter<int> OutputState
        {
            get { return this.outputState; }
            set { this.outputState = value; }
        }

        [FunctionParameter(Name = "ISOAnalyzerInputOutputStateReadingInputAddressName", Description = "ISOAnalyzerInputOutputStateReadingFormatAddressDescription",
            LineOrder = 4)]
        public FunctionParameter<double> InputAddress
        {
            get { return this.inputAddress; }
            set { this.inputAddress = value; }
        }

        /// <summary>
        /// Optional. Its format is checked only when it is defined, and its absence adds no
        /// exception.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerInputOutputStateReadingOutputAddressName", Description = "ISOAnalyzerInputOutputStateReadingFormatAddressDescription",
            LineOrder = 5, IsOptional = true)]
        public FunctionParameter<double> OutputAddress
        {
            get { return this.outputAddress; }
            set { this.outputAddress = value; }
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Every outcome, including every exception, goes onto this one result, so callers
            // always receive a list holding exactly one element.
            List<InterpreterResult> _ResultList = new List<InterpreterResult>();
            InterpreterResult _FunctionResult = new InterpreterResult();
            _ResultList.Add(_FunctionResult);
            _FunctionResult.FunctionReference = this;
            _FunctionResult.ExecutionSetting = _InterpretationData.ExecutionSetting;
            // Each missing required parameter adds its own exception, tied to the function's code
            // element. Checking continues afterwards, so several missing parameters are all
            // reported in one pass.
            if (!this.InputOutputState.IsDefined)
            {
                List<InterpreterException> exceptions = _FunctionResult.Exceptions;
                InterpreterException exception;
                exception = new InterpreterException(Functions.MLanguageBase.Properties.Resources.I_ParameterMissing_Description, null);
                exception.SetContextFunction(this.CodeElement);
                exceptions.Add(exception);
            }
            if (!this.BlockNumber.IsDefined)
            {
                List<InterpreterException> exceptions = _FunctionResult.Exceptions;
                InterpreterException exception;
                exception = new InterpreterException(Functions.MLanguageBase.Properties.Resources.I_ParameterMissing_Description, null);
                exception.SetContextFunction(this.CodeElement);
                exceptions.Add(exception);
            }
            if (this.InputAddress.IsDefined)
            {
                // The numeric value is turned into text for the format check. The stored code
                // element is passed alongside so that a bit error points at the address token
                // itself, not at the whole function.
                double dValue = this.GetFunctionParameterValue<double>(this.InputAddress, _InterpretationData, _FunctionResult);
                string strInputAddress = CommonLanguageHelperClass.FormatRealToString(ref dValue, new());
                this.checkAddressFormat(this.InputAddress.GetStoredValue(), strInputAddress, _FunctionResult);
            }
            else
            {
                // The input address is required, so its absence is reported here instead of
                // skipping the check as is done for the output address.
                List<InterpreterException> exceptions = _FunctionResult.Exceptions;
                InterpreterException exception;
                exception = new InterpreterException(Functions.MLanguageBase.Properties.Resources.I_ParameterMissing_Description, null);
                exception.SetContextFunction(this.CodeElement);
                exceptions.Add(exception);
            }
            if (this.OutputAddress.IsDefined)
            {
                double dValue = this.GetFunctionParameterValue<double>(this.OutputAddress, _InterpretationData, _FunctionResult);
                string strOutputAddress = CommonLanguageHelperClass.FormatRealToString(ref dValue, new());
                this.checkAddressFormat(this.OutputAddress.GetStoredValue(), strOutputAddress, _FunctionResult);
            }

            // SetResult runs only after all checks, so the exceptions gathered above are already
            // on the result when it is finalised.
            _FunctionResult.SetResult(_InterpretationData.ExecutionSetting);
            return _ResultList;
        }

        private void checkAddressFormat(CodeElement _Address, string _AddressString, InterpreterResult _FunctionResult)
        {
            // Only strings that begin with AddressPreFix are examined. Any other text passes with
            // no exception.
            if (_AddressString.StartsWith(TISIS.ISOAnalyzer.Functions.MLanguageBase.Properties.Resources.AddressPreFix))
            {
                int iPosPoint;
                // If no point is found, IndexOf returns -1. The check below then holds, and the
                // whole string is taken as the bit part.
                iPosPoint = _AddressString.IndexOf(TISIS.ISOAnalyzer.Functions.MLanguageBase.Properties.Resources.LocationPoint);
                // This skips the check when the point is the last character, because there is then
                // no bit text to read.
                if (iPosPoint + 1 < _AddressString.Length)
                {
                    string strBit;
                    strBit = (_AddressString.Substring(iPosPoint + 1));
                    int iBit = strBit.ToNumber();
                    // The bit must be a single digit no greater than 7. For example, a bit part
                    // "12" fails on its length and "8" fails on its value, while "7" passes.
                    // Strings starting with InvalidBitAddressPreFix are rejected whatever their
                    // bit.
                    if (strBit.Length > 1 || iBit > 7 || _AddressString.StartsWith(TISIS.ISOAnalyzer.Functions.MLanguageBase.Properties.Resources.InvalidBitAddressPreFix))
                    {
                        List<InterpreterException> exceptions = _FunctionResult.Exceptions;
                        InterpreterException exception;
                        exception = new InterpreterException(Functions.MLanguageBase.Properties.Resources.I_AddressBitOutOfRange, null);
                        // This exception is attached to the address element, whereas
                        // missing-parameter exceptions use the function's CodeElement.
                        exception.SetCodeElementForException(_Address);
                        exceptions.Add(exception);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new instance bound to the given code element. Its parameters come fresh from
        /// the constructor, not from this instance.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            InputOutputStateReading funcInstance;
            funcInstance = new();
            funcInstance.SetCodeElement(_FunctionCodeElement);
            return funcInstance;
        }
    }
}
