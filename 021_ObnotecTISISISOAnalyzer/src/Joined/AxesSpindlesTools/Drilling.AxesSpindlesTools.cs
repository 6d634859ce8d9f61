using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    /// <summary>Helpers shared by the drilling cycles.</summary>
    internal static class DrillingValues
    {
        internal static NotSupportedException Packed(string _Name)
        {
            return new NotSupportedException("Packed value " + _Name + " is not available.");
        }

        internal static NotSupportedException Hidden(string _Name)
        {
            return new NotSupportedException("Resource " + _Name + " is not available.");
        }

        /// <summary>Value of an axis word, converted when a converter is given (null: taken as programmed).</summary>
        internal static double Convert(double _Value, Func<double, double> _Converter)
        {
            return _Converter != null ? _Converter(_Value) : _Value;
        }
    }

    /// <summary>Diameter drilling cycle, under the names it is written against.</summary>
    public abstract partial class DiameterDrillingCycle
    {
        /// <summary>Conversion of the linear start positions against the hole position: not determined.</summary>
        private Func<double, double> XPosition
        {
            get { throw new NotSupportedException("The target of DiameterDrillingCycle.XPosition is not determined."); }
        }

        /// <summary>Axis position for an axis word of the helper moves (<see cref="DrillingValues.Convert"/>).</summary>
        private double ConvertAxisPosition(string _AxisName, double _Value, Func<double, double> _Converter)
        {
            return DrillingValues.Convert(_Value, _Converter);
        }

        /// <summary>Numbers of the cycle (packed values, not part of the source).</summary>
        private static class TisisNumbers
        {
            internal static double ZeroPosition { get { throw DrillingValues.Packed("TisisNumbers.ZeroPosition"); } }
            internal static double NegativeValue { get { throw DrillingValues.Packed("TisisNumbers.NegativeValue"); } }
            internal static int Thousand { get { throw DrillingValues.Packed("TisisNumbers.Thousand"); } }
        }

        /// <summary>Default of a decimal value (packed value, not part of the source).</summary>
        private static class TisisDecimals
        {
            internal static double DefaultValue { get { throw DrillingValues.Packed("TisisDecimals.DefaultValue"); } }
        }

        /// <summary>Scale factors of the axis positions (packed values, not part of the source).</summary>
        private static class DataConstants
        {
            internal static double MathAxisNumberofDecimals { get { throw DrillingValues.Packed("DataConstants.MathAxisNumberofDecimals"); } }
            internal static double LatheAxisNumberofDecimals { get { throw DrillingValues.Packed("DataConstants.LatheAxisNumberofDecimals"); } }
        }

        /// <summary>Interpretation types of the machines (packed values, not part of the source).</summary>
        private static class EnumInterpretationType
        {
            internal static int Lathe { get { throw DrillingValues.Packed("EnumInterpretationType.Lathe"); } }
        }

        /// <summary>Texts of the language (resources, not part of the source).</summary>
        private static class LanguageStrings
        {
            internal static string TrueExpression { get { throw DrillingValues.Hidden("LanguageStrings.TrueExpression"); } }
        }

        /// <summary>Texts of the application (resources, not part of the source).</summary>
        private static class TisisStrings
        {
            internal static string TrueExpression { get { throw DrillingValues.Hidden("TisisStrings.TrueExpression"); } }
        }
    }

    /// <summary>Front drilling cycle, under the names it is written against.</summary>
    public abstract partial class FrontDrillingCycle
    {
        /// <summary>Conversion of the radial axis words programmed in diameter: not determined.</summary>
        private Func<double, double> DiameterConverter
        {
            get { throw new NotSupportedException("The target of FrontDrillingCycle.DiameterConverter is not determined."); }
        }

        /// <summary>Axis word of a helper move, tied to the cycle's code element (<see cref="DrillingValues.Convert"/>).</summary>
        private FunctionParameter<double> GetFunctionParameterDefinition(string _AxisName, double _Value, Func<double, double> _Converter)
        {
            return new FunctionParameter<double>(_AxisName, DrillingValues.Convert(_Value, _Converter), this.CodeElement);
        }

        /// <summary>Keys of the axis words of the moves (<see cref="AxisNames"/>).</summary>
        private static class ISOIdent
        {
            internal const string ISOAnalyzerMoveFunctionX = AxisNames.X;
            internal const string ISOAnalyzerMoveFunctionU = AxisNames.U;
            internal const string ISOAnalyzerMoveFunctionZ = AxisNames.Z;
            internal const string ISOAnalyzerMoveFunctionW = AxisNames.W;
            internal const string ISOAnalyzerMoveFunctionC = AxisNames.C;
            internal const string ISOAnalyzerMoveFunctionH = AxisNames.H;
        }

        /// <summary>Unit conversion factors (packed values, not part of the source).</summary>
        private static class UnitConvert_Value
        {
            internal static double Degree { get { throw DrillingValues.Packed("UnitConvert_Value.Degree"); } }
        }
    }

    /// <summary>Names the drilling and tapping cycles use for members of the shared data types.</summary>
    internal static class DrillingNames
    {
        extension(InterpretationDataGeneral _InterpretationData)
        {
            /// <summary>First channel state that matches (<see cref="InterpretationDataGeneral.Channels"/>).</summary>
            internal KeyValuePair<int, InterpretationDataChannel> FirstOrDefault(Func<KeyValuePair<int, InterpretationDataChannel>, bool> _Predicate)
            {
                return _InterpretationData.Channels.FirstOrDefault(_Predicate);
            }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Interpretation type of the machine (lathe or other): machine data the definition does not carry.</summary>
            internal int InterpretationType
            {
                get { throw new NotSupportedException("The target of MachineDefinition.InterpretationType is not determined."); }
            }

            /// <summary>Unit system of the machine: machine data the definition does not carry.</summary>
            internal int UnitSystem
            {
                get { throw new NotSupportedException("The target of MachineDefinition.UnitSystem is not determined."); }
            }
        }

        extension(SimpleFunction _Function)
        {
            /// <summary>Binds the helper function to the cycle's code element (<see cref="SimpleFunction.SetFunctionCodeElement"/>).</summary>
            internal void SetReference(CodeElement _CodeElement)
            {
                _Function.SetFunctionCodeElement(_CodeElement);
            }

            /// <summary>Binds the function to the code element it was parsed from (<see cref="SimpleFunction.SetFunctionCodeElement"/>).</summary>
            internal void Clone(CodeElement _CodeElement)
            {
                _Function.SetFunctionCodeElement(_CodeElement);
            }

            /// <summary>Interprets the helper function (<see cref="SimpleFunction.Interprete"/>).</summary>
            internal IEnumerable<InterpreterResult> GetInterpreterResults(InterpretationDataGeneral _InterpretationData)
            {
                return _Function.Interprete(_InterpretationData);
            }

            /// <summary>Interprets the helper function (<see cref="SimpleFunction.Interprete"/>).</summary>
            internal IEnumerable<InterpreterResult> Calculate(InterpretationDataGeneral _InterpretationData)
            {
                return _Function.Interprete(_InterpretationData);
            }
        }

        extension(MoveFunctionBase _Function)
        {
            /// <summary>Axis words of the move by axis name (<see cref="MoveFunctionBase.AxisValues"/>).</summary>
            internal IDictionary<string, FunctionParameter<double>> Address
            {
                get { return _Function.AxisValues; }
            }
        }

        extension(MoveFunction _Function)
        {
            /// <summary>Feed of the move (<see cref="MoveFunction.Feed"/>).</summary>
            internal FunctionParameter<double> FeedLineaire
            {
                get { return _Function.Feed; }
            }
        }

        extension(IDictionary<string, FunctionParameter<double>> _AxisValues)
        {
            /// <summary>Gives the move the axis word.</summary>
            internal void SetNewParameterValue(string _AxisName, double _Value)
            {
                _AxisValues[_AxisName] = new FunctionParameter<double>(_AxisName, _Value, null);
            }
        }

        extension(FunctionParameter<double> _Parameter)
        {
            /// <summary>Gives the parameter its value (<see cref="FunctionParameter{T}.Value"/>).</summary>
            internal void SetNewParameterValue(double _Value)
            {
                _Parameter.Value = _Value;
            }
        }

        extension(PauseFunctionIsoC _Pause)
        {
            /// <summary>Dwell of the pause, in seconds (<see cref="PauseFunctionIsoC.Duration"/>).</summary>
            internal FunctionParameter<double> Pause
            {
                get { return _Pause.Duration; }
            }

            /// <summary>Dwell word X of the pause, in seconds (<see cref="PauseFunctionIsoC.Duration"/>).</summary>
            internal FunctionParameter<double> ParameterX
            {
                get { return _Pause.Duration; }
            }
        }

        extension(AxisRegister _Register)
        {
            /// <summary>Position of the axis (<see cref="AxisRegister.GetValue"/>).</summary>
            internal double Current
            {
                get { return _Register.GetValue(); }
            }

            /// <summary>Position of the axis (<see cref="AxisRegister.GetValue"/>).</summary>
            internal double? CurrentPosition
            {
                get { return _Register.GetValue(); }
            }
        }

        extension(double? _Value)
        {
            /// <summary>The value, or 0 when there is none.</summary>
            internal double NullAsDefault()
            {
                return _Value.GetValueOrDefault();
            }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>Position of the channel's axis of the direction (null when the channel has no register for it), with the axis.</summary>
            internal Tuple<double?, Axis> GetCurrentAxisPosition(EnumAxisDirection _Direction)
            {
                Tuple<int, Axis> l_Axis = _Channel.SearchChannelAxis(_Direction);
                AxisRegister l_Register = _Channel.GetChannelAxis(_Direction);
                return new Tuple<double?, Axis>(l_Register != null ? l_Register.GetValue() : null, l_Axis != null ? l_Axis.Item2 : null);
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    public partial class SideTappingCycle
    {
        /// <summary>Measurement systems, as units of the configuration (<see cref="EnumUnit"/>).</summary>
        private static class EnumMeasurementSystem
        {
            internal static EnumUnit Millimeter { get { return EnumUnit.MM; } }
            internal static EnumUnit Inch { get { return EnumUnit.INCH; } }
        }
    }

    /// <summary>Names the tapping cycles use for members of the shared data types.</summary>
    internal static class TappingNames
    {
        extension(IsoAnalyzerConfig _Config)
        {
            /// <summary>Unit of the program (<see cref="IsoAnalyzerConfig.Units"/>).</summary>
            internal EnumUnit MeasurementSystem
            {
                get { return _Config.Units; }
            }
        }

        extension(Dictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle, SpindleRegister> _Registers)
        {
            /// <summary>Register of the first spindle of the channel (<see cref="MachineElementBase.PathNumber"/>), or null.</summary>
            internal SpindleRegister GetSpindleRegister(int _Channel)
            {
                return _Registers.Values.FirstOrDefault(_Register => _Register.Spindle != null && _Register.Spindle.PathNumber == _Channel);
            }
        }

        extension(SpindleRegister _Register)
        {
            /// <summary>Speed of the spindle (<see cref="SpindleRegister.Value"/>).</summary>
            internal double RotationSpeed
            {
                get { return _Register.Value; }
            }
        }

        extension(SetSpindleRotationSpeed _Function)
        {
            /// <summary>Commanded speed (<see cref="SetSpindleRotationSpeed.Speed"/>).</summary>
            internal FunctionParameter<double> RotationSpeed
            {
                get { return _Function.Speed; }
                set { _Function.Speed = value; }
            }
        }

        extension(StopSpindle _Function)
        {
            /// <summary>Number of the spindle to stop (<see cref="StopSpindle.P"/>).</summary>
            internal int SpindleNumber
            {
                get { return _Function.P; }
                set { _Function.P = value; }
            }
        }

        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle _Spindle)
        {
            /// <summary>Number of the spindle (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle.Number"/>).</summary>
            internal int SpindleNumber
            {
                get { return _Spindle.Number; }
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class InterpretationDataChannel
    {
        /// <summary>Usable axis of the given direction (<see cref="SearchChannelAxis(EnumAxisDirection)"/>).</summary>
        public Tuple<int, Axis> this[EnumAxisDirection _Direction]
        {
            get { return this.SearchChannelAxis(_Direction); }
        }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>Unit of the axes of a configuration.</summary>
    public enum EnumAxisUnit
    {
        /// <summary>Length unit.</summary>
        Length,

        /// <summary>Angle unit.</summary>
        Angle
    }

    public partial class IsoAnalyzerConfig
    {
        /// <summary>Unit of the axes.</summary>
        public EnumAxisUnit AxisUnit { get; set; }
    }
}
