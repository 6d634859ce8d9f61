using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

// More members the function classes of the core closure call under names their classes do not declare.
namespace Obnotec.TISIS.ISOAnalyzer
{
    public partial class ISOAnalyzer
    {
        /// <summary>Translated text of a key; the translations are not part of the source, so every read throws.</summary>
        internal static string GetTranslation(string _Key)
        {
            throw new NotSupportedException("Translation " + _Key + " is not available.");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Properties
{
    internal static partial class Resources
    {
        internal static string FunctionDefaultValueInt { get { throw new NotSupportedException("Resource FunctionDefaultValueInt is not available."); } }

        internal static string FunctionDefaultValueDecimal { get { throw new NotSupportedException("Resource FunctionDefaultValueDecimal is not available."); } }

        internal static string FunctionParameterWithoutValue { get { throw new NotSupportedException("Resource FunctionParameterWithoutValue is not available."); } }

        internal static string M304Caption { get { throw new NotSupportedException("Resource M304Caption is not available."); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>Keys of the translated texts of the variable setting function.</summary>
    internal static class TranslateStrings
    {
        internal const string VariableSetting = nameof(VariableSetting);
        internal const string Value = nameof(Value);
        internal const string WrongParameterV = nameof(WrongParameterV);
    }

    /// <summary>Helpers the function classes build their messages with.</summary>
    internal static class InterpreterHelper
    {
        /// <summary>The expressions of the parameters as texts (<see cref="InterpreterException.ConvertParametersToString"/>).</summary>
        internal static object[] TransformExpressionParameterToString(List<object> _Parameters)
        {
            return InterpreterException.ConvertParametersToString(_Parameters);
        }
    }

    /// <summary>Planes under the names the function classes use (<see cref="EnumISOPlane"/>).</summary>
    internal static class EnumPlane
    {
        internal const EnumISOPlane XY = EnumISOPlane.XY;
        internal const EnumISOPlane YZ = EnumISOPlane.YZ;
        internal const EnumISOPlane ZX = EnumISOPlane.ZX;
    }

    /// <summary>Unit systems under the names the function classes use (<see cref="EnumUnit"/>).</summary>
    internal static class EnumUnitSystem
    {
        internal const EnumUnit Inch = EnumUnit.INCH;
    }

    /// <summary>More names the function classes use on the data model.</summary>
    internal static class FunctionDataNames
    {
        extension(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle _Spindle)
        {
            /// <summary>Channel (path) of the spindle (<see cref="MachineElementBase.PathNumber"/>).</summary>
            internal int Channel { get { return _Spindle.PathNumber; } }
        }

        extension(SpindleRegister _Register)
        {
            /// <summary>Mode of the spindle (<see cref="SpindleRegister.SpindleMode"/>).</summary>
            internal EnumSpindleMode SpindleControlMode { get { return _Register.SpindleMode; } }
        }

        extension(Channel _Channel)
        {
            /// <summary>The macro variables of the channel (the channel itself, which answers <see cref="IsGovernedVariable"/>).</summary>
            internal Channel MacroVariables { get { return _Channel; } }

            /// <summary>The variable is governed by the machine: not in the source.</summary>
            internal bool IsGovernedVariable(int _Number)
            {
                throw new NotSupportedException("Channel.IsGovernedVariable is not in the source.");
            }
        }

        extension(InterpreterException _Exception)
        {
            /// <summary>Records the program line of the exception, when there is one (<see cref="InterpreterException.SourceInformation(int)"/>).</summary>
            internal void SourceInformation(int? _LineNumber)
            {
                if (_LineNumber.HasValue)
                {
                    _Exception.SourceInformation(_LineNumber.Value);
                }
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Variables
{
    /// <summary>An error in the syntax of the variable setting function, filed as an interpreter exception.</summary>
    public class SyntaxException : InterpreterException
    {
        public SyntaxException(string _Message, object[] _Values) : base(_Message, _Values)
        {
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    public abstract partial class MoveFunctionBase
    {
        /// <summary>Resolves the axis words of the block (<see cref="CreateComputedAxisValues"/>).</summary>
        protected void ComputeAxisValues(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.CreateComputedAxisValues(_InterpretationData, _Result);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    public abstract partial class LinearMoveFunction
    {
        private sealed partial class LinearMoveArguments
        {
            /// <summary>Name of the first parameter the arguments are matched with.</summary>
            public string FirstParameterName;

            /// <summary>Name of the second parameter the arguments are matched with.</summary>
            public string SecondParameterName;

            /// <summary>Name of the third parameter the arguments are matched with.</summary>
            public string FourthName;
        }
    }
}

namespace Singletons
{
    internal static partial class Holder68
    {
        internal static string GetKey(ref KeyValuePair<string, FunctionParameter<double>> _Entry) { return _Entry.Key; }
    }
}
