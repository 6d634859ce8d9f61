using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    /// <summary>Shared helpers of the G921 axis-release checks.</summary>
    internal static class AxisSwitchingValues
    {
        /// <summary>The parameter when it was given, else null (the checks test the given parameters against null).</summary>
        internal static FunctionParameter<int> Given(FunctionParameter<int> _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue ? _Parameter : null;
        }

        internal static NotSupportedException Hidden(string _Name)
        {
            return new NotSupportedException("Resource " + _Name + " is not available.");
        }

        internal static NotSupportedException Packed(string _Name)
        {
            return new NotSupportedException("Packed value " + _Name + " is not available.");
        }
    }

    /// <summary>G920 axis call: the query helpers it is written against are in <see cref="Singletons.InterpreteQuery"/>.</summary>
    public partial class CallAxisForSwitching
    {
        /// <summary>Axis-switch durations of the machine database (not part of the source).</summary>
        private static class AxisSwitch
        {
            internal static class DBAxisSwitch
            {
                internal static double GetDurationInSimulation(string _Axis, double _DefaultDuration, object _Machine)
                {
                    throw new NotSupportedException("The axis-switch duration database is not available.");
                }
            }
        }
    }

    /// <summary>G921 axis release under the names of the TMC language it is written against.</summary>
    public partial class FreeAxisForSwitching
    {
        /// <summary>Letters and messages of the TMC language (the letters are those of the axis-switch parameters).</summary>
        private sealed class TMCISOLanguageBase
        {
            internal static readonly TMCISOLanguageBase Instance = new TMCISOLanguageBase();

            internal string LetterX { get { return "X"; } }
            internal string LetterY { get { return "Y"; } }
            internal string LetterZ { get { return "Z"; } }
            internal string LetterA { get { return "A"; } }
            internal string LetterB { get { return "B"; } }
            internal string LetterC { get { return "C"; } }
            internal string LetterQ { get { return "Q"; } }

            /// <summary>Help identifier of the function (<see cref="FunctionAttribute.HelpIdent"/> of FreeAxisForSwitching).</summary>
            internal string G921 { get { return "G921"; } }

            internal string NotKnowedAxis { get { throw AxisSwitchingValues.Hidden("NotKnowedAxis"); } }
            internal string ChannelNotValid { get { throw AxisSwitchingValues.Hidden("ChannelNotValid"); } }
            internal string ChannelNotExisting { get { throw AxisSwitchingValues.Hidden("ChannelNotExisting"); } }
            internal string ShouldBeDefined { get { throw AxisSwitchingValues.Hidden("ShouldBeDefined"); } }
        }

        /// <summary>The TMC language base the parameters are defined by (<see cref="TMCISOLanguageBase"/>).</summary>
        private static class Function_TMCBase
        {
            internal static TMCISOLanguageBase Instance { get { return TMCISOLanguageBase.Instance; } }
        }

        /// <summary>Code element of the function (<see cref="SimpleFunction.CodeElement"/>).</summary>
        private CodeElement FunctionPositionStart
        {
            get { return this.CodeElement; }
        }
    }

    /// <summary>G921 release towards channel 1: its extra axis words are the base parameters beyond X/Y.</summary>
    public partial class FreeAxisForSwitchingSynchronizedChannel1
    {
        private FunctionParameter<int> AxisF { get { return AxisSwitchingValues.Given(this.AxisX); } }
        private FunctionParameter<int> AxisQ { get { return AxisSwitchingValues.Given(this.AxisY); } }
        private FunctionParameter<int> AxisR { get { return AxisSwitchingValues.Given(this.AxisA); } }
        private FunctionParameter<int> AxisE { get { return AxisSwitchingValues.Given(this.AxisB); } }
        private new FunctionParameter<int> Channel { get { return AxisSwitchingValues.Given(this.AxisZ); } }
        private FunctionParameter<int> TargetChannel { get { return AxisSwitchingValues.Given(this.AxisC); } }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SimpleFunction.SetFunctionCodeElement"/>).</summary>
        private static void DeclareAndAssignFunctionParameters(SimpleFunction _Function, CodeElement _CodeElement)
        {
            _Function.SetFunctionCodeElement(_CodeElement);
        }
    }

    /// <summary>G921 release towards channel 2: its axis words are the base parameters.</summary>
    public partial class FreeAxisForSwitchingSynchronizedChannel2
    {
        private SwitchingAxisParameter AxisExtensionE1 { get { return Given(this.AxisX); } }
        private SwitchingAxisParameter AxisExtensionE2 { get { return Given(this.AxisY); } }
        private SwitchingAxisParameter AxisExtensionU2 { get { return Given(this.AxisA); } }
        private SwitchingAxisParameter AxisExtensionU1 { get { return Given(this.AxisB); } }
        private new SwitchingAxisParameter SwitchingAxis { get { return Given(this.AxisZ); } }
        private SwitchingAxisParameter TargetAxis { get { return Given(this.AxisC); } }

        private static SwitchingAxisParameter Given(FunctionParameter<int> _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue ? new SwitchingAxisParameter(_Parameter) : null;
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SimpleFunction.SetFunctionCodeElement"/>).</summary>
        private void PreInitialize(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Axis modes of the TMC machines (packed values, not part of the source).</summary>
        private static class TMCAxisBioMode
        {
            internal static int x1 { get { throw AxisSwitchingValues.Packed("TMCAxisBioMode.x1"); } }
            internal static int x3 { get { throw AxisSwitchingValues.Packed("TMCAxisBioMode.x3"); } }
        }

        /// <summary>Messages of the axis switch (resources, not part of the source).</summary>
        private static class Resources
        {
            internal static string ParameterE1 { get { throw AxisSwitchingValues.Hidden("ParameterE1"); } }
            internal static string ParameterE2 { get { throw AxisSwitchingValues.Hidden("ParameterE2"); } }
            internal static string ParameterU1 { get { throw AxisSwitchingValues.Hidden("ParameterU1"); } }
            internal static string ParameterU2 { get { throw AxisSwitchingValues.Hidden("ParameterU2"); } }
            internal static string ParameterAxis { get { throw AxisSwitchingValues.Hidden("ParameterAxis"); } }
            internal static string ParameterTargetAxis { get { throw AxisSwitchingValues.Hidden("ParameterTargetAxis"); } }
            internal static string ErrorIllegalOpenPath_ChangePort { get { throw AxisSwitchingValues.Hidden("ErrorIllegalOpenPath_ChangePort"); } }
            internal static string ErrorIllegalAxisValue { get { throw AxisSwitchingValues.Hidden("ErrorIllegalAxisValue"); } }
        }
    }

    /// <summary>G921 release towards channel 3: its logical axis slots are the base parameters.</summary>
    public partial class FreeAxisForSwitchingSynchronizedChannel3
    {
        private LogicalAxisSlot Axis1LogicalIndex { get { return new LogicalAxisSlot(this.AxisX); } }
        private LogicalAxisSlot Axis2LogicalIndex { get { return new LogicalAxisSlot(this.AxisY); } }
        private LogicalAxisSlot Axis3LogicalIndex { get { return new LogicalAxisSlot(this.AxisZ); } }
        private LogicalAxisSlot Axis4LogicalIndex { get { return new LogicalAxisSlot(this.AxisA); } }
        private new LogicalAxisSlot SwitchingAxis { get { return new LogicalAxisSlot(this.AxisB); } }
        private LogicalAxisSlot SwitchingSpindle { get { return new LogicalAxisSlot(this.AxisC); } }

        /// <summary>Axis slot of the function: an axis-number parameter whose value is the machine logical axis index.</summary>
        private sealed class LogicalAxisSlot
        {
            internal LogicalAxisSlot(FunctionParameter<int> _Parameter)
            {
                this.Parameter = _Parameter;
            }

            internal FunctionParameter<int> Parameter { get; private set; }

            internal bool IsDefined()
            {
                return this.Parameter != null && this.Parameter.HasValue;
            }

            internal LogicalAxisSlot GetValue()
            {
                return this;
            }

            internal LogicalAxisSlot GetMachineAxisLogicalIndex()
            {
                return this;
            }

            internal int Get()
            {
                return this.Parameter.Value;
            }
        }

        /// <summary>Machine parameter named in a message (name and value).</summary>
        private sealed class MachineParameter
        {
            internal MachineParameter(string _Name, string _Value)
            {
                this.Name = _Name;
                this.Value = _Value;
            }

            internal string Name { get; private set; }
            internal string Value { get; private set; }

            public override string ToString()
            {
                return this.Name + "=" + this.Value;
            }
        }

        /// <summary>Message parameters of an error.</summary>
        private sealed class ParameterString
        {
            internal ParameterString(List<object> _Values)
            {
                this.Values = _Values;
            }

            internal List<object> Values { get; private set; }

            public static implicit operator object[](ParameterString _Parameters)
            {
                return _Parameters.Values.ToArray();
            }
        }

        /// <summary>Messages of the axis switch (resources, not part of the source).</summary>
        private static class ErrorMessages
        {
            internal static string MAxisRequestedDoesNotMatchWithProjectMachineDefinition { get { throw AxisSwitchingValues.Hidden("MAxisRequestedDoesNotMatchWithProjectMachineDefinition"); } }
            internal static string MAxisRequestedNotAvailableForSwitching { get { throw AxisSwitchingValues.Hidden("MAxisRequestedNotAvailableForSwitching"); } }
        }

        /// <summary>Axis numbers of the channels and spindles (packed values, not part of the source).</summary>
        private static class MAXISCHANNELSPINDLE
        {
            internal static int AXISNUMBER_MACHINEAXIS_NOTDEFINED { get { throw AxisSwitchingValues.Packed("MAXISCHANNELSPINDLE.AXISNUMBER_MACHINEAXIS_NOTDEFINED"); } }
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SimpleFunction.SetFunctionCodeElement"/>).</summary>
        private void UpdateFunctionOptions(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Code element of the slot, as the error position.</summary>
        private static CodeElement GetPositionInformation(LogicalAxisSlot _Slot)
        {
            return _Slot.Parameter.CodeElement;
        }
    }
}

namespace Singletons
{
    /// <summary>
    /// Query helpers the G920 axis call (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching.CallAxisForSwitching"/>)
    /// builds its result with.
    /// </summary>
    internal static partial class InterpreteQuery
    {
        internal static InterpreterResult GenerateResult()
        {
            return new InterpreterResult();
        }

        internal static void FillBaseInterpreterResult(List<InterpreterResult> _Results, InterpreterResult _Result)
        {
            _Results.Add(_Result);
        }

        internal static void AddReferenceElement(InterpreterResult _Result, Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction _Function)
        {
            _Result.AddFunction(_Function);
        }

        internal static void AddDependances(InterpreterResult _Result, List<string> _Dependances)
        {
            throw new NotSupportedException("The target of InterpreteQuery.AddDependances is not determined.");
        }

        internal static void FillRouteLine(InterpreterResult _Result, List<string> _Dependances)
        {
            throw new NotSupportedException("The target of InterpreteQuery.FillRouteLine is not determined.");
        }

        internal static InterpreterException GenerateExceptionEvent(string _Message, object[] _Values)
        {
            return new InterpreterException(_Message, _Values);
        }

        internal static void AddEventDescription(InterpreterException _Exception, CodeElement _CodeElement)
        {
            _Exception.CodeElement = _CodeElement;
        }

        /// <summary>Records the switch for the call/release pairing check (<see cref="InterpretationDataGeneral.AddAxisSwitchAction"/>).</summary>
        internal static void AddIfChannelDataEnabled(InterpretationDataGeneral _InterpretationData, AxisSwitchAction _Action)
        {
            _InterpretationData.AddAxisSwitchAction(_Action);
        }

        internal static void SetReferenceElement(PauseFunctionIsoC _Pause, CodeElement _CodeElement)
        {
            _Pause.ReferenceElement = _CodeElement;
        }

        /// <summary>Sets the dwell of the pause, in seconds (<see cref="PauseFunctionIsoC.Duration"/>).</summary>
        internal static void SetDurationInSimulation(PauseFunctionIsoC _Pause, double _Duration)
        {
            _Pause.Duration = new FunctionParameter<double>(_Pause.Duration != null ? _Pause.Duration.ParameterName : null, _Duration, null);
        }
    }
}
