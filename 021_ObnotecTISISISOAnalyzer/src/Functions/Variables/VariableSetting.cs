/*
 * Evaluates a value parameter and stores it in the interpretation data under the variable number
 * given by the name parameter. Interprete builds exactly one InterpreterResult and records the
 * geometry data on entry and again at the end. In between, it either writes the variable or
 * appends a SyntaxException to that result. CreateInstance returns a new instance filled from a
 * code element, so each parsed occurrence keeps its own pair of parameter objects.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Variables
{
    /// <summary>
    /// Class that implements the variable setting function
    /// </summary>
    [FunctionAttribute(Name = "ISOAnalyzerVariableSettingFunctionName")]
    public class VariableSetting : SimpleFunction
    {
        /// <summary>
        /// Variable to store the Variable Setting parameter name
        /// </summary>
        private VariableParameter<int> m_oParameterName;

        /// <summary>
        /// Variable to store the Variable Setting parameter value
        /// </summary>
        private FunctionParameter<double> m_oParameterValue;

        /// <summary>
        /// Default constructor
        /// </summary>
        public VariableSetting()
            : base()
        {
            m_oParameterName = new VariableParameter<int>(ISOAnalyzer.GetTranslation(TranslateStrings.VariableSetting));
            m_oParameterValue = new FunctionParameter<double>(ISOAnalyzer.GetTranslation(TranslateStrings.Value));
        }

        /// <summary>
        /// Property to access the Variable Setting parameter name
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerVariableSettingParameterName")]
        public VariableParameter<int> ParameterName
        {
            get { return m_oParameterName; }
            set { m_oParameterName = value; }
        }

        /// <summary>
        /// Property to access the Variable Setting parameter value
        /// </summary>
        [FunctionParameterAttribute(Name = "ISOAnalyzerVariableSettingParameterValueName")]
        public FunctionParameter<double> ParamaterValue
        {
            get { return m_oParameterValue; }
            set { m_oParameterValue = value; }
        }

        /// <summary>
        /// Function's interpretation method
        /// </summary>
        /// <param name="_InterpretationData">Interpretation data</param>
        /// <returns>Result list</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The list always ends up holding exactly one result, whether the parameters were
            // valid or not.
            List<InterpreterResult> oResultList = new List<InterpreterResult>();

            InterpreterResult oInterpretationResult = new InterpreterResult();
            oInterpretationResult.Function = this;
            // GeometryData is read here at entry and again after the variable write, so the result
            // carries both a starting and a final geometry state.
            oInterpretationResult.GeometryInterpretationData = _InterpretationData.GeometryData;

            // The name parameter supplies the variable number. If it is invalid, no variable is
            // written and only a syntax error is recorded.
            if (ParameterName.IsValid == true)
            {
                int iVariableNumber = ParameterName.Value;
                if (ParamaterValue.IsValid)
                {
                    // The value is resolved through GetFunctionParameterValue with the current
                    // interpretation data and this result, not read directly from
                    // ParamaterValue.Value.
                    double dValue = GetFunctionParameterValue<double>(ParamaterValue, _InterpretationData, oInterpretationResult);
                    VariableValue oVariableValue = new VariableValue(iVariableNumber, dValue);
                    // The channel of the current spindle decides whether this variable number is
                    // governed. For example, variable 100 with value 2.5 is passed to
                    // SetVariableValue together with whatever IsGovernedVariable(100) returned.
                    bool bParameterType = _InterpretationData.Machine.GetChannel(_InterpretationData.Spindle).MacroVariables.IsGovernedVariable(iVariableNumber);
                    _InterpretationData.SetVariableValue(oVariableValue, bParameterType);
                }
                else
                {
                    List<InterpreterException> oExceptionList = oInterpretationResult.InterpreterExceptionList;
                    // An invalid value gives the same message as an invalid name, so the text
                    // alone does not show which parameter failed. The function reference links the
                    // error to this function.
                    InterpreterException oException = new SyntaxException(ISOAnalyzer.GetTranslation(TranslateStrings.WrongParameterV), null);
                    oException.AddFunctionReference(GetFunctionReference());
                    oExceptionList.Add(oException);
                }
            }
            else
            {
                List<InterpreterException> oExceptionList = oInterpretationResult.InterpreterExceptionList;
                InterpreterException oException = new SyntaxException(ISOAnalyzer.GetTranslation(TranslateStrings.WrongParameterV), null);
                oException.AddFunctionReference(GetFunctionReference());
                oExceptionList.Add(oException);
            }

            // This runs on every path, after any variable write has been made.
            oInterpretationResult.FinalGeometryInterpretationData = _InterpretationData.GeometryData;

            oResultList.Add(oInterpretationResult);

            return oResultList;
        }

        /// <summary>
        /// Make a copy of this instance
        /// </summary>
        /// <returns>Copy of this instance</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh instance per code element keeps parameter state from different occurrences
            // apart. FillFunction receives the element to populate it.
            VariableSetting oVariableSetting = new VariableSetting();
            oVariableSetting.FillFunction(_FunctionCodeElement);
            return oVariableSetting;
        }
    }
}
