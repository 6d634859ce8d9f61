using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    /// <summary>
    /// Members MacroFunctionBase.cs calls on the macro that no other part declares.
    /// </summary>
    public abstract partial class MacroFunctionBase
    {
        /// <summary>Parameters given to the macro before it is set up; they are its parameter set until another one is given.</summary>
        public Dictionary<string, FunctionParameter> LookAheadManual { get; set; }

        /// <summary>Sets up the macro with the given parameter set, or with <see cref="LookAheadManual"/> when none is given.</summary>
        protected void Execute(IDictionary<string, FunctionParameter> _Parameters)
        {
            this.Parameters = _Parameters ?? this.LookAheadManual;
        }

        /// <summary>True when the macro has the named parameter and it carries a value.</summary>
        protected bool ParameterValueIsNotNull(string _ParameterName)
        {
            FunctionParameter parameter;
            return this.Parameters != null && this.Parameters.TryGetValue(_ParameterName, out parameter) && parameter != null && parameter.HasValue;
        }

        /// <summary>Value of the named variable of the interpretation (null when it is not set).</summary>
        protected object RuntimeVariableValue(string _VariableName)
        {
            return this.InterpretationDataGeneral.GetNullableVariableValue(_VariableName);
        }

        /// <summary>Data of the channel the macro runs on.</summary>
        protected MacroGlobalData GlobalData
        {
            get { return new MacroGlobalData(this.InterpretationDataGeneral); }
        }

        /// <summary>Register of the axis of the given channel that moves in the given direction (<see cref="EnumAxisDirection"/>).</summary>
        protected AxisRegister GetChannelAxis(int _Channel, int _Direction, bool _First, bool _Second, bool _Third)
        {
            return this.InterpretationDataGeneral.InterpretionDataChannels[_Channel].AxisRegisters.Values.FirstOrDefault(register => register.Axis != null && register.Axis.Direction == (EnumAxisDirection)_Direction);
        }

        /// <summary>Tool geometry (form) value of the axis of the given channel that moves in the given direction, for the tool of the given spindle.</summary>
        protected double GetMForm2ProgrammedPosition(int _Channel, int _Direction, int _Spindle, bool _First, bool _Second, bool _Third = false)
        {
            AxisRegister register = this.GetChannelAxis(_Channel, _Direction, _First, _Second, _Third);
            return register != null ? register.GeometryValue : 0;
        }
    }

    /// <summary>Data of the channel a macro runs on.</summary>
    public class MacroGlobalData
    {
        public MacroGlobalData(InterpretationDataGeneral _Data)
        {
            this.ChannelData = new MacroChannelData(_Data);
        }

        public MacroChannelData ChannelData { get; private set; }
    }

    /// <summary>Channel a macro runs on, with the directions of its length, radius and slide axes.</summary>
    public class MacroChannelData
    {
        private readonly InterpretationDataGeneral m_Data;

        public MacroChannelData(InterpretationDataGeneral _Data)
        {
            this.m_Data = _Data;
        }

        /// <summary>Number of the channel being interpreted.</summary>
        public int ChannelNumber
        {
            get { return this.m_Data.ActiveChannel; }
        }

        /// <summary>Direction of the length (longitudinal) axis.</summary>
        public EnumAxisDirection LengthchannelAxisType
        {
            get { return EnumAxisDirection.Z; }
        }

        /// <summary>Direction of the radius (cross) axis.</summary>
        public EnumAxisDirection RadiusChannelAxisType
        {
            get { return EnumAxisDirection.X; }
        }

        /// <summary>Direction of the slide axis.</summary>
        public EnumAxisDirection SlideAxisType
        {
            get { return EnumAxisDirection.Y; }
        }

        /// <summary>
        /// 0 when the spindle turns in the sense of the given motion code (M3 forward, M4 reverse, from the sign of its
        /// speed), 1 otherwise.
        /// </summary>
        public int SpindleMotionCode(int _Spindle, MlMotionCode_t _Code, int _SubprogramLevel, bool _Current)
        {
            SpindleRegister register = this.m_Data.SpindleRegisters.Values.FirstOrDefault(r => r.Spindle != null && r.Spindle.Number == _Spindle);
            bool reverse = register != null && register.Value < 0;
            return (reverse == (_Code == MlMotionCode_t.mlSpindle_M4)) ? 0 : 1;
        }
    }

    /// <summary>Spindle motion codes.</summary>
    public enum MlMotionCode_t
    {
        /// <summary>M3: spindle forward.</summary>
        mlSpindle_M3,
        /// <summary>M4: spindle reverse.</summary>
        mlSpindle_M4,
    }

    /// <summary>Rounding helpers of the macros.</summary>
    public static partial class MathHelper
    {
        /// <summary>Value cut (towards zero) to the given number of decimals.</summary>
        public static double Truncate(double _Value, int _Decimals)
        {
            double factor = Math.Pow(10, _Decimals);
            return Math.Truncate(_Value * factor) / factor;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class AxisRegister
    {
        /// <summary>Program position of the axis.</summary>
        public double ProgrammedPosition
        {
            get { return this.Value.ProgramCoordinate; }
        }
    }
}
