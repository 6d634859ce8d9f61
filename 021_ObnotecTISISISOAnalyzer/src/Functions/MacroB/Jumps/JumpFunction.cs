/*
 * Interprets a MacroB jump. On the first pass it reads a label number from the code text, asks the
 * interpretation data whether that label can be reached and where it is, and picks the matching
 * function from JumpFunctions as the target. Every pass then makes that target the actual function
 * and counts the pass, so later passes reuse the first choice without searching again. Labels that
 * are missing or have no match are reported in the single result it returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.MacroB.Jumps
{
    public partial class JumpFunction : JumpFunctionBase
    {
        private EnumTypeJumpFunction _TypeJumpFunction;
        public EnumTypeJumpFunction TypeJumpFunction
        {
            get { return _TypeJumpFunction; }
            set { _TypeJumpFunction = value; }
        }

        private string _LabelNumber;
        public string LabelNumber
        {
            get { return _LabelNumber; }
            set { _LabelNumber = value; }
        }


        /// <summary>
        /// These are the candidate targets. One is chosen when its LabelNumber string equals the
        /// position the search found, so position 20 matches "20" but not "020".
        /// </summary>
        private List<JumpFunction> _JumpFunctions;
        public List<JumpFunction> JumpFunctions
        {
            get { return _JumpFunctions; }
            set { _JumpFunctions = value; }
        }


        public JumpFunction()
            : base()
        {
            this.TypeJumpFunction = EnumTypeJumpFunction.IF;
            this.NumberOfPass = 0;
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            List<InterpreterResult> retValues = new List<InterpreterResult>();
            InterpreterResult retValue = new InterpreterResult();
            retValue.Function = this;
            retValue.InitialFunction = _InterpretationData.ActualFunction;

            // Label lookup runs only while the pass count is zero, which means once until Reset is
            // called.
            if (this.NumberOfPass == 0)
            {
                // If the code has no marker, nothing is searched and NextFunction keeps its
                // current value, which is null for a new instance.
                int indexL = this.Code.IndexOf(_MACC_VALUE_L);

                if (indexL >= 0)
                {
                    // The label number is the text starting one character after the marker. Text
                    // that is not an integer makes Convert.ToInt32 throw.
                    int numLabel = Convert.ToInt32(this.Code.Substring(indexL + 1));

                    bool labelFound = _InterpretationData.ChannelsData[_InterpretationData.ChannelID].LinesLabelFound.ContainsKey(numLabel);

                    if (_InterpretationData.IsLabelReachable(numLabel, labelFound))
                    {
                        int labelPosition = (int)_InterpretationData.SearchLabel(numLabel, 0d, true, labelFound);
                        this.NextFunction = this.JumpFunctions.FirstOrDefault(cc => cc.LabelNumber == labelPosition.ToString());

                        // A reachable label with no matching candidate is reported as not found in
                        // a closed block. It is an error when GenerateException is set and a
                        // warning otherwise, and the check below then adds a LabelNotFound error
                        // as well.
                        if (this.NextFunction == null)
                        {
                            var codeElements = new List<object> { labelPosition };
                            if (_InterpretationData.Options.GenerateException)
                            {
                                List<InterpreterException> exceptions = retValue.Errors;
                                InterpreterException interpreterException = new InterpreterException("Interpreter_Message_LabelNotFoundInClosedBlock",
                                                                                                     string.Join(" ; ", codeElements));
                                interpreterException.AddFunction(this.Code);
                                exceptions.Add(interpreterException);
                            }
                            else
                            {
                                List<InterpreterException> warnings = retValue.Warnings;
                                InterpreterException warning = new InterpreterException("Interpreter_Message_LabelNotFoundInClosedBlock",
                                                                                                     string.Join(" ; ", codeElements));
                                warning.AddFunction(this.Code);
                                warnings.Add(warning);
                            }
                        }
                    }

                    // This tests the property instead of the search outcome, so it also catches an
                    // unreachable label. In both cases the result gets a LabelNotFound error that
                    // names the parsed label number.
                    if (this.NextFunction == null)
                    {
                        var codeElements = new List<object> { numLabel };
                        List<InterpreterException> exceptions = retValue.Errors;
                        InterpreterException interpreterException = new InterpreterException("Interpreter_Message_LabelNotFound",
                                                                                             string.Join(" ; ", codeElements));
                        interpreterException.AddFunction(this.Code);
                        exceptions.Add(interpreterException);
                    }
                }

            }

            // This runs on every pass and moves control to NextFunction, which may be null.
            // FinalFunction below then reports where control went.
            _InterpretationData.SetActualFunction(this.NextFunction);

            this.NumberOfPass++;

            retValue.FinalFunction = _InterpretationData.ActualFunction;

            retValues.Add(retValue);

            return retValues;
        }

        /// <summary>
        /// The new instance is built only from the code element, so it has no JumpFunctions or
        /// NextFunction until they are assigned.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            JumpFunction retInstance = new JumpFunction();
            retInstance.InitFunction(_FunctionCodeElement);

            return retInstance;
        }
    }
}
