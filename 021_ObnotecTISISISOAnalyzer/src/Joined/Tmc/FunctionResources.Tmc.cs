// Stand-in for resource strings and packed values the TMC functions read under these names; the values
// are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Resource strings of the TMC functions.</summary>
    internal static partial class FunctionResources
    {
        internal static string EndOfBarTestAdjustableGuideBushLabel
        {
            get { throw new NotSupportedException("Resource EndOfBarTestAdjustableGuideBushLabel is not available."); }
        }

        internal static string EndOfBarTestClosingColletDwellLabel
        {
            get { throw new NotSupportedException("Resource EndOfBarTestClosingColletDwellLabel is not available."); }
        }

        internal static string EndOfBarTestCoolantLabel
        {
            get { throw new NotSupportedException("Resource EndOfBarTestCoolantLabel is not available."); }
        }

        internal static string EndOfBarTestCuttingMaterialLengthLabel
        {
            get { throw new NotSupportedException("Resource EndOfBarTestCuttingMaterialLengthLabel is not available."); }
        }

        internal static string EndOfBarTestCuttingNumberLabel
        {
            get { throw new NotSupportedException("Resource EndOfBarTestCuttingNumberLabel is not available."); }
        }

        internal static string EndOfBarTestDeburringTypeLabel
        {
            get { throw new NotSupportedException("Resource EndOfBarTestDeburringTypeLabel is not available."); }
        }

        internal static string EndOfBarTestDeburringValueLabel
        {
            get { throw new NotSupportedException("Resource EndOfBarTestDeburringValueLabel is not available."); }
        }

        internal static string EndOfBarTestFeedInOutBushZAxisLabel
        {
            get { throw new NotSupportedException("Resource EndOfBarTestFeedInOutBushZAxisLabel is not available."); }
        }

        internal static string EndOfBarTestInOutBarLengthLabel
        {
            get { throw new NotSupportedException("Resource EndOfBarTestInOutBarLengthLabel is not available."); }
        }

        internal static string EndOfBarTestMachiningLengthGreatherThanMSDMachiningLenght
        {
            get { throw new NotSupportedException("Resource EndOfBarTestMachiningLengthGreatherThanMSDMachiningLenght is not available."); }
        }

        internal static string EndOfBarTestNoToolMachinePositionXErrorMessage
        {
            get { throw new NotSupportedException("Resource EndOfBarTestNoToolMachinePositionXErrorMessage is not available."); }
        }

        internal static string EndOfBarTestSpecificDocumentation
        {
            get { throw new NotSupportedException("Resource EndOfBarTestSpecificDocumentation is not available."); }
        }

        internal static string EndOfBarTestSpindleSpeedLabel
        {
            get { throw new NotSupportedException("Resource EndOfBarTestSpindleSpeedLabel is not available."); }
        }
    }

    /// <summary>Letters of the parameters of the language (packed, not part of the source).</summary>
    internal static partial class EnumLanguageBaseSyntaxToken
    {
        internal static string CodeParameterC
        {
            get { throw new NotSupportedException("Resource CodeParameterC is not available."); }
        }

        internal static string CodeParameterF
        {
            get { throw new NotSupportedException("Resource CodeParameterF is not available."); }
        }

        internal static string CodeParameterO
        {
            get { throw new NotSupportedException("Resource CodeParameterO is not available."); }
        }

        internal static string CodeParameterV
        {
            get { throw new NotSupportedException("Resource CodeParameterV is not available."); }
        }

        internal static string CodeParameterX
        {
            get { throw new NotSupportedException("Resource CodeParameterX is not available."); }
        }

        internal static string CodeParameterZ
        {
            get { throw new NotSupportedException("Resource CodeParameterZ is not available."); }
        }
    }

    /// <summary>Packed machine constants of the TMC functions.</summary>
    internal static partial class MachineConstants
    {
        internal static double PolygoningLathingAccentricDefaultCorrectionFactor
        {
            get { throw new NotSupportedException("Resource PolygoningLathingAccentricDefaultCorrectionFactor is not available."); }
        }

        internal static double PolygoningLathingAccentricDefaultSideAttackAngle
        {
            get { throw new NotSupportedException("Resource PolygoningLathingAccentricDefaultSideAttackAngle is not available."); }
        }

        internal static double PolygoningLathingAccentricDefaultSideAttackFactor
        {
            get { throw new NotSupportedException("Resource PolygoningLathingAccentricDefaultSideAttackFactor is not available."); }
        }

        internal static double PolygoningLathingAccentricDefaultZeroSideAttackFactor
        {
            get { throw new NotSupportedException("Resource PolygoningLathingAccentricDefaultZeroSideAttackFactor is not available."); }
        }
    }

    /// <summary>Numbers of the machine constants.</summary>
    internal static partial class MachineConstant
    {
        internal static int MCDAMachiningLength
        {
            get { throw new NotSupportedException("Resource MCDAMachiningLength is not available."); }
        }
    }

    /// <summary>Numbers of the configuration parameters of the TMC machines.</summary>
    internal static partial class TMCISOConsts
    {
        internal static int WITHDRAW_LENGTHZ_CFG
        {
            get { throw new NotSupportedException("Resource WITHDRAW_LENGTHZ_CFG is not available."); }
        }

        internal static int WITHDRAW_LENGTHZ_SHIFT_ENABLE_CFG
        {
            get { throw new NotSupportedException("Resource WITHDRAW_LENGTHZ_SHIFT_ENABLE_CFG is not available."); }
        }

        internal static int MAX_ALLOWABLE_SHIFT
        {
            get { throw new NotSupportedException("Resource MAX_ALLOWABLE_SHIFT is not available."); }
        }

        internal static int SCF_WITHDRAWAL_CFG
        {
            get { throw new NotSupportedException("Resource SCF_WITHDRAWAL_CFG is not available."); }
        }

        internal static int T_TOOL_LENGTH_1
        {
            get { throw new NotSupportedException("Resource T_TOOL_LENGTH_1 is not available."); }
        }

        internal static int ISO_G30_ZTARGET_X
        {
            get { throw new NotSupportedException("Resource ISO_G30_ZTARGET_X is not available."); }
        }

        internal static int ISO_G30_ZTARGET_SPINDLE
        {
            get { throw new NotSupportedException("Resource ISO_G30_ZTARGET_SPINDLE is not available."); }
        }
    }

    /// <summary>Resource strings of the analyzer the TMC functions read by name and by number.</summary>
    internal static partial class ResourcesISOAnalyzer
    {
        internal static string ISOAnalyzerExtractionPartInitializationEjectionTypeName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerExtractionPartInitializationEjectionTypeName is not available."); }
        }

        internal static string ISOAnalyzerExtractionPartInitializationEjectorInputName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerExtractionPartInitializationEjectorInputName is not available."); }
        }

        internal static string ISOAnalyzerExtractionPartInitializationKeepOpenColletName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerExtractionPartInitializationKeepOpenColletName is not available."); }
        }

        internal static string ISOAnalyzerExtractionPartInitializationOutputDwellName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerExtractionPartInitializationOutputDwellName is not available."); }
        }

        internal static string SpindleStopWait
        {
            get { throw new NotSupportedException("Resource SpindleStopWait is not available."); }
        }

        internal static string _4904
        {
            get { throw new NotSupportedException("Resource _4904 is not available."); }
        }

        internal static string _4906
        {
            get { throw new NotSupportedException("Resource _4906 is not available."); }
        }

        internal static string _4908
        {
            get { throw new NotSupportedException("Resource _4908 is not available."); }
        }

        internal static string _5066
        {
            get { throw new NotSupportedException("Resource _5066 is not available."); }
        }

        internal static string _5230
        {
            get { throw new NotSupportedException("Resource _5230 is not available."); }
        }

        internal static string _6004
        {
            get { throw new NotSupportedException("Resource _6004 is not available."); }
        }

        internal static string _6008
        {
            get { throw new NotSupportedException("Resource _6008 is not available."); }
        }

        internal static string _6014
        {
            get { throw new NotSupportedException("Resource _6014 is not available."); }
        }

        internal static string _6490
        {
            get { throw new NotSupportedException("Resource _6490 is not available."); }
        }

        internal static string _6496
        {
            get { throw new NotSupportedException("Resource _6496 is not available."); }
        }

        internal static string _7002
        {
            get { throw new NotSupportedException("Resource _7002 is not available."); }
        }

        internal static string _7240
        {
            get { throw new NotSupportedException("Resource _7240 is not available."); }
        }

        internal static string _7280
        {
            get { throw new NotSupportedException("Resource _7280 is not available."); }
        }
    }

    /// <summary>Address letters of the parameters (packed, not part of the source).</summary>
    internal static partial class AddressParameters
    {
        internal static string P
        {
            get { throw new NotSupportedException("Resource P is not available."); }
        }

        internal static string X
        {
            get { throw new NotSupportedException("Resource X is not available."); }
        }

        internal static string Z
        {
            get { throw new NotSupportedException("Resource Z is not available."); }
        }
    }

    /// <summary>Packed defaults of the B-axis functions.</summary>
    internal static partial class Defaults
    {
        internal static int DeActivationValue
        {
            get { throw new NotSupportedException("Resource DeActivationValue is not available."); }
        }

        internal static int BAxisWorkingSideManual
        {
            get { throw new NotSupportedException("Resource BAxisWorkingSideManual is not available."); }
        }

        internal static int BAxisWorkingSideTool
        {
            get { throw new NotSupportedException("Resource BAxisWorkingSideTool is not available."); }
        }

        internal static int PreCalcMaxToolCorrectors
        {
            get { throw new NotSupportedException("Resource PreCalcMaxToolCorrectors is not available."); }
        }

        internal static int DMaxNumber
        {
            get { throw new NotSupportedException("Resource DMaxNumber is not available."); }
        }
    }

    /// <summary>Packed default values of the TMC tool indexing.</summary>
    internal static partial class TMCISODefaultValues
    {
        internal static int C_NO_TOOL
        {
            get { throw new NotSupportedException("Resource C_NO_TOOL is not available."); }
        }

        internal static int C_NO_GEOMETRY
        {
            get { throw new NotSupportedException("Resource C_NO_GEOMETRY is not available."); }
        }

        internal static int C_INDEXING_XZ
        {
            get { throw new NotSupportedException("Resource C_INDEXING_XZ is not available."); }
        }

        internal static int C_FEED_0
        {
            get { throw new NotSupportedException("Resource C_FEED_0 is not available."); }
        }

        internal static int C_DEFAULT_INDEXING_FEED
        {
            get { throw new NotSupportedException("Resource C_DEFAULT_INDEXING_FEED is not available."); }
        }

        internal static int C_FEED_CHECK
        {
            get { throw new NotSupportedException("Resource C_FEED_CHECK is not available."); }
        }

        internal static int C_FEED_LIMIT
        {
            get { throw new NotSupportedException("Resource C_FEED_LIMIT is not available."); }
        }

        internal static int C_MAX_GEOMETRY_NB
        {
            get { throw new NotSupportedException("Resource C_MAX_GEOMETRY_NB is not available."); }
        }

        internal static int C_ISO_PLANE_XZ
        {
            get { throw new NotSupportedException("Resource C_ISO_PLANE_XZ is not available."); }
        }

        internal static int C_ISO_PLANE_XY
        {
            get { throw new NotSupportedException("Resource C_ISO_PLANE_XY is not available."); }
        }

        internal static int C_ISO_PLANE_YZ
        {
            get { throw new NotSupportedException("Resource C_ISO_PLANE_YZ is not available."); }
        }

        internal static int C_NB_AXIS_X
        {
            get { throw new NotSupportedException("Resource C_NB_AXIS_X is not available."); }
        }

        internal static int C_NB_AXIS_Y
        {
            get { throw new NotSupportedException("Resource C_NB_AXIS_Y is not available."); }
        }

        internal static int C_NB_AXIS_Z
        {
            get { throw new NotSupportedException("Resource C_NB_AXIS_Z is not available."); }
        }

        internal static int C_NORMAL_CUTTING_DIRECTION
        {
            get { throw new NotSupportedException("Resource C_NORMAL_CUTTING_DIRECTION is not available."); }
        }

        internal static int C_OPPOSITE_CUTTING_DIRECTION
        {
            get { throw new NotSupportedException("Resource C_OPPOSITE_CUTTING_DIRECTION is not available."); }
        }

        internal static int C_ZERO_VALUE
        {
            get { throw new NotSupportedException("Resource C_ZERO_VALUE is not available."); }
        }

        internal static int C_IFS_ON
        {
            get { throw new NotSupportedException("Resource C_IFS_ON is not available."); }
        }

        internal static int C_NO_RPL
        {
            get { throw new NotSupportedException("Resource C_NO_RPL is not available."); }
        }
    }

    /// <summary>Identifiers of the TMC code elements (packed, not part of the source).</summary>
    internal static partial class TMCISOCodeElementID
    {
        internal static string ShortHandCode
        {
            get { throw new NotSupportedException("Resource ShortHandCode is not available."); }
        }

        internal static string ToolIdentification
        {
            get { throw new NotSupportedException("Resource ToolIdentification is not available."); }
        }

        internal static string Corrector
        {
            get { throw new NotSupportedException("Resource Corrector is not available."); }
        }

        internal static string TemporaryFeedRate
        {
            get { throw new NotSupportedException("Resource TemporaryFeedRate is not available."); }
        }

        internal static string ToolIndexing
        {
            get { throw new NotSupportedException("Resource ToolIndexing is not available."); }
        }
    }

    /// <summary>Numbers of the G801 cut-off variables (packed, not part of the source).</summary>
    internal static partial class VariableNames
    {
        internal static string G5TCutoffDwellBreakingChip
        {
            get { throw new NotSupportedException("Resource G5TCutoffDwellBreakingChip is not available."); }
        }

        internal static string G5TCutoffRetractBreakingChip
        {
            get { throw new NotSupportedException("Resource G5TCutoffRetractBreakingChip is not available."); }
        }

        internal static int G5T_IgnoreVariableFormat
        {
            get { throw new NotSupportedException("Resource G5T_IgnoreVariableFormat is not available."); }
        }

        internal static int V_G5T_Angle
        {
            get { throw new NotSupportedException("Resource V_G5T_Angle is not available."); }
        }

        internal static int V_G5T_BreakingDwellInterruptedCut
        {
            get { throw new NotSupportedException("Resource V_G5T_BreakingDwellInterruptedCut is not available."); }
        }

        internal static int V_G5T_BreakingRetractInterruptedCut
        {
            get { throw new NotSupportedException("Resource V_G5T_BreakingRetractInterruptedCut is not available."); }
        }

        internal static int V_G5T_CutterNumber
        {
            get { throw new NotSupportedException("Resource V_G5T_CutterNumber is not available."); }
        }

        internal static int V_G5T_GeometryNumber
        {
            get { throw new NotSupportedException("Resource V_G5T_GeometryNumber is not available."); }
        }

        internal static int V_G5T_IncInterruptedCut
        {
            get { throw new NotSupportedException("Resource V_G5T_IncInterruptedCut is not available."); }
        }

        internal static int V_G5T_InitialFeed
        {
            get { throw new NotSupportedException("Resource V_G5T_InitialFeed is not available."); }
        }

        internal static int V_G5T_MaxRPM
        {
            get { throw new NotSupportedException("Resource V_G5T_MaxRPM is not available."); }
        }

        internal static int V_G5T_Number
        {
            get { throw new NotSupportedException("Resource V_G5T_Number is not available."); }
        }

        internal static int V_G5T_SpindleMode
        {
            get { throw new NotSupportedException("Resource V_G5T_SpindleMode is not available."); }
        }

        internal static int V_G5T_SpindleSpeed
        {
            get { throw new NotSupportedException("Resource V_G5T_SpindleSpeed is not available."); }
        }

        internal static int V_G5T_Width
        {
            get { throw new NotSupportedException("Resource V_G5T_Width is not available."); }
        }

        internal static int V_LibInterruptedChipBreakDwellTime
        {
            get { throw new NotSupportedException("Resource V_LibInterruptedChipBreakDwellTime is not available."); }
        }

        internal static int V_LibInterruptedChipBreakRetract
        {
            get { throw new NotSupportedException("Resource V_LibInterruptedChipBreakRetract is not available."); }
        }

        internal static int V_MasterInterruptedChipBreakDwellTime
        {
            get { throw new NotSupportedException("Resource V_MasterInterruptedChipBreakDwellTime is not available."); }
        }

        internal static int V_MasterInterruptedChipBreakRetract
        {
            get { throw new NotSupportedException("Resource V_MasterInterruptedChipBreakRetract is not available."); }
        }
    }

    /// <summary>Names of the G801 cut-off variables (resources, not part of the source).</summary>
    internal static partial class predefinedGlobalVariableNames
    {
        internal static string G5TCutoffAngle
        {
            get { throw new NotSupportedException("Resource G5TCutoffAngle is not available."); }
        }

        internal static string G5TCutoffDwellBreakingChip
        {
            get { throw new NotSupportedException("Resource G5TCutoffDwellBreakingChip is not available."); }
        }

        internal static string G5TCutoffIncrement
        {
            get { throw new NotSupportedException("Resource G5TCutoffIncrement is not available."); }
        }

        internal static string G5TCutoffInitialFeed
        {
            get { throw new NotSupportedException("Resource G5TCutoffInitialFeed is not available."); }
        }

        internal static string G5TCutoffMaxRPM
        {
            get { throw new NotSupportedException("Resource G5TCutoffMaxRPM is not available."); }
        }

        internal static string G5TCutoffRetractBreakingChip
        {
            get { throw new NotSupportedException("Resource G5TCutoffRetractBreakingChip is not available."); }
        }

        internal static string G5TCutoffSpindleMode
        {
            get { throw new NotSupportedException("Resource G5TCutoffSpindleMode is not available."); }
        }

        internal static string G5TCutoffToolNumber
        {
            get { throw new NotSupportedException("Resource G5TCutoffToolNumber is not available."); }
        }

        internal static string G5TCutoffWidth
        {
            get { throw new NotSupportedException("Resource G5TCutoffWidth is not available."); }
        }

        internal static string InvalidElementSpecified
        {
            get { throw new NotSupportedException("Resource InvalidElementSpecified is not available."); }
        }
    }

    /// <summary>Numbers of the fixed dwell variables (packed, not part of the source).</summary>
    internal static partial class EnumFixedVariables
    {
        internal static int ENUM_FEEDINGPARTDISTANCEMILLIMETERS
        {
            get { throw new NotSupportedException("Resource ENUM_FEEDINGPARTDISTANCEMILLIMETERS is not available."); }
        }

        internal static int ENUM_FEEDINGPARTDWELLTIME
        {
            get { throw new NotSupportedException("Resource ENUM_FEEDINGPARTDWELLTIME is not available."); }
        }

        internal static int ENUM_FEEDINGPARTFEEDRATEMILLIMETERSMINUTE
        {
            get { throw new NotSupportedException("Resource ENUM_FEEDINGPARTFEEDRATEMILLIMETERSMINUTE is not available."); }
        }

        internal static int ENUM_GOTOAXISXZTCDISTANCEMILLIMETERS
        {
            get { throw new NotSupportedException("Resource ENUM_GOTOAXISXZTCDISTANCEMILLIMETERS is not available."); }
        }

        internal static int ENUM_GOTOAXISXZTCDWELLTIME
        {
            get { throw new NotSupportedException("Resource ENUM_GOTOAXISXZTCDWELLTIME is not available."); }
        }

        internal static int ENUM_GOTOAXISXZTCFEEDRATEMILLIMETERSMINUTE
        {
            get { throw new NotSupportedException("Resource ENUM_GOTOAXISXZTCFEEDRATEMILLIMETERSMINUTE is not available."); }
        }

        internal static int ENUM_OPENCLOSESPINDLECOLLETDISTANCEMILLIMETERS
        {
            get { throw new NotSupportedException("Resource ENUM_OPENCLOSESPINDLECOLLETDISTANCEMILLIMETERS is not available."); }
        }

        internal static int ENUM_OPENCLOSESPINDLECOLLETDWELLTIME
        {
            get { throw new NotSupportedException("Resource ENUM_OPENCLOSESPINDLECOLLETDWELLTIME is not available."); }
        }

        internal static int ENUM_OPENCLOSESPINDLECOLLETFEEDRATEMILLIMETERSMINUTE
        {
            get { throw new NotSupportedException("Resource ENUM_OPENCLOSESPINDLECOLLETFEEDRATEMILLIMETERSMINUTE is not available."); }
        }

        internal static int ENUM_OPENCLOSESUBSPINDLECOLLETDISTANCEMILLIMETERS
        {
            get { throw new NotSupportedException("Resource ENUM_OPENCLOSESUBSPINDLECOLLETDISTANCEMILLIMETERS is not available."); }
        }

        internal static int ENUM_OPENCLOSESUBSPINDLECOLLETDWELLTIME
        {
            get { throw new NotSupportedException("Resource ENUM_OPENCLOSESUBSPINDLECOLLETDWELLTIME is not available."); }
        }

        internal static int ENUM_OPENCLOSESUBSPINDLECOLLETFEEDRATEMILLIMETERSMINUTE
        {
            get { throw new NotSupportedException("Resource ENUM_OPENCLOSESUBSPINDLECOLLETFEEDRATEMILLIMETERSMINUTE is not available."); }
        }
    }

    /// <summary>Resource strings of the G950 tool rotation.</summary>
    internal static partial class ApplicationResources
    {
        internal static string G950_M
        {
            get { throw new NotSupportedException("Resource G950_M is not available."); }
        }

        internal static string G950_S
        {
            get { throw new NotSupportedException("Resource G950_S is not available."); }
        }

        internal static string G950_T
        {
            get { throw new NotSupportedException("Resource G950_T is not available."); }
        }

        internal static string G950_D
        {
            get { throw new NotSupportedException("Resource G950_D is not available."); }
        }

        internal static string G950_R
        {
            get { throw new NotSupportedException("Resource G950_R is not available."); }
        }

        internal static string T_IsMissing
        {
            get { throw new NotSupportedException("Resource T_IsMissing is not available."); }
        }

        internal static string X_IsMissing
        {
            get { throw new NotSupportedException("Resource X_IsMissing is not available."); }
        }

        internal static string Y_IsMissing
        {
            get { throw new NotSupportedException("Resource Y_IsMissing is not available."); }
        }

        internal static string Z_IsMissing
        {
            get { throw new NotSupportedException("Resource Z_IsMissing is not available."); }
        }

        internal static string NonExistingGeometryWarning
        {
            get { throw new NotSupportedException("Resource NonExistingGeometryWarning is not available."); }
        }

        internal static string IncorrectToolAndSpindleWarning
        {
            get { throw new NotSupportedException("Resource IncorrectToolAndSpindleWarning is not available."); }
        }
    }

    /// <summary>Packed factors of the G950 tool rotation.</summary>
    internal static partial class Factors
    {
        internal static int HundredConversion
        {
            get { throw new NotSupportedException("Resource HundredConversion is not available."); }
        }

        internal static int FirstSpindleNumber
        {
            get { throw new NotSupportedException("Resource FirstSpindleNumber is not available."); }
        }
    }

    /// <summary>Packed rotation directions of the G950 tool rotation.</summary>
    internal static partial class Directions
    {
        internal static int forward
        {
            get { throw new NotSupportedException("Resource forward is not available."); }
        }

        internal static int reverse
        {
            get { throw new NotSupportedException("Resource reverse is not available."); }
        }
    }
}
