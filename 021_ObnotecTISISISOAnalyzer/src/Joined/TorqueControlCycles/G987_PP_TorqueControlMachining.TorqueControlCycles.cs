// Members G987_PP_TorqueControlMachining calls on itself under names its macro base does not declare.
// Members no caller or sibling explains: CheckAdvancedCNCToolRadio, CompensateSelectedPlane (they throw).
// Each other member forwards to what the cycles already in call at the same step: the letter reads and the
// presence test of the siblings (InstanceHolder1198.Invoke, SelfInstanceHolder093.IsParameterPresent), the axis
// name, register and position reads of G984 (ResolveAxisName, FindAxisRegister, ReadAxisPosition), and for the
// stop timer the sequence of the macro base's StopTimer (f.Init(MyLine); text only while Machine.IsISORunning,
// into the macro's ISO text; results merged into the macro's result).
using System;
using System.Collections.Generic;
using System.Text;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G987_PP_TorqueControlMachining
    {
        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="Functions.SimpleFunction.SetFunctionCodeElement"/>).</summary>
        private void SetFunctionCode(CodeElement _FunctionCodeElement) { SetFunctionCodeElement(_FunctionCodeElement); }

        private void CheckAdvancedCNCToolRadio() { throw new NotSupportedException("CheckAdvancedCNCToolRadio: target not determined"); }

        private void CompensateSelectedPlane() { throw new NotSupportedException("CompensateSelectedPlane: target not determined"); }

        /// <summary>Reads the real letter with its flags, default and bounds (DoubleArgumentInitialyzer, as the siblings' InstanceHolder1198.Invoke).</summary>
        private void ReadMacroParameter(ref double _Value, string _Letter, bool _Optional, bool _Abso, bool _Inch, bool _Round, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue)
        {
            MacroFunctionBase.CycleAccess.DoubleArgumentInitialyzer(this, ref _Value, _Letter, _Optional, _Abso, _Inch, _Round, _DefaultValue, _MinimalValue, _MaximalValue);
        }

        /// <summary>True when the letter was written in the block (ParameterHasValue, as SelfInstanceHolder093.IsParameterPresent).</summary>
        private bool UsePostProcessorParameter(string _Letter) { return MacroFunctionBase.CycleAccess.ParameterHasValue(this, _Letter); }

        /// <summary>The interpretation state of the cycle (InstanceHolder0392.GetContext).</summary>
        private InterpretationDataGeneral GetContext() { return this.InterpretationDataGeneral; }

        /// <summary>Channel the cycle runs on (the channel ResolveAxisName takes; <see cref="InterpreterRuntime.AxisIndexGetter"/>).</summary>
        private int GetAxisIndex() { return MacroFunctionBase.CycleAccess.ActiveChannel(this); }

        /// <summary>Name of the axis in the channel (GetUsualAxisName, as SingletonHolder093.ResolveAxisName).</summary>
        private string ResolveAxisName(string _Name, int _Channel) { return MacroFunctionBase.CycleAccess.GetUsualAxisName(this, _Name, _Channel); }

        /// <summary>Register of the axis of that name (SearchAxisRegister, as AxisRegisterLookup.FindAxisRegister).</summary>
        private AxisRegister GetAxisCoordinate(string _AxisName) { return MacroFunctionBase.CycleAccess.SearchAxisRegister(this, _AxisName); }

        /// <summary>Current position of the axis (AbsoluePosition, as AxisPositionReader.ReadAxisPosition).</summary>
        private double GetCurrentMachineAxisPosition(AxisRegister _AxisRegister) { return AbsoluePosition(_AxisRegister); }

        /// <summary>The instruction (code element) of the cycle, which the stop timer is bound to (the base's StopTimer: f.Init(MyLine)).</summary>
        private CodeElement GetAxisInstructionName() { return this.CodeElement; }

        /// <summary>ISO text of the cycle (PostProcessorData.ISOCode, as Machine.QueueISO and GetITrace write it).</summary>
        private StringBuilder GetBlockInstructions() { return this.PostProcessorData.ISOCode; }

        /// <summary>Merges the results into the cycle's result (GetResults, as InterpreterResultSink.Invoke).</summary>
        private void AddResults(IList<InterpreterResult> _Results) { MacroFunctionBase.MacroAccess.GetResults(this, _Results); }

        /// <summary>The cycle as the interpreter sees it while it writes the move text.</summary>
        private TorqueControlInterpreter Interpreter
        {
            get { return new TorqueControlInterpreter(this); }
        }

        private sealed class TorqueControlInterpreter
        {
            private readonly MacroFunctionBase m_Function;

            internal TorqueControlInterpreter(MacroFunctionBase _Function) { m_Function = _Function; }

            /// <summary>True while the cycle writes post-processor text: the guard the base's StopTimer tests at this step (Machine.IsISORunning, PostProcessor).</summary>
            internal bool HasMachineFeedRate() { return MacroFunctionBase.MacroAccess.GetPostProcessor(m_Function); }
        }
    }
}
