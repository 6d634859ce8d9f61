using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    /// <summary>
    /// Axis parameter of a G920 axis switch as the channel-specific checks read it: its given value as an integer.
    /// </summary>
    public sealed class SwitchingAxisParameter
    {
        public SwitchingAxisParameter(FunctionParameter<int> _Parameter)
        {
            this.Parameter = _Parameter;
        }

        /// <summary>The parameter of the function.</summary>
        public FunctionParameter<int> Parameter { get; private set; }

        /// <summary>Whether the parameter was given.</summary>
        public bool HasValue
        {
            get { return this.Parameter != null && this.Parameter.HasValue; }
        }

        /// <summary>Value of the parameter.</summary>
        public int Value
        {
            get { return this.Parameter.Value; }
        }

        /// <summary>Name of the parameter.</summary>
        public string Ident
        {
            get { return this.Parameter.ParameterName; }
        }

        /// <summary>Code element the parameter was parsed from.</summary>
        public CodeElement CodeElement
        {
            get { return this.Parameter.CodeElement; }
        }

        public static explicit operator int(SwitchingAxisParameter _Parameter)
        {
            return _Parameter.Value;
        }

        public static bool operator ==(SwitchingAxisParameter _Parameter, int _Value)
        {
            return _Parameter.Value == _Value;
        }

        public static bool operator !=(SwitchingAxisParameter _Parameter, int _Value)
        {
            return _Parameter.Value != _Value;
        }

        public static bool operator >(SwitchingAxisParameter _Parameter, int _Value)
        {
            return _Parameter.Value > _Value;
        }

        public static bool operator <(SwitchingAxisParameter _Parameter, int _Value)
        {
            return _Parameter.Value < _Value;
        }

        public override bool Equals(object obj)
        {
            return obj is SwitchingAxisParameter l_Other && object.Equals(l_Other.Parameter, this.Parameter);
        }

        public override int GetHashCode()
        {
            return this.Parameter != null ? this.Parameter.GetHashCode() : 0;
        }
    }

    /// <summary>The axis parameters of the channel-1 axis switch under the names its checks use, and its helpers.</summary>
    public partial class CallAxisForSwitchingSynchronizedChannel1
    {
        internal SwitchingAxisParameter ParamSwitchingAxis1 { get { return new SwitchingAxisParameter(this.AxisX); } }
        internal SwitchingAxisParameter ParamSwitchingAxis2 { get { return new SwitchingAxisParameter(this.AxisY); } }
        internal SwitchingAxisParameter ParamSwitchingAxis3 { get { return new SwitchingAxisParameter(this.AxisZ); } }
        internal SwitchingAxisParameter ParamSwitchingVirtualAxis1 { get { return new SwitchingAxisParameter(this.AxisA); } }
        internal SwitchingAxisParameter ParamSwitchingVirtualAxis2 { get { return new SwitchingAxisParameter(this.AxisB); } }
        internal SwitchingAxisParameter ParamSwitchingVirtualAxis3 { get { return new SwitchingAxisParameter(this.AxisC); } }

        /// <summary>Messages of the axis switch (resources, not part of the source).</summary>
        private static class StringTable
        {
            internal static string SwitchingAxisIsNotASwitchingAxis { get { throw new NotSupportedException("Resource SwitchingAxisIsNotASwitchingAxis is not available."); } }
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SimpleFunction.SetFunctionCodeElement"/>).</summary>
        private void FillFunctionParametersAndComments(SimpleFunction _Function, CodeElement _CodeElement)
        {
            _Function.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Shift factor of the motion of switching axis 1 (machine data, not part of the source).</summary>
        private static double GetMotionShiftFactorForSwitchingAxis1(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            throw new NotSupportedException("The motion shift factor of the switching axis is not available.");
        }
    }

    /// <summary>The axis parameters of the channel-2 axis switch under the names its checks use, and its helpers.</summary>
    public partial class CallAxisForSwitchingSynchronizedChannel2
    {
        internal FunctionParameter<int> AxisX2 { get { return this.AxisX; } }
        internal FunctionParameter<int> AxisY2 { get { return this.AxisY; } }
        internal FunctionParameter<int> AxisU { get { return this.AxisA; } }
        internal FunctionParameter<int> AxisW { get { return this.AxisB; } }
        internal FunctionParameter<int> AxisChannel { get { return this.AxisZ; } }
        internal FunctionParameter<int> AxisChannel2 { get { return this.AxisC; } }

        private static bool IsSetParameterValue(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        private static int GetParameterValue(FunctionParameter<int> _Parameter)
        {
            return _Parameter.Value;
        }

        private static int GetChannel(InterpretationDataGeneral _InterpretationData)
        {
            return _InterpretationData.ActiveChannel;
        }

        private static IDictionary<string, Axis> GetAxesByChannel(InterpretationDataGeneral _InterpretationData, int _Channel)
        {
            return _InterpretationData.MachineDefinition.Channels[_Channel].Axes;
        }

        private static string GetUnityTypeOfAxis(Axis _Axis)
        {
            return _Axis.UsualName;
        }

        private static AxisRegister GetAxisRegister(InterpretationDataGeneral _InterpretationData, string _UsualName)
        {
            return _InterpretationData.SearchAxisRegisterInAllChannel(_UsualName);
        }

        private static double GetDoubleVariableValue(AxisRegister _Register)
        {
            return _Register.GetValue();
        }

        private static double GetDoubleVariableValue(double _Value)
        {
            return _Value;
        }

        private static double GetDoubleVariableValue(InterpretationDataGeneral _InterpretationData, int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return _InterpretationData.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        private static void SetVariableValue(InterpretationDataGeneral _InterpretationData, VariableValue _VariableValue, bool _IsVariable1To33)
        {
            _InterpretationData.SetVariableValue(_VariableValue, _IsVariable1To33);
        }

        private static IEnumerable<InterpreterResult> CallToExecutedFunctions(SimpleFunction _Function, InterpretationDataGeneral _InterpretationData)
        {
            return _Function.Interprete(_InterpretationData);
        }
    }

    /// <summary>The axis parameters of the channel-3 axis switch under the names its checks use, and its helpers.</summary>
    public partial class CallAxisForSwitchingSynchronizedChannel3
    {
        internal SwitchingAxisParameter Axis { get { return new SwitchingAxisParameter(this.AxisX); } }
        internal SwitchingAxisParameter SynchronizedAxis { get { return new SwitchingAxisParameter(this.AxisY); } }
        internal SwitchingAxisParameter Spindle0 { get { return new SwitchingAxisParameter(this.AxisZ); } }
        internal SwitchingAxisParameter Spindle1 { get { return new SwitchingAxisParameter(this.AxisA); } }
        internal SwitchingAxisParameter Tangential { get { return new SwitchingAxisParameter(this.AxisB); } }
        internal SwitchingAxisParameter ShiftingPenetration { get { return new SwitchingAxisParameter(this.AxisC); } }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SimpleFunction.SetFunctionCodeElement"/>).</summary>
        private static void SetParameters(SimpleFunction _Function, CodeElement _CodeElement)
        {
            _Function.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Modes of the axes the channel-3 checks report.</summary>
        private enum EnumModeMachineTypeFunction
        {
            Shifting,
            Synchronized,
            MasterSpindle,
            FirstSpindle,
            Tangential,
            ShiftingPenetration
        }

        /// <summary>Description of the enumeration value (its Description attribute, else its name).</summary>
        private static class Enumeration
        {
            internal static string GetDescription(Enum _Value)
            {
                FieldInfo l_Field = _Value.GetType().GetField(_Value.ToString());
                DescriptionAttribute l_Description = l_Field != null ? l_Field.GetCustomAttribute<DescriptionAttribute>() : null;
                return l_Description != null ? l_Description.Description : _Value.ToString();
            }
        }

        /// <summary>Packed values of the checks (not part of the source).</summary>
        private static class FMV
        {
            internal static int TypeInt0 { get { throw new NotSupportedException("Packed value FMV.TypeInt0 is not available."); } }
        }

        /// <summary>Modes of the axes (packed values, not part of the source).</summary>
        private static class EnumModeAxisFunction
        {
            internal static int ParallelA { get { throw new NotSupportedException("Packed value EnumModeAxisFunction.ParallelA is not available."); } }
        }

        /// <summary>Shift of the C3 axis (machine data, not part of the source).</summary>
        private static class C3Shifting
        {
            internal static int ZAxis { get { throw new NotSupportedException("Packed value C3Shifting.ZAxis is not available."); } }
            internal static int SectionIndex1 { get { throw new NotSupportedException("Packed value C3Shifting.SectionIndex1 is not available."); } }
            internal static int ActiveIndex1 { get { throw new NotSupportedException("Packed value C3Shifting.ActiveIndex1 is not available."); } }
            internal static int OriginOffset { get { throw new NotSupportedException("Packed value C3Shifting.OriginOffset is not available."); } }
            internal static bool HasCompensationFixer1 { get { throw new NotSupportedException("Packed value C3Shifting.HasCompensationFixer1 is not available."); } }

            internal static double GetShiftingValue(InterpretationDataGeneral _InterpretationData, int _Section, int _Active, int _Offset, bool _HasCompensationFixer)
            {
                throw new NotSupportedException("The C3 shifting value of the machine is not available.");
            }
        }
    }
}
