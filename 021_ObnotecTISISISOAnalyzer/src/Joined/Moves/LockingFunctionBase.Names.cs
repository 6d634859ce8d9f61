using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    /// <summary>
    /// The names under which the locking commands (EvoDecoISO, SwissDecoISO, LockingAxesC/Z ...) set the two axes of the
    /// pair on a mirror/rocker lock function, and the values they hand it that the lock itself does not use.
    /// </summary>
    public abstract partial class LockingFunctionBase
    {
        /// <summary>Sets the leading axis of the pair.</summary>
        public void SetFirstAxis(string _AxisName)
        {
            this.FirstParameter = _AxisName;
        }

        /// <summary>Sets the following axis of the pair.</summary>
        public void SetSecondAxis(string _AxisName)
        {
            this.SecondParameter = _AxisName;
        }

        /// <summary>Leading axis of the pair (<see cref="FirstParameter"/>).</summary>
        public string FirstAxis { get { return this.FirstParameter; } set { this.FirstParameter = value; } }

        /// <summary>Following axis of the pair (<see cref="SecondParameter"/>).</summary>
        public string SecondAxis { get { return this.SecondParameter; } set { this.SecondParameter = value; } }

        /// <summary><see cref="FirstParameter"/> under the name the callers use.</summary>
        public string PositionalInstruction1 { get { return this.FirstParameter; } set { this.FirstParameter = value; } }

        /// <summary><see cref="SecondParameter"/> under the name the callers use.</summary>
        public string PositionalInstruction2 { get { return this.SecondParameter; } set { this.SecondParameter = value; } }

        /// <summary><see cref="FirstParameter"/> under the name the callers use.</summary>
        public string StepsMarginPlus { get { return this.FirstParameter; } set { this.FirstParameter = value; } }

        /// <summary><see cref="SecondParameter"/> under the name the callers use.</summary>
        public string StepsMarginMinus { get { return this.SecondParameter; } set { this.SecondParameter = value; } }

        /// <summary><see cref="FirstParameter"/> under the name the callers use.</summary>
        public string GuideCoordinateX { get { return this.FirstParameter; } set { this.FirstParameter = value; } }

        /// <summary><see cref="SecondParameter"/> under the name the callers use.</summary>
        public string GuideCoordinateY { get { return this.SecondParameter; } set { this.SecondParameter = value; } }

        /// <summary><see cref="FirstParameter"/> under the name the callers use.</summary>
        public string LockedAxis { get { return this.FirstParameter; } set { this.FirstParameter = value; } }

        /// <summary><see cref="SecondParameter"/> under the name the callers use.</summary>
        public string UnlockedAxis { get { return this.SecondParameter; } set { this.SecondParameter = value; } }

        /// <summary><see cref="FirstParameter"/> under the name the callers use.</summary>
        public string Name1 { get { return this.FirstParameter; } set { this.FirstParameter = value; } }

        /// <summary><see cref="SecondParameter"/> under the name the callers use.</summary>
        public string Name2 { get { return this.SecondParameter; } set { this.SecondParameter = value; } }

        /// <summary><see cref="FirstParameter"/> under the name the callers use.</summary>
        public string AxisX { get { return this.FirstParameter; } set { this.FirstParameter = value; } }

        /// <summary><see cref="SecondParameter"/> under the name the callers use.</summary>
        public string AxisZ { get { return this.SecondParameter; } set { this.SecondParameter = value; } }

        /// <summary><see cref="SetFirstAxis"/> under the name the callers use.</summary>
        public void SetPath(string _AxisName)
        {
            this.FirstParameter = _AxisName;
        }

        /// <summary><see cref="SetSecondAxis"/> under the name the callers use.</summary>
        public void SetAlongPath(string _AxisName)
        {
            this.SecondParameter = _AxisName;
        }

        private int m_FirstAxisTextId;
        private int m_SecondAxisTextId;

        /// <summary>Text number of the leading axis name; setting it sets <see cref="FirstParameter"/>.</summary>
        public int MachineCommandIndex
        {
            get { return m_FirstAxisTextId; }
            set { m_FirstAxisTextId = value; this.FirstParameter = StringResources.ReadString(value); }
        }

        /// <summary>Text number of the following axis name; setting it sets <see cref="SecondParameter"/>.</summary>
        public int Unlocking
        {
            get { return m_SecondAxisTextId; }
            set { m_SecondAxisTextId = value; this.SecondParameter = StringResources.ReadString(value); }
        }

        /// <summary>The two axis names given as a list (leading axis first) instead of through <see cref="FirstParameter"/>/<see cref="SecondParameter"/>.</summary>
        public List<string> CodeElements { get; } = new List<string>();

        /// <summary>Leading axis: <see cref="FirstParameter"/>, else the first of <see cref="CodeElements"/>.</summary>
        protected string LeadingAxisName
        {
            get { return this.FirstParameter ?? this.CodeElements.ElementAtOrDefault(0); }
        }

        /// <summary>Following axis: <see cref="SecondParameter"/>, else the second of <see cref="CodeElements"/>.</summary>
        protected string FollowingAxisName
        {
            get { return this.SecondParameter ?? this.CodeElements.ElementAtOrDefault(1); }
        }

        /// <summary>The calling function's code element set on the lock (<see cref="SimpleFunction.CodeElement"/>).</summary>
        public CodeElement ParentCodeElement { get { return this.CodeElement; } set { this.CodeElement = value; } }

        /// <summary>Takes the code element of the calling function.</summary>
        public void AddEntryCodeElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Takes the code element of the calling function.</summary>
        public void AddInterpretableLine(SimpleFunction _Function)
        {
            this.CodeElement = _Function.CodeElement;
        }

        /// <summary>Takes the code element of the calling function.</summary>
        public void PublicSetFunctionCodeElement(SimpleFunction _Function)
        {
            this.CodeElement = _Function.CodeElement;
        }

        /// <summary>The calling function, under the names the callers use.</summary>
        public SimpleFunction Parent { get; set; }

        /// <summary>The calling function.</summary>
        public SimpleFunction Sender { get { return this.Parent; } set { this.Parent = value; } }

        /// <summary>The calling function.</summary>
        public SimpleFunction ActionGenerator { get { return this.Parent; } set { this.Parent = value; } }

        /// <summary>The calling function.</summary>
        public SimpleFunction FunctionCallback { get { return this.Parent; } set { this.Parent = value; } }

        /// <summary>The calling function.</summary>
        public FunctionOrigin OriginatingFunction { get; set; }

        /// <summary>Takes the parameter values of the calling command.</summary>
        public void SetParameterValues(List<object> _Values)
        {
            this.ParameterValues = _Values;
        }

        /// <summary>Lock/unlock request of the calling command (its code element).</summary>
        public CodeElement RequestedAction { get; set; }

        /// <summary>Parameter values of the calling command handed to the lock.</summary>
        public List<object> ParameterValues { get; set; } = new List<object>();

        /// <summary>Code of the calling command.</summary>
        public CodeElement Code { get { return this.CodeElement; } set { this.CodeElement = value; } }

        /// <summary>Name of the calling function.</summary>
        public string Name { get; set; }

        /// <summary>Message key of the calling function.</summary>
        public string MsgKey { get; set; }

        /// <summary>Whether the lock applies only when the axes are locked.</summary>
        public new bool IfLocked { get; set; }

        /// <summary>Code elements the calling command hands to the lock.</summary>
        public new List<CodeElement> ArbitraryCodeElements { get; } = new List<CodeElement>();

        // Values the calling commands hand to the lock; they are kept as given.

        public bool Value { get; set; }
        public bool Activation { get; set; }
        public new string Channel { get; set; }
        public string LockRockerNumber { get; set; }
        public string LockMirrorNumber { get; set; }
        public bool SwissDecolocking { get; set; }
        public bool IsInner { get; set; }
        public string PropertiesLine { get; set; }
        public TypeOfActions TypeOfAction { get; set; }
        public object ChannelSetting { get; set; }
        public bool CycleOn { get; set; }
        public double StrokeLimit { get; set; }
        public double HardStrokeLimit { get; set; }
        public bool StopTeach { get; set; }
        public bool IsDiagnosticMode { get; set; }
        public bool Up { get; set; }
        public bool Down { get; set; }
        public bool Low { get; set; }
        public bool High { get; set; }
        public bool isSetLocking { get; set; }
        public bool IsG98 { get; set; }
        public bool ApplyFirstSearchInTool { get; set; }
        public LinkedWord FirstCenter { get; set; }
        public LinkedWord FirstTarget { get; set; }
        public bool AdaptToMachine { get; set; }
        public bool IsChecked { get; set; }
        public double UnlockingSpeed { get; set; }
        public double UnlockingPressure { get; set; }
        public bool IsSecondGenerationMechanism { get; set; }
        public string dialectCorrector { get; set; }
        public string LocationCorrector { get; set; }
        public bool IrHSideUnlocking { get; set; }

        /// <summary>Sets <see cref="PropertiesLine"/> (text of the properties, shown on one line) and the calling function.</summary>
        public void AddPropertiesAsOneLine(string _Text, object _Function)
        {
            this.PropertiesLine = _Text;
            this.Parent = _Function as SimpleFunction;
        }

        public void SetChannel(object _Channel) { this.ChannelSetting = _Channel; }
        public void SetCycleOn(bool _On) { this.CycleOn = _On; }
        public void SetStrokeLimit(double _Limit) { this.StrokeLimit = _Limit; }
        public void SetHardStrokeLimit(double _Limit) { this.HardStrokeLimit = _Limit; }
        public void SetIrHSideUnlocking(bool _Value) { this.IrHSideUnlocking = _Value; }

        /// <summary>Interprets the lock and returns, per result, its action blocks together with its errors.</summary>
        public IEnumerable<MappedActions> MapToActions(InterpretationDataGeneral _InterpretationData)
        {
            return this.Interprete(_InterpretationData).Select(r => new MappedActions(r)).ToList();
        }
    }

    /// <summary>Action blocks of one interpreter result, with the errors of that result.</summary>
    public class MappedActions : List<ActionBlock>
    {
        public MappedActions(InterpreterResult _Result)
            : base(_Result.ActionBlocks)
        {
            this.Errors = _Result.Errors;
        }

        public List<InterpreterException> Errors { get; private set; }
    }
}
