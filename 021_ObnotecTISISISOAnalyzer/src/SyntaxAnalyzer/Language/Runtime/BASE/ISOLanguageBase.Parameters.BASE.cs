using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Parameter helpers the base language's decoders call by name (ISOLanguageBase.OutsideWhirling/.ModalAndPolygoningFunctions/.DecodePartIdentificationGravingFunction/.DecodeSubProgramCallFunction/.DecodeDiameterDrillingCycle.cs): whether a
    /// parameter was given, and the parameter a block did not give (the parameter under its name, holding its default
    /// value, as <see cref="Singletons.InstanceHolder0745"/> makes it).
    /// </summary>
    public abstract partial class ISOLanguageBase
    {
        /// <summary>Whether the block gave the parameter a value.</summary>
        private static bool IsNumber(FunctionParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }

        /// <summary>Whether the block gave the parameter a value.</summary>
        private static bool IsContextSettled(FunctionParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }

        /// <summary>The result of a "parameter given" test, as the decoders pass it on.</summary>
        private static bool CheckFunctionParameterExistence(bool _IsSpecified) { return _IsSpecified; }

        /// <summary>An integer parameter the block did not give.</summary>
        protected static FunctionParameter<int> GetDefaultIntParameter(string _Name) { return new FunctionParameter<int>(_Name); }

        /// <summary>A real parameter the block did not give.</summary>
        protected static FunctionParameter<double> GetDefaultDoubleParameter(string _Name) { return new FunctionParameter<double>(_Name); }

        /// <summary>A parameter the block did not give.</summary>
        private static FunctionParameter<T> CreateDefaultParameter<T>(string _Name) { return new FunctionParameter<T>(_Name); }

        /// <summary>A parameter the block did not give.</summary>
        protected static FunctionParameter<T> GetDefaultFunctionParameter<T>(string _Name) { return new FunctionParameter<T>(_Name); }

        /// <summary>The parameters of the G functions that a block did not give (OutsideWhirling, G954), by address letter.</summary>
        private static class GCodeFunctionParameters
        {
            internal static FunctionParameter<T> GetDefaultValue<T>(string _Address) { return new FunctionParameter<T>(_Address); }
        }

        /// <summary>
        /// Field kinds of the part identification graving (ISOLanguageBase.DecodePartIdentificationGravingFunction.cs): the decoder keys the graving parameters
        /// by the name of the field kind.
        /// </summary>
        private sealed class TMCPByteField { }
        private sealed class TMCPCharField { }
        private sealed class TMCPCharStringField { }
        private sealed class TMCPDateValueField { }
        private sealed class TMCPDateWord2WithPrintTypeField { }
        private sealed class TMCPDateWord2WithoutPrintTypeField { }
        private sealed class TMCPDateWord4Field { }
        private sealed class TMCPDayMonthIdField { }
        private sealed class TMCPIntegerField { }
        private sealed class TMCPRealField { }
        private sealed class TMCPRealFieldInscriptions { }
        private sealed class TMCPSectorNumberField { }
        private sealed class TMCPStubNumberField { }
        private sealed class TMCPTubeCapacityIndexField { }

        /// <summary>Address letters of the Fanuc cycles (ISOLanguageBase.DecodeDiameterDrillingFunction.cs), each identified by its character code.</summary>
        private enum FanucCycleIdentifiers
        {
            F = 'F',
            H = 'H',
            P = 'P',
            Q = 'Q',
            R = 'R',
            Z = 'Z',
        }

        /// <summary>
        /// Keywords of the Asia spindle decoder (ISOLanguageBase.DecodeSetSpindleRotationSpeedFunctionAsia.cs). Those whose name spells the address keep that text;
        /// the others are packed resource texts that are not in the source, so reading one throws.
        /// </summary>
        private static class Resources
        {
            internal const string KEYWORD_GDECODE_SPEED_S = "S";
            internal const string KEYWORD_GDECODE_AXIS_B = "B";
            internal const string KEYWORD_GDECODE_AXIS_BB = "BB";
            /// <summary>
            /// Label of a switch case that, like the default case next to it, does nothing: its text is not in the source
            /// and no text gives another result, so the label stands for no text.
            /// </summary>
            internal const string KEYWORD_GDECODE_SPINDLE_ROTATION_WITH_LEFT_RIGTH_SPINDLE_DEFAULT_VALUE = null;
            internal static string KEYWORD_GDECODE_SPINDLE_ROTATION_CLOCKWISE_COUNTERCLOCWISE { get { throw new NotSupportedException("Resource KEYWORD_GDECODE_SPINDLE_ROTATION_CLOCKWISE_COUNTERCLOCWISE is not available."); } }
            internal static string KEYWORD_GDECODE_SPINDLE_ROTATION_WITH_LEFT_RIGTH_SPINDLE { get { throw new NotSupportedException("Resource KEYWORD_GDECODE_SPINDLE_ROTATION_WITH_LEFT_RIGTH_SPINDLE is not available."); } }
        }

        /// <summary>Kinds of decoded value shown in the program trace; the decoder writes the kind's name.</summary>
        private enum VariableDataTypeTrace
        {
            SPEED,
        }

        /// <summary>Prefix of the keys of the generic error texts in the application's resources (not in the source).</summary>
        private static class ConstantsLibraries
        {
            internal static class Config
            {
                internal static string GENERICERRORS { get { throw new NotSupportedException("Constant GENERICERRORS is not available."); } }
            }
        }

        /// <summary>Spindle the second-spindle address selects (its number is not in the source).</summary>
        private static class InterpolationType
        {
            internal static int SPIND2 { get { throw new NotSupportedException("Constant InterpolationType.SPIND2 is not available."); } }
        }

        /// <summary>Default values of the diameter drilling cycle, kept in the application settings (not in the source).</summary>
        private static class Globals
        {
            internal static class Properties
            {
                internal sealed class Settings
                {
                    internal static Settings Default { get { throw new NotSupportedException("The application settings are not available."); } }
                    internal object DefaultIForDiameterDrilling { get { throw new NotSupportedException(); } }
                    internal object DefaultWForDiameterDrilling { get { throw new NotSupportedException(); } }
                    internal object DefaultEForDiameterDrilling { get { throw new NotSupportedException(); } }
                    internal object DefaultFForDiameterDrilling { get { throw new NotSupportedException(); } }
                    internal object DefaultFDForDiameterDrilling { get { throw new NotSupportedException(); } }
                    internal object DefaultSForDiameterDrilling { get { throw new NotSupportedException(); } }
                    internal object DefaultSPForDiameterDrilling { get { throw new NotSupportedException(); } }
                }
            }
        }
    }
}
