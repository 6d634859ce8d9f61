using System.Globalization;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    /// <summary>
    /// Values the M-code device functions (collet, coolant, timers, three-M-code functions) keep on their base that it does not
    /// declare.
    /// </summary>
    public abstract partial class ThreeMCodeFunctionBase
    {
        /// <summary>Interpretation state the function was initialised with (<see cref="Init"/>).</summary>
        protected InterpretationDataGeneral _InterpretationData;

        /// <summary>Machine feature (<see cref="eFeatureMachine"/>) the function was initialised for.</summary>
        public int FeatureMachine { get; set; }

        /// <summary>Machine of the M-code block.</summary>
        public int Machine { get; set; }

        /// <summary>Interpretation phase of the M-code block.</summary>
        public int Phase { get; set; }

        /// <summary>Whether the function uses the dynamic M-code block.</summary>
        public bool UseDynamicMCodeBlock { get; set; }

        /// <summary>Whether the M code activates (rather than deactivates) its function.</summary>
        public bool IsActivationCode { get; set; }

        /// <summary>Time relation of the M code, which keys its channels.</summary>
        public int TimeRelation { get; set; }

        /// <summary>Channel the M code acts on.</summary>
        public int ChannelNumber { get; set; }

        /// <summary>Name of the function (<see cref="SimpleFunction.FunctionIdentifier"/>).</summary>
        public string FunctionName
        {
            get { return this.FunctionIdentifier; }
        }

        /// <summary>Keeps the machine feature, the interpretation state and the M-code block settings for the interpretation.</summary>
        protected void Init(int _FeatureMachine, InterpretationDataGeneral _Data, int _Machine, int _Phase, bool _UseDynamicMCodeBlock, bool _IsActivationCode)
        {
            this.FeatureMachine = _FeatureMachine;
            this._InterpretationData = _Data;
            this.Machine = _Machine;
            this.Phase = _Phase;
            this.UseDynamicMCodeBlock = _UseDynamicMCodeBlock;
            this.IsActivationCode = _IsActivationCode;
        }
    }

    /// <summary>
    /// Values the PTO three-M-code function keeps that its class does not declare: the channel, sub-machine and order of the
    /// activation block and the variables of its optional identifiers.
    /// </summary>
    public partial class ThreeMCodeFunctionPTO
    {
        public int Channel { get; set; }

        public int Submachine { get; set; }

        public int Order { get; set; }

        public string SubMachine_ID { get; set; }

        public string Material_ID { get; set; }

        public string Profile_ID { get; set; }

        public int SubMachine { get; set; }

        public int Material { get; set; }

        public int Profile { get; set; }

        /// <summary>Phase of the dynamic activation sequence.</summary>
        public int ActivationSequenceDynamicPhase { get; set; }

        /// <summary>Machine of the dynamic activation sequence.</summary>
        public int ActivationSequenceDynamicMachine { get; set; }

        /// <summary>New result of this function.</summary>
        private InterpreterResult InitializeInterpreterResult()
        {
            InterpreterResult result = new InterpreterResult();
            result.Function = this;
            return result;
        }

        /// <summary>Tags the result with the interpretation phase of the function.</summary>
        private void GetSetTagInterpretationPhase(InterpreterResult _Result)
        {
            _Result.InterpretationPhase = this.Phase;
        }
    }

    /// <summary>
    /// Values the ISO three-M-code function keeps that its class does not declare: its A, B and C parameters and the spindle
    /// identifier, role and operation they give.
    /// </summary>
    public partial class ThreeMCodeFunctionISO
    {
        private FunctionParameter<double> _ParameterA;

        private FunctionParameter<double> _ParameterB;

        private FunctionParameter<double> _ParameterC;

        public int SpindleID { get; set; }

        public int SpindleRole { get; set; }

        public int SpindleOperation { get; set; }

        /// <summary>Mnemonic of the M code.</summary>
        public string Mid { get; set; }
    }

    /// <summary>
    /// Machine features the M-code functions are initialised for.
    /// </summary>
    public enum eFeatureMachine
    {
        PTO
    }

    /// <summary>
    /// Stand-in for the packed constants the ISO three-M-code function reads; the values are not part of the source, so every read
    /// throws.
    /// </summary>
    internal static class Constants
    {
        internal static double decIndexSec
        {
            get { throw new System.NotSupportedException("Packed value decIndexSec is not available."); }
        }
    }

    /// <summary>
    /// Stand-in for the packed interpretation modes the ISO three-M-code function reads; the values are not part of the source, so
    /// every read throws.
    /// </summary>
    internal static class Expression
    {
        internal static int AorInterpretation
        {
            get { throw new System.NotSupportedException("Packed value AorInterpretation is not available."); }
        }
    }

    /// <summary>
    /// Names under which the M-code device functions read parameters and texts.
    /// </summary>
    internal static class DevicesFuncsNames
    {
        /// <summary>Value of a parameter as the M-code functions read it.</summary>
        internal static double GetInterpretedValue(this FunctionParameter<double> _Parameter, InterpretationDataGeneral _InterpretationData, double _Interpretation, int _DecimalPlaces, bool _IgnoreIntFloatRestriction, bool _IgnoreParametrizablePositive)
        {
            return _Parameter.Value;
        }

        /// <summary>Integer value of a text (0 for null).</summary>
        internal static int ToInt(this string _Text)
        {
            return System.Convert.ToInt32(_Text, CultureInfo.InvariantCulture);
        }
    }
}
