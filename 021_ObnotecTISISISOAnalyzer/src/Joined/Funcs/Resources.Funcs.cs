// Stand-ins for the analyzer's resource strings and packed constants that the function classes read under these
// names; their values are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    internal static partial class IsoAnalyzerFunctionsLocalization
    {
        internal static string ISOAnalyzerChannelParameter
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerChannelParameter is not available."); }
        }

        internal static string ISOAnalyzerInvalidParameterTitle
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerInvalidParameterTitle is not available."); }
        }
    }

    /// <summary>Selection resources (variable numbers and addresses) the axis-switching functions read.</summary>
    internal static class IsoAnalyzerResourceSelectionLocalization
    {
        internal static int LP1
        {
            get { throw new NotSupportedException("Resource LP1 is not available."); }
        }

        internal static int T1
        {
            get { throw new NotSupportedException("Resource T1 is not available."); }
        }

        internal static int Q_32
        {
            get { throw new NotSupportedException("Resource Q_32 is not available."); }
        }

        internal static int IX_32
        {
            get { throw new NotSupportedException("Resource IX_32 is not available."); }
        }

        internal static string R9000
        {
            get { throw new NotSupportedException("Resource R9000 is not available."); }
        }
    }

    /// <summary>Addresses of the custom static functions.</summary>
    internal static class IsoAnalyzerResourceCustomStaticFunctionsLocalization
    {
        internal static string G1480
        {
            get { throw new NotSupportedException("Resource G1480 is not available."); }
        }
    }

    /// <summary>Usual names of the axes of the lathe machining center.</summary>
    internal static class AxisLatheMachiningCenter
    {
        internal static string Zcenter
        {
            get { throw new NotSupportedException("Resource Zcenter is not available."); }
        }

        internal static string Zbottom
        {
            get { throw new NotSupportedException("Resource Zbottom is not available."); }
        }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.References
{
    /// <summary>Resource strings of the analyzer's references.</summary>
    internal static class Resources
    {
        internal static string ISOAnalyzerInterpreterFunction_InterpreteThreeMCodes_Force_Parameters
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerInterpreterFunction_InterpreteThreeMCodes_Force_Parameters is not available."); }
        }

        internal static string ISOAnalyzerInterpreterFunction_Interprete_NotRecognized
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerInterpreterFunction_Interprete_NotRecognized is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    /// <summary>Interpreter error texts of the PTO three-M-code function.</summary>
    internal static class TISOAInterpreterSR
    {
        internal static string ERROR_PARAMETER_CHANNEL_SUBMACHINE_ORDER
        {
            get { throw new NotSupportedException("Resource ERROR_PARAMETER_CHANNEL_SUBMACHINE_ORDER is not available."); }
        }

        internal static string ERROR_ACTIVATION_BLOCKM_PARAM_BLOCK_SEQUENCE_NOT_FOUND
        {
            get { throw new NotSupportedException("Resource ERROR_ACTIVATION_BLOCKM_PARAM_BLOCK_SEQUENCE_NOT_FOUND is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources
{
    /// <summary>Texts of the G52 adding-shifting function.</summary>
    internal static class AddingShifting
    {
        internal static string ErrorG52InMilling
        {
            get { throw new NotSupportedException("Resource ErrorG52InMilling is not available."); }
        }
    }

    /// <summary>Texts of the counter-spindle working-gang functions.</summary>
    internal static class InterpreterResources
    {
        internal static string CounterSpindleWorkingGangActivationModeName
        {
            get { throw new NotSupportedException("Resource CounterSpindleWorkingGangActivationModeName is not available."); }
        }

        internal static string CounterSpindleWorkingGangToolNumberName
        {
            get { throw new NotSupportedException("Resource CounterSpindleWorkingGangToolNumberName is not available."); }
        }

        internal static string CounterSpindleWorkingGangToolCorrectorName
        {
            get { throw new NotSupportedException("Resource CounterSpindleWorkingGangToolCorrectorName is not available."); }
        }

        internal static string FunctionParametersNoValid
        {
            get { throw new NotSupportedException("Resource FunctionParametersNoValid is not available."); }
        }

        internal static string TuningModeTorned
        {
            get { throw new NotSupportedException("Resource TuningModeTorned is not available."); }
        }
    }

    internal static partial class Resources
    {
        internal static string ChannelParameterDefaultValue
        {
            get { throw new NotSupportedException("Resource ChannelParameterDefaultValue is not available."); }
        }

        internal static int ReleaseSwitchingAxisZInterpolatingMode
        {
            get { throw new NotSupportedException("Resource ReleaseSwitchingAxisZInterpolatingMode is not available."); }
        }

        internal static int ChXZB
        {
            get { throw new NotSupportedException("Resource ChXZB is not available."); }
        }

        internal static int ChX
        {
            get { throw new NotSupportedException("Resource ChX is not available."); }
        }

        internal static int ChXZBAIndexAxis
        {
            get { throw new NotSupportedException("Resource ChXZBAIndexAxis is not available."); }
        }

        internal static string PLCSwitchingAxisZChannelError
        {
            get { throw new NotSupportedException("Resource PLCSwitchingAxisZChannelError is not available."); }
        }

        internal static string A_AXIS_NAME
        {
            get { throw new NotSupportedException("Resource A_AXIS_NAME is not available."); }
        }

        internal static string Z_AXIS_NAME
        {
            get { throw new NotSupportedException("Resource Z_AXIS_NAME is not available."); }
        }

        internal static string ISOAnalyzerG930_RemoveChipTurningDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerG930_RemoveChipTurningDescription is not available."); }
        }

        internal static string ISOAnalyzerBAxisFunctionSettingDefaultActivationMode
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerBAxisFunctionSettingDefaultActivationMode is not available."); }
        }

        internal static string ISOAnalyzerBAxisFunctionSettingDefaultToolNumber
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerBAxisFunctionSettingDefaultToolNumber is not available."); }
        }

        internal static string ISOAnalyzerBAxisFunctionSettingDefaultGeometryNumber
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerBAxisFunctionSettingDefaultGeometryNumber is not available."); }
        }

        internal static string ISOAnalyzerBAxisFunctionSettingDefaultXPosition
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerBAxisFunctionSettingDefaultXPosition is not available."); }
        }

        internal static string ISOAnalyzerBAxisFunctionSettingDefaultYPosition
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerBAxisFunctionSettingDefaultYPosition is not available."); }
        }

        internal static string ISOAnalyzerBAxisFunctionSettingDefaultZPosition
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerBAxisFunctionSettingDefaultZPosition is not available."); }
        }

        internal static string ISOAnalyzerBAxisFunctionSettingDefaultAngle
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerBAxisFunctionSettingDefaultAngle is not available."); }
        }

        internal static string ISOAnalyzerBAxisFunctionSettingDefaultInvertedGeometry
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerBAxisFunctionSettingDefaultInvertedGeometry is not available."); }
        }

        internal static string ISOAnalyzerBAxisFunctionSettingDefaultToolAngle
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerBAxisFunctionSettingDefaultToolAngle is not available."); }
        }

        internal static string ISOAnalyzerBAxisFunctionSettingDefaultPivotingPoint
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerBAxisFunctionSettingDefaultPivotingPoint is not available."); }
        }
    }

    /// <summary>Labels of the spindle functions.</summary>
    internal static class Labels
    {
        internal static string SpindleRotationSpeedTappingSpeedName
        {
            get { throw new NotSupportedException("Resource SpindleRotationSpeedTappingSpeedName is not available."); }
        }

        internal static string SpindleRotationSpeedTappingSpindleNumberName
        {
            get { throw new NotSupportedException("Resource SpindleRotationSpeedTappingSpindleNumberName is not available."); }
        }

        internal static string SpindleRotationSpeedTappingDirectionName
        {
            get { throw new NotSupportedException("Resource SpindleRotationSpeedTappingDirectionName is not available."); }
        }
    }

    /// <summary>Error texts of the spindle functions.</summary>
    internal static class Errors
    {
        internal static string ErrorNoSpindleSpeedLimit
        {
            get { throw new NotSupportedException("Resource ErrorNoSpindleSpeedLimit is not available."); }
        }

        internal static string ErrorSpindleNumberIsIncorrectError
        {
            get { throw new NotSupportedException("Resource ErrorSpindleNumberIsIncorrectError is not available."); }
        }

        internal static string ErrorSpindleNumberIsIncorrectWarning
        {
            get { throw new NotSupportedException("Resource ErrorSpindleNumberIsIncorrectWarning is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Properties
{
    internal static partial class Resources
    {
        internal static string G52_1_ShiftingErrorXTitle
        {
            get { throw new NotSupportedException("Resource G52_1_ShiftingErrorXTitle is not available."); }
        }

        internal static string G52_1_ShiftingErrorYTitle
        {
            get { throw new NotSupportedException("Resource G52_1_ShiftingErrorYTitle is not available."); }
        }

        internal static string G52_1_ShiftingErrorZTitle
        {
            get { throw new NotSupportedException("Resource G52_1_ShiftingErrorZTitle is not available."); }
        }

        internal static string G52_1_ShiftingErrorCTitle
        {
            get { throw new NotSupportedException("Resource G52_1_ShiftingErrorCTitle is not available."); }
        }

        internal static string ISOAnalyzerExceptions_UnrecognizedMasterSpindle
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerExceptions_UnrecognizedMasterSpindle is not available."); }
        }

        internal static string ISOAnalyzerExceptions_LineBad_Polygoning
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerExceptions_LineBad_Polygoning is not available."); }
        }

        internal static string ISOAnalyzerExceptions_MasterSpindleMissing
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerExceptions_MasterSpindleMissing is not available."); }
        }

        internal static string ISOAnalyzerEnablePolygoningFunction_ParameterName_IA_840
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEnablePolygoningFunction_ParameterName_IA_840 is not available."); }
        }

        internal static string ISOAnalyzerEnablePolygoningFunction_ParameterName_IA_841
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEnablePolygoningFunction_ParameterName_IA_841 is not available."); }
        }

        internal static string ISOAnalyzerEnablePolygoningFunction_ParameterName_IA_842
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEnablePolygoningFunction_ParameterName_IA_842 is not available."); }
        }

        internal static string ISOAnalyzerEnablePolygoningFunction_ParameterName_IA_745
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEnablePolygoningFunction_ParameterName_IA_745 is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26
{
    /// <summary>Texts of the SwissSt26 tool call.</summary>
    internal static class ToolResources
    {
        internal static string ToolSetFunctionNumberOfToolNotPresent
        {
            get { throw new NotSupportedException("Resource ToolSetFunctionNumberOfToolNotPresent is not available."); }
        }

        internal static string SwissSt26ToolRaudeGeometry
        {
            get { throw new NotSupportedException("Resource SwissSt26ToolRaudeGeometry is not available."); }
        }

        internal static string GeometryNumberNotPresent
        {
            get { throw new NotSupportedException("Resource GeometryNumberNotPresent is not available."); }
        }
    }

    /// <summary>Packed tool constants of the SwissSt26 tool call.</summary>
    internal static class ToolConstants
    {
        internal static int FirstActiveGeometryNumber
        {
            get { throw new NotSupportedException("Resource FirstActiveGeometryNumber is not available."); }
        }

        internal static int SwissSt26MaxNumberOfGeometries
        {
            get { throw new NotSupportedException("Resource SwissSt26MaxNumberOfGeometries is not available."); }
        }

        internal static int VALOR_SIN_HERRAMIENTA
        {
            get { throw new NotSupportedException("Resource VALOR_SIN_HERRAMIENTA is not available."); }
        }

        internal static int USED_CHANNEL_NOT_ACTIVE
        {
            get { throw new NotSupportedException("Resource USED_CHANNEL_NOT_ACTIVE is not available."); }
        }

        internal static int SwissSt26ToolConstantsMinimal
        {
            get { throw new NotSupportedException("Resource SwissSt26ToolConstantsMinimal is not available."); }
        }

        internal static int SwissSt26ToolConstantsExtra
        {
            get { throw new NotSupportedException("Resource SwissSt26ToolConstantsExtra is not available."); }
        }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Utility
{
    /// <summary>Packed constants of the analyzer's utilities.</summary>
    internal static class Constants
    {
        internal static string StrcSwitching
        {
            get { throw new NotSupportedException("Resource StrcSwitching is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.SwissDecoBAxis
{
    /// <summary>Packed values and texts of the SwissDeco B-axis settings function.</summary>
    internal static class StringResources
    {
        internal static int DefaultHelicalActiveMode
        {
            get { throw new NotSupportedException("Resource DefaultHelicalActiveMode is not available."); }
        }

        internal static int DeactivatedBAxisSettingsActive
        {
            get { throw new NotSupportedException("Resource DeactivatedBAxisSettingsActive is not available."); }
        }

        internal static int DeactivatedMachineCoordinateProgrammed
        {
            get { throw new NotSupportedException("Resource DeactivatedMachineCoordinateProgrammed is not available."); }
        }

        internal static int DefaultHelicalToolNumber
        {
            get { throw new NotSupportedException("Resource DefaultHelicalToolNumber is not available."); }
        }

        internal static int DefaultHelicalToolCorrector
        {
            get { throw new NotSupportedException("Resource DefaultHelicalToolCorrector is not available."); }
        }

        internal static string ParameterMissing
        {
            get { throw new NotSupportedException("Resource ParameterMissing is not available."); }
        }

        internal static int MaximumNumberOfCorrectors
        {
            get { throw new NotSupportedException("Resource MaximumNumberOfCorrectors is not available."); }
        }

        internal static int ActiveToolKeyFactor
        {
            get { throw new NotSupportedException("Resource ActiveToolKeyFactor is not available."); }
        }

        internal static string ToolNotDefined
        {
            get { throw new NotSupportedException("Resource ToolNotDefined is not available."); }
        }

        internal static string GeometryNotDefined
        {
            get { throw new NotSupportedException("Resource GeometryNotDefined is not available."); }
        }

        internal static int PositionedActiveMode
        {
            get { throw new NotSupportedException("Resource PositionedActiveMode is not available."); }
        }

        internal static int DefaultHelicalInvertedGeometry
        {
            get { throw new NotSupportedException("Resource DefaultHelicalInvertedGeometry is not available."); }
        }

        internal static int InvertedGeometryOff
        {
            get { throw new NotSupportedException("Resource InvertedGeometryOff is not available."); }
        }

        internal static int InvertedGeometryOn
        {
            get { throw new NotSupportedException("Resource InvertedGeometryOn is not available."); }
        }

        internal static string ParameterValueOutOfRange
        {
            get { throw new NotSupportedException("Resource ParameterValueOutOfRange is not available."); }
        }

        internal static int DefaultHelicalToolAngle
        {
            get { throw new NotSupportedException("Resource DefaultHelicalToolAngle is not available."); }
        }

        internal static int MaximumToolAngle
        {
            get { throw new NotSupportedException("Resource MaximumToolAngle is not available."); }
        }

        internal static int DefaultHelicalPivotingPoint
        {
            get { throw new NotSupportedException("Resource DefaultHelicalPivotingPoint is not available."); }
        }

        internal static int DefaultHelicalPivotingPointCenter
        {
            get { throw new NotSupportedException("Resource DefaultHelicalPivotingPointCenter is not available."); }
        }

        internal static string FunctionalityNotDefinedOrSupported
        {
            get { throw new NotSupportedException("Resource FunctionalityNotDefinedOrSupported is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Resources.Language
{
    /// <summary>Texts of the inclined-plane functions.</summary>
    internal static class ResourceFunctions
    {
        internal static string InclinedPlaneOnIncorrectInclinedPlaneConfiguration
        {
            get { throw new NotSupportedException("Resource InclinedPlaneOnIncorrectInclinedPlaneConfiguration is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Language
{
    /// <summary>Texts of the inclined-plane functions.</summary>
    internal static class ResourceFunctions
    {
        internal static string InclinedPlaneOnIncorrectConstantRotationMovementAxisConfiguration
        {
            get { throw new NotSupportedException("Resource InclinedPlaneOnIncorrectConstantRotationMovementAxisConfiguration is not available."); }
        }
    }
}
