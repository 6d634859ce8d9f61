// Stand-ins for the resource strings and configuration values the TMC functions read under these names; the
// values are not part of the source, so every read throws NotSupportedException.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Common resource strings of the TMC functions and the error lists of a result.</summary>
    internal static partial class Common
    {
        private static NotSupportedException Hidden(string _Name)
        {
            return new NotSupportedException("Resource " + _Name + " is not available.");
        }

        internal static string ErrorProgrammedToolNotInCarousel { get { throw Hidden("ErrorProgrammedToolNotInCarousel"); } }
        internal static string ISOAnalyzerBAxisFunctionSettingsActivationModeName { get { throw Hidden("ISOAnalyzerBAxisFunctionSettingsActivationModeName"); } }
        internal static string ISOAnalyzerBAxisFunctionSettingsActiveToolMachined { get { throw Hidden("ISOAnalyzerBAxisFunctionSettingsActiveToolMachined"); } }
        internal static string ISOAnalyzerBAxisFunctionSettingsAngleName { get { throw Hidden("ISOAnalyzerBAxisFunctionSettingsAngleName"); } }
        internal static string ISOAnalyzerBAxisFunctionSettingsGeometryNumberName { get { throw Hidden("ISOAnalyzerBAxisFunctionSettingsGeometryNumberName"); } }
        internal static string ISOAnalyzerBAxisFunctionSettingsModeParameterWrong { get { throw Hidden("ISOAnalyzerBAxisFunctionSettingsModeParameterWrong"); } }
        internal static string ISOAnalyzerBAxisFunctionSettingsMountedPositionName { get { throw Hidden("ISOAnalyzerBAxisFunctionSettingsMountedPositionName"); } }
        internal static string ISOAnalyzerBAxisFunctionSettingsMountedPositionWrong { get { throw Hidden("ISOAnalyzerBAxisFunctionSettingsMountedPositionWrong"); } }
        internal static string ISOAnalyzerBAxisFunctionSettingsRequiredParameterWrong { get { throw Hidden("ISOAnalyzerBAxisFunctionSettingsRequiredParameterWrong"); } }
        internal static string ISOAnalyzerBAxisFunctionSettingsToolNumberName { get { throw Hidden("ISOAnalyzerBAxisFunctionSettingsToolNumberName"); } }
        internal static string ISOAnalyzerBAxisFunctionSettingsXPositionName { get { throw Hidden("ISOAnalyzerBAxisFunctionSettingsXPositionName"); } }
        internal static string ISOAnalyzerBAxisFunctionSettingsYPositionName { get { throw Hidden("ISOAnalyzerBAxisFunctionSettingsYPositionName"); } }
        internal static string ISOAnalyzerBAxisFunctionSettingsZPositionName { get { throw Hidden("ISOAnalyzerBAxisFunctionSettingsZPositionName"); } }

        internal static class Quality
        {
            internal static class Exceptions
            {
                /// <summary>Errors a result reports.</summary>
                internal static class UndoableException
                {
                    /// <summary>Error list of the result (<see cref="InterpreterResult.Errors"/>).</summary>
                    internal static List<InterpreterException> GetListFromResult(InterpreterResult _Result)
                    {
                        return _Result.Errors;
                    }
                }
            }
        }

        internal static class Utils
        {
            internal static class Strings
            {
                internal static string ISOAnalyzerSpecialFunctionActivationParameterNameNotInformed { get { throw Hidden("ISOAnalyzerSpecialFunctionActivationParameterNameNotInformed"); } }
                internal static string ISOAnalyzerSpindleNotInformed { get { throw Hidden("ISOAnalyzerSpindleNotInformed"); } }
                internal static string ISOAnalyzerToolNotInformed { get { throw Hidden("ISOAnalyzerToolNotInformed"); } }
            }
        }
    }

    /// <summary>Configuration parameters of the machine, read by their number or name.</summary>
    internal static class TorShopTech
    {
        internal static class GlobalVarsAgentTyp
        {
            internal static class GlobalVarsAgent
            {
                /// <summary>Real configuration parameter (its value is packed with the machine configuration, not part of the source).</summary>
                internal static double GetRealCfgParam(int _Parameter) { throw new NotSupportedException("Configuration parameter " + _Parameter + " is not available."); }

                /// <summary>Real configuration parameter (its value is packed with the machine configuration, not part of the source).</summary>
                internal static double GetRealCfgParam(string _Parameter) { throw new NotSupportedException("Configuration parameter " + _Parameter + " is not available."); }

                /// <summary>Integer configuration parameter (its value is packed with the machine configuration, not part of the source).</summary>
                internal static int GetIntCfgParam(int _Parameter) { throw new NotSupportedException("Configuration parameter " + _Parameter + " is not available."); }
            }
        }
    }

    /// <summary>State of the machine as the G930 function reads and writes it: configuration variables and the axes of the channel.</summary>
    public class MachineState
    {
        private readonly InterpretationDataGeneral m_InterpretationData;

        public MachineState(InterpretationDataGeneral _InterpretationData)
        {
            this.m_InterpretationData = _InterpretationData;
        }

        /// <summary>Stores the configuration variable (<see cref="InterpretationDataGeneral.SetVariableValue"/>).</summary>
        public void SaveConfigurationMemberVarValue(VariableValue _VariableValue, bool _IsVariable1To33)
        {
            this.m_InterpretationData.SetVariableValue(_VariableValue, _IsVariable1To33);
        }

        /// <summary>The axes of the machine.</summary>
        public MachineState MachineAxisTable
        {
            get { return this; }
        }

        /// <summary>Direction of the axis a configuration axis number stands for.</summary>
        public EnumAxisDirection GetWorkingAxisType(int _AxisNumber)
        {
            return (EnumAxisDirection)_AxisNumber;
        }

        /// <summary>Register of the channel's axis in the direction, null when the channel has none.</summary>
        public AxisRegister GetAxisConfiguration(EnumAxisDirection _Direction)
        {
            return this.m_InterpretationData.SearchAxisRegister(this.m_InterpretationData.ActiveChannel, _Direction);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Resources
{
    /// <summary>Resource strings of the analyzer read under this namespace.</summary>
    internal static partial class ISOAnalyzerResources
    {
        internal static string WithdrawLengthZ1 { get { throw new NotSupportedException("Resource WithdrawLengthZ1 is not available."); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources
{
    /// <summary>Resource strings of the analyzer read under this namespace.</summary>
    internal static partial class ISOAnalyzerResources
    {
        internal static string WithdrawCFGDimensionError { get { throw new NotSupportedException("Resource WithdrawCFGDimensionError is not available."); } }
        internal static string ZTargetNotDefined { get { throw new NotSupportedException("Resource ZTargetNotDefined is not available."); } }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data.DocumentationManager.Interface
{
    /// <summary>Kinds of documentation a function carries.</summary>
    public enum EnumDocumentationType
    {
        SpecificDocumentation
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>Piece of documentation a function carries: its text and kind.</summary>
    public class DocumentationElement
    {
        public DocumentationElement(string _Text, DocumentationManager.Interface.EnumDocumentationType _Type)
        {
            this.Text = _Text;
            this.Type = _Type;
        }

        public string Text { get; private set; }

        public DocumentationManager.Interface.EnumDocumentationType Type { get; private set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>Block of code a function runs in.</summary>
    internal static class CodeBlock
    {
        /// <summary>Runs the function in the block (<see cref="SimpleFunction.Block"/>).</summary>
        internal static void SetTokenCodeBlock(SimpleFunction _Function, Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block _Block)
        {
            _Function.Block = _Block;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Virtual axis of the machine (machine data, not part of the source).</summary>
    public class VirtualAxis
    {
        /// <summary>Index of the virtual axis.</summary>
        public int VirtualIndex
        {
            get { throw new NotSupportedException("The virtual axis index is not available."); }
        }

        /// <summary>Feature of the axis at the bit.</summary>
        public MachineFeature GetFeatByBitNumber(int _Bit)
        {
            throw new NotSupportedException("The features of the virtual axis are not available.");
        }
    }

    /// <summary>Feature of a machine axis (machine data, not part of the source).</summary>
    public class MachineFeature
    {
    }

    /// <summary>Post-processor configuration of the machine (machine data, not part of the source).</summary>
    public class PostProcessorConfiguration
    {
        /// <summary>Sets the shift factor of the machine feature.</summary>
        public void SetShiftFactorForCPPMachineFeature(MachineFeature _Feature, double _Factor)
        {
            throw new NotSupportedException("The post-processor configuration of the machine is not available.");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Packed constants of the TMC application (values not part of the source).</summary>
    internal static class ApplicationConstants
    {
        internal static string ProgramLineCoordinateSys { get { throw new NotSupportedException("Packed value ProgramLineCoordinateSys is not available."); } }
        internal static string OnlyISO2MAvailable { get { throw new NotSupportedException("Resource OnlyISO2MAvailable is not available."); } }

        internal static class Arrays
        {
            internal static int UndefinedArrayIndex { get { throw new NotSupportedException("Packed value Arrays.UndefinedArrayIndex is not available."); } }
        }

        internal static class Undefined
        {
            internal static double DecimalValue { get { throw new NotSupportedException("Packed value Undefined.DecimalValue is not available."); } }
        }

        internal static class Conversions
        {
            internal static int TwoDigitsMaxValue { get { throw new NotSupportedException("Packed value Conversions.TwoDigitsMaxValue is not available."); } }
        }
    }
}
