using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Machine limits the G800 functions check their parameters against (machine data, not part of the source).</summary>
    internal static class CommonUtilities
    {
        internal static double GetMaximumWorkPieceDiameterWithXMinusDirection(InterpretationDataGeneral _InterpretationData, int _First, int _Last, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            throw new NotSupportedException("The maximum workpiece diameter of the machine is not available.");
        }

        internal static double CheckParameterExcessValueWithinLimits(InterpretationDataGeneral _InterpretationData, int _Minimum, int _Maximum)
        {
            throw new NotSupportedException("The default feeding excess of the machine is not available.");
        }

        internal static double GetMachiningExcessValueWithinLimits(InterpretationDataGeneral _InterpretationData, int _Minimum, int _Maximum)
        {
            throw new NotSupportedException("The default machining excess of the machine is not available.");
        }
    }

    /// <summary>Translated names of the functions and of their parameters (resources, not part of the source).</summary>
    internal static class LanguageUtilities
    {
        internal static string GetTranslatedFunctionParameter(FunctionParameter _Parameter)
        {
            throw new NotSupportedException("The translated name of parameter " + _Parameter.ParameterName + " is not available.");
        }

        internal static string GetTranslatedFunctionName(SimpleFunction _Function)
        {
            throw new NotSupportedException("The translated name of function " + _Function.GetType().Name + " is not available.");
        }

        internal static double GetMachineLanguage(MachineDefinition _Machine)
        {
            throw new NotSupportedException("The language code of the machine is not available.");
        }
    }

    /// <summary>State of the interpreter shared by the functions.</summary>
    internal static class InterpreterData
    {
        private static readonly PartState s_ActualPart = new PartState();

        /// <summary>Part being programmed.</summary>
        internal static PartState ActualPart
        {
            get { return s_ActualPart; }
        }

        /// <summary>State of the part being programmed.</summary>
        internal sealed class PartState
        {
            /// <summary>Whether the part runs a program that machines both faces.</summary>
            internal bool Running2FaceProgram { get; set; }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Assigns the variables the G801 function initialises.</summary>
    internal static class VariableAssigner
    {
        /// <summary>Sets the variable (<see cref="InterpretationDataGeneral.SetVariableValue"/>).</summary>
        internal static void AssignVariable(InterpretationDataGeneral _InterpretationData, VariableValue _VariableValue, bool _IsVariable1To33)
        {
            _InterpretationData.SetVariableValue(_VariableValue, _IsVariable1To33);
        }

        /// <summary>Sets the default variables of the function's code element (the defaults are machine data, not part of the source).</summary>
        internal static void AssignDefaultVariables(InterpretationDataGeneral _InterpretationData, Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _CodeElement)
        {
            throw new NotSupportedException("The default cut-off variables of the machine are not available.");
        }
    }

    /// <summary>Reads the G801 variables with their defaults.</summary>
    internal static class AssignerVariableInternational
    {
        /// <summary>Value of the numbered variable (<see cref="InterpretationDataGeneral.GetVariableValue(int, double, bool, bool)"/>).</summary>
        internal static double G5T_GetVariableWithDefaultRecord(InterpretationDataGeneral _InterpretationData, int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return _InterpretationData.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }
    }

    /// <summary>Converts the lengths of the program to metric (the unit of the program is not part of what the function reads).</summary>
    internal static class MetricConvert
    {
        internal static double ConvertUnit(double _Value)
        {
            throw new NotSupportedException("The unit of the program is not available to the conversion.");
        }
    }
}
