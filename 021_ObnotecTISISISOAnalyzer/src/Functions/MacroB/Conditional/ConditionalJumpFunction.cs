/*
 * Evaluates a conditional jump while a program is interpreted. Condition has variable values and
 * then numeric values substituted into it, and the resulting text is evaluated as a nullable
 * double. A result within 1e-6 of zero sets JumpLabel to LabelNumber; any other result advances
 * this instance's LineIndex. JumpLabel is cleared first, so it stays null when Condition is empty,
 * when evaluation yields null, or when evaluation throws. Some shapes of Variables also attach a
 * begin exception whose code depends on whether the result was zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using ExpressionInterpreter;
using ExpressionInterpreter.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;


namespace Obnotec.TISIS.ISOAnalyzer.Functions.MacroB.Conditional
{

    /// <summary>
    /// Representa una llamada or salto condicional en la máquina
    /// </summary>
    public partial class ConditionalJumpFunction : JumpFunctionBase
    {
        private string _Condition;
        private int[] _Variables;
        private EnumConditionType _ConditionType;
        private string _LabelNumber;

        /// <summary>
        /// Starts with LineIndex 0, GreaterThan and an empty Variables array, so the Length checks
        /// in Interprete have an array to read on a fresh instance.
        /// </summary>
        public ConditionalJumpFunction()
            : base()
        {
            this.SetLineIndex(0);
            this.ConditionType = EnumConditionType.GreaterThan;
            this.Variables = new int[] { };
        }

        public string Condition
        {
            get { return _Condition; }
            set { _Condition = value; }
        }

        public int[] Variables
        {
            get { return _Variables; }
            set { _Variables = value; }
        }

        public EnumConditionType ConditionType
        {
            get { return _ConditionType; }
            set { _ConditionType = value; }
        }

        public string LabelNumber
        {
            get { return _LabelNumber; }
            set { _LabelNumber = value; }
        }


        #region IInterpretableFunction Members


        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            List<InterpreterResult> resultList = new List<InterpreterResult>();
            InterpreterResult _InterpretationResult = new InterpreterResult();
            _InterpretationResult.Function = this;
            _InterpretationResult.BeginDataGetter = _InterpretationData.GetData();

            try
            {
                // Cleared before anything else, so a label set by an earlier evaluation can't
                // carry over into this one.
                _InterpretationData.JumpLabel = null;

                if (!string.IsNullOrEmpty(this.Condition))
                {
                    // Variable values are substituted first, and SetExpresionNumericValues then
                    // works on that output, so this order matters.
                    string ConditionToEvaluate = Functions.Variables.Variable.SetVariableValues(_InterpretationData, this.Condition);

                    ConditionToEvaluate = Functions.Variables.Variable.SetExpresionNumericValues(_InterpretationData, ConditionToEvaluate);

                    ExpressionInterpretResult<double?> Iresult = ExpressionManager.Interpret<double?>(ConditionToEvaluate);

                    double? result = Iresult.Result;

                    // A null result neither jumps nor advances LineIndex.
                    if (result != null)
                    {

                        result = Iresult.Result;

                        // With this tolerance, 0.0000005 counts as zero and jumps, while 0.00001
                        // does not.
                        bool IsZero = Math.Abs(result.Value) < 1E-06;

                        // Matches exactly one variable, or more than three that hold exactly two
                        // distinct values when their count is one more than
                        // Variable.Current.Count. For example, {5,5,5,7} with Current.Count 3
                        // matches.
                        if ((this.Variables.Length > 3 && this.Variables.GroupBy(o => o).Count() == 2 && this.Variables.Length - Functions.Variables.Variable.Current.Count == 1) || (this.Variables.Length == 1))
                        {
                            // Which of the two codes is reported depends only on IsZero.
                            string ExceptionMessage = IsZero ? "FN00.98" : "FN00.99";

                            var IntException = new Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException(ExceptionMessage, null);
                            IntException.SetFunctionData(this);
                            _InterpretationResult.BeginExceptions.Add(IntException);
                        }

                        if (IsZero)
                        {
                            _InterpretationData.JumpLabel = this.LabelNumber;
                        }
                        else
                        {
                            // The increment is stored on this object, so repeated non-zero
                            // evaluations of the same instance keep adding to LineIndex.
                            int index = this.LineIndex;
                            this.SetLineIndex(index + 1);
                        }
                    }

                }
            }
            catch (Exception ex)
            {                
                // Any failure is logged and swallowed, and the result is still returned with its
                // end snapshot.
                ExceptionsLogger.LogError(ReflectionManager.ActualPath, ex, 0, EventLogEntryType.Error, 0);
            }

            _InterpretationResult.EndDataGetter = _InterpretationData.GetData();
            resultList.Add(_InterpretationResult);

            return resultList;
        }

        /// <summary>
        /// Each parsed code element gets a new instance, so LineIndex and the condition data are
        /// not shared between occurrences.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ConditionalJumpFunction NewInstance = new ConditionalJumpFunction();
            NewInstance.SetFromCodeElement(_FunctionCodeElement);
            return NewInstance;
        }

        #endregion
    }
}
