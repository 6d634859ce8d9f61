using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    // Names src/Macros/MacroFunctionBase.ShiftingG920AndConversions.cs (bar loader, G920 shifting, fractions, axis names)
    // calls that the base does not declare. Each forwards to the state its name and use point to;
    // where neither tells what it would be, it throws NotSupportedException saying so.
    public abstract partial class MacroFunctionBase
    {
        /// <summary>Unit the program is interpreted in (<see cref="IsoAnalyzerConfig.Unit"/>).</summary>
        private EnumUnit GetUnitConversion()
        {
            return this.InterpretationDataGeneral.Config.Unit;
        }

        /// <summary>Channel the macro runs on (<see cref="InterpretationDataGeneral.ActiveChannel"/>).</summary>
        private int _Channel
        {
            get { return this.InterpretationDataGeneral.ActiveChannel; }
        }

        private VariableValue GetNumVariable(EnumSystemVariables _Variable, int _ChannelNumber)
        {
            throw new NotSupportedException("The target of GetNumVariable is not determined.");
        }

        /// <summary>A variable of that name holding the value.</summary>
        private VariableValue CreateVariableValue(string _Name, double _Value)
        {
            return new VariableValue(_Name, _Value);
        }

        private void SetVariableValue(VariableValue _Value, bool _Global)
        {
            throw new NotSupportedException("The target of SetVariableValue is not determined.");
        }

        /// <summary>Register of the axis of that name in the macro's channel (<see cref="InterpretationDataGeneral.GetAxisRegister(int, string)"/>).</summary>
        private AxisRegister GetAxisRegister(string _AxisName)
        {
            return this.InterpretationDataGeneral.GetAxisRegister(this.InterpretationDataGeneral.ActiveChannel, _AxisName);
        }

        private AxisRegister GetCurrentAxisRegister(string _AxisName)
        {
            throw new NotSupportedException("The target of GetCurrentAxisRegister is not determined.");
        }

        private int GetAxisIndex()
        {
            throw new NotSupportedException("The target of GetAxisIndex is not determined.");
        }

        private int GetOppositeAxisIndex()
        {
            throw new NotSupportedException("The target of GetOppositeAxisIndex is not determined.");
        }

        private double GetMinimalPosAxis(AxisRegister _Register)
        {
            throw new NotSupportedException("The target of GetMinimalPosAxis is not determined.");
        }

        private double GetPieceSpindle()
        {
            throw new NotSupportedException("The target of GetPieceSpindle is not determined.");
        }

        private double GetPieceSpindleOffset()
        {
            throw new NotSupportedException("The target of GetPieceSpindleOffset is not determined.");
        }

        private double GetMachineLength()
        {
            throw new NotSupportedException("The target of GetMachineLength is not determined.");
        }

        private double GetMinimalPieceDiameter()
        {
            throw new NotSupportedException("The target of GetMinimalPieceDiameter is not determined.");
        }

        private double GetPieceDiameterG920Position(AxisRegister _Register)
        {
            throw new NotSupportedException("The target of GetPieceDiameterG920Position is not determined.");
        }

        private void G920Off()
        {
            throw new NotSupportedException("The target of G920Off is not determined.");
        }

        private void G920OffLength()
        {
            throw new NotSupportedException("The target of G920OffLength is not determined.");
        }

        private void G920OffDiameter()
        {
            throw new NotSupportedException("The target of G920OffDiameter is not determined.");
        }

        private void RaiseError(EnumEvalError _Error)
        {
            throw new NotSupportedException("The target of RaiseError is not determined.");
        }

        private bool GetChannelModeHardware()
        {
            throw new NotSupportedException("The target of GetChannelModeHardware is not determined.");
        }

        private void SetCutterToUse(int _CutterIndex, int _Tool)
        {
            throw new NotSupportedException("The target of SetCutterToUse is not determined.");
        }

        private object GetIdentificationUID()
        {
            throw new NotSupportedException("The target of GetIdentificationUID is not determined.");
        }

        /// <summary>Names of the variables the G920 shifting and the fraction conversion write.</summary>
        private static class EnumInterpreterData
        {
            internal const string G920Position = "G920Position";
            internal const string params1 = "params1";
            internal const string params2 = "params2";
        }

        /// <summary>Machine configuration the axis-name helpers read.</summary>
        private sealed class MachineConfiguration
        {
            internal static MachineConfiguration GetInstance()
            {
                return new MachineConfiguration();
            }

            internal MacroMachineConfigurationView GetMachine(object _Identification)
            {
                throw new NotSupportedException("The target of MachineConfiguration.GetMachine is not determined.");
            }
        }

        private sealed class IdentificationManager
        {
            internal static IdentificationManager GetInstance()
            {
                return new IdentificationManager();
            }

            internal object GetIdentification(object _UID)
            {
                throw new NotSupportedException("The target of IdentificationManager.GetIdentification is not determined.");
            }
        }

        /// <summary>A machine as the axis-name helpers read it: one accessory configuration per channel.</summary>
        private sealed class MacroMachineConfigurationView
        {
            internal Dictionary<int, MacroAccessoryConfiguration> AccessoryConfigurations { get; } = new Dictionary<int, MacroAccessoryConfiguration>();
        }

        /// <summary>Axes of one channel of the machine as the axis-name helpers read them.</summary>
        private sealed class MacroAccessoryConfiguration
        {
            internal Dictionary<int, MacroConfiguredAxis> Axes { get; } = new Dictionary<int, MacroConfiguredAxis>();

            internal Tuple<int, Axis> GetAxisFromUsualName(string _UsualName)
            {
                throw new NotSupportedException("The target of GetAxisFromUsualName is not determined.");
            }
        }

        /// <summary>An axis of the configuration under its interpreter and usual names.</summary>
        private sealed class MacroConfiguredAxis
        {
            internal string InterpreterAxisName { get; set; }

            internal string UsualAxisName { get; set; }
        }
    }

    /// <summary>System variables the macro reads (MacroFunctionBase.ShiftingG920AndConversions.cs).</summary>
    internal enum EnumSystemVariables
    {
        CL,
        SOPT,
        OPA,
        T
    }

    /// <summary>Errors the macro raises (MacroFunctionBase.ShiftingG920AndConversions.cs).</summary>
    internal enum EnumEvalError
    {
        ErrorShiftingG920
    }

    /// <summary>Units the conversion factor is read for (MacroFunctionBase.ShiftingG920AndConversions.cs).</summary>
    internal enum EnumUnitProperties
    {
        MilliMeter,
        Inch
    }

    /// <summary>Axes named by their interpreter letter (MacroFunctionBase.ShiftingG920AndConversions.cs).</summary>
    internal enum EnumInterpreterAxisName
    {
        L,
        Z,
        C,
        Y
    }

    /// <summary>Cylinder-length bands of the push rod torque (MacroFunctionBase.ShiftingG920AndConversions.cs).</summary>
    internal enum EnumPushRodTorqueDependencyOnCylinderLength
    {
        Middle_6L,
        Long_8L,
        Big_10L,
        Very_Big_12L,
        Largest
    }

    /// <summary>Machine element lengths measured to the cutter (MacroFunctionBase.ShiftingG920AndConversions.cs).</summary>
    internal enum EnumMachineElementsLengthToCutterException
    {
        CutterFront,
        CutterRear,
        Barloader
    }

    /// <summary>Tool holder structure values (MacroFunctionBase.ShiftingG920AndConversions.cs).</summary>
    internal enum EnumToolStructure
    {
        PortOutilSectionToolCount
    }

    /// <summary>Values attached to the enumerations of MacroFunctionBase.ShiftingG920AndConversions.cs.</summary>
    internal static class MacroPart8EnumValues
    {
        /// <summary>Millimetres per unit: 1 for millimetres, 25.4 for inches.</summary>
        internal static double GetConversionMultiple(this EnumUnitProperties _Unit)
        {
            return _Unit == EnumUnitProperties.Inch ? 25.4 : 1.0;
        }

        /// <summary>The interpreter name of the axis, its letter.</summary>
        internal static string GetAxisName(this EnumInterpreterAxisName _Axis)
        {
            return _Axis.ToString();
        }

        internal static double GetProperty(this EnumPushRodTorqueDependencyOnCylinderLength _Band)
        {
            throw new NotSupportedException("The value of EnumPushRodTorqueDependencyOnCylinderLength." + _Band + " is not determined.");
        }

        internal static double GetProperty(this EnumMachineElementsLengthToCutterException _Element)
        {
            throw new NotSupportedException("The value of EnumMachineElementsLengthToCutterException." + _Element + " is not determined.");
        }

        internal static double GetProperty(this EnumToolStructure _Value)
        {
            throw new NotSupportedException("The value of EnumToolStructure." + _Value + " is not determined.");
        }
    }
}
