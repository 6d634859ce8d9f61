// Members the G908 coolant cycles (G908_SwissDECO and the G908_PP_* variants) call on their macro base that it does
// not declare: binding a new instance to its code element, the parameter tests and reads under their names, the
// macro's parameter list, and the lines, comments and M codes a cycle adds; each joins the member that stands for it.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        protected void CreateInstanceBaseMacroFunction(CodeElement _FunctionCodeElement) { CodeElement = _FunctionCodeElement; }

        protected void InitializeInterpretableFunction(CodeElement _FunctionCodeElement) { CodeElement = _FunctionCodeElement; }

        /// <summary>True when the letter was programmed in the block (<see cref="ParameterHasValue"/>).</summary>
        protected bool IsParameterSet(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>True when the letter was programmed in the block (<see cref="ParameterHasValue"/>).</summary>
        protected bool ExistsMacroParameter(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>True when the letter was programmed in the block (<see cref="ParameterHasValue"/>).</summary>
        protected bool ExistParameter(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>
        /// The macro parameters the function's class declares (its own and its base classes' MacroParameters
        /// attributes), in their LineOrder: with letters A, B ... J at LineOrder 1 ... 9, MacroParameters[1] is B.
        /// </summary>
        protected IList<MacroParametersAttribute> MacroParameters
        {
            get
            {
                return this.GetType().GetCustomAttributes(typeof(MacroParametersAttribute), true)
                           .Cast<MacroParametersAttribute>().OrderBy(attribute => attribute.LineOrder).ToList();
            }
        }

        /// <summary>
        /// Sets up the macro's parameter set before its parameters are read: the set it has, or
        /// <see cref="LookAheadManual"/> when it has none (<see cref="Execute"/>).
        /// </summary>
        protected void InitializeBaseParameters() { this.Execute(this.Parameters); }

        /// <summary>Reads the integer letter into <paramref name="_Value"/> (<see cref="IntArgumentInitialyzer"/>).</summary>
        protected void AddParameter(ref int _Value, string _Letter, bool _Optional, bool _Absolute, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue)
        {
            IntArgumentInitialyzer(ref _Value, _Letter, _Optional, _Absolute, _DefaultValue, _MinimalValue, _MaximalValue);
        }

        /// <summary>
        /// Reads the integer letter into <paramref name="_Value"/> (<see cref="IntArgumentInitialyzer"/>) within the
        /// bounds given (a null bound is not checked). The last two arguments (Constants.THREE and 8.0d at every call)
        /// are not shown to change the read.
        /// </summary>
        protected void InitializeIntegerParameter(ref int _Value, string _Letter, bool? _Optional, bool? _Absolute, double? _MinimalValue, double? _MaximalValue, int _Third, double _Fourth)
        {
            IntArgumentInitialyzer(ref _Value, _Letter, _Optional, _Absolute, null, _MinimalValue, _MaximalValue);
        }

        /// <summary>
        /// Reads the optional letter as a number (<see cref="DoubleArgumentInitialyzer"/>, without inch conversion)
        /// into the integer <paramref name="_Value"/>; with <paramref name="isIntegerValue"/> a value that is not a
        /// whole number is reported as an incorrect value, as <see cref="IntArgumentInitialyzer"/> reports one.
        /// </summary>
        protected void DoubleControl(ref int _Value, string _Letter, bool isIntegerValue = false)
        {
            double value = _Value;
            DoubleArgumentInitialyzer(ref value, _Letter, true, false, false);
            if (isIntegerValue && value != Math.Truncate(value))
            {
                List<object> liValues = new List<object>();
                liValues.Add(String.Format("{0}{1}", _Letter, value));
                ExceptionManager(I18n.GetText(LanguageItems.IDS_ARGUMENT_INCORRECTVALUE), liValues);
            }
            _Value = (int)value;
        }

        /// <summary>Value of the letter programmed in the block, null when it carries none.</summary>
        protected double? EvaluateVariable(string _Letter)
        {
            FunctionParameter parameter;
            return this.Parameters != null && this.Parameters.TryGetValue(_Letter, out parameter) && parameter != null && parameter.HasValue && parameter.Value != null
                ? Convert.ToDouble(parameter.Value) : null;
        }

        /// <summary>Reads the integer letter into <paramref name="_Value"/> (<see cref="IntArgumentInitialyzer"/>).</summary>
        protected void ControlAndInitializeParameter(ref int _Value, string _Letter, bool _Optional, bool _Absolute)
        {
            IntArgumentInitialyzer(ref _Value, _Letter, _Optional, _Absolute);
        }

        /// <summary>Sets the named parameter variable of the interpretation to the value (<see cref="InterpretationDataGeneral.SetParameter"/>).</summary>
        protected void SetParameter(string _Name, int _Value)
        {
            this.InterpretationDataGeneral.SetParameter(new VariableValue(_Name, _Value));
        }

        /// <summary>Clears the ISO text the function writes (<see cref="PostProcessorData"/>), so it holds only what this call adds.</summary>
        protected void CleanUpFunctionText()
        {
            if (this.PostProcessor)
            {
                this.PostProcessorData.ISOCode.Clear();
            }
        }

        /// <summary>Writes the texts, in order, as one comment in the macro's ISO text (<see cref="WriteComment"/>).</summary>
        protected void CommentElement(params string[] _Texts)
        {
            this.WriteComment(string.Concat(_Texts), null);
        }

        /// <summary>M code of the interface macro (<see cref="MCode"/>).</summary>
        protected void AddInterfaceMacro(int _Code)
        {
            this.MCode(_Code);
        }

        /// <summary>Adds the code to the block with its text and the parameter it comes from (<see cref="AddPostCodeAtPosition"/>).</summary>
        protected void AddAndDefineLine(string _Code, string _Text, MacroParametersAttribute _Parameter)
        {
            this.AddPostCodeAtPosition(_Code, PostCodePosition.After, _Text, _Text, _Parameter, null);
        }

        /// <summary>Adds the function's own program line to its ISO text, as <see cref="MCode"/> emits the source line of its block.</summary>
        protected void AddFunctionLine()
        {
            if (Machine.IsISORunning)
            {
                Machine.QueueISO(IN.Line(MyLine));
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Names under which the cycles read a value of <see cref="MacroFunctionBase.EvaluateVariable"/>.</summary>
    internal static class CyclesNames
    {
        extension(double? _Value)
        {
            /// <summary>True when the variable evaluated to a value.</summary>
            internal bool IsNotNull
            {
                get { return _Value.HasValue; }
            }
        }
    }
}
