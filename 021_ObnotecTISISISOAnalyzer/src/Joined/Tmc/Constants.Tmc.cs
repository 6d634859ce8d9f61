// Stand-in for resource strings and packed values the TMC functions read under these names; the values
// are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Packed constants of the TMC functions (values not part of the source).</summary>
    internal static partial class Constants
    {
        internal static int Disable
        {
            get { throw new NotSupportedException("Packed constant Disable is not available."); }
        }

        internal static int NO
        {
            get { throw new NotSupportedException("Packed constant NO is not available."); }
        }

        internal static int SI
        {
            get { throw new NotSupportedException("Packed constant SI is not available."); }
        }

        internal static int YES
        {
            get { throw new NotSupportedException("Packed constant YES is not available."); }
        }

        internal static int Enable
        {
            get { throw new NotSupportedException("Packed constant Enable is not available."); }
        }

        internal static int EnableZero
        {
            get { throw new NotSupportedException("Packed constant EnableZero is not available."); }
        }

        internal static int Positive
        {
            get { throw new NotSupportedException("Packed constant Positive is not available."); }
        }

        internal static int VALOR_UNO
        {
            get { throw new NotSupportedException("Packed constant VALOR_UNO is not available."); }
        }

        internal static int NOTUSED
        {
            get { throw new NotSupportedException("Packed constant NOTUSED is not available."); }
        }

        internal static int NONE
        {
            get { throw new NotSupportedException("Packed constant NONE is not available."); }
        }

        internal static int NormalActivation
        {
            get { throw new NotSupportedException("Packed constant NormalActivation is not available."); }
        }

        internal static int ActionDeactivationModeActive
        {
            get { throw new NotSupportedException("Packed constant ActionDeactivationModeActive is not available."); }
        }

        internal static int ActionDeactivationModeActiveByProgram
        {
            get { throw new NotSupportedException("Packed constant ActionDeactivationModeActiveByProgram is not available."); }
        }

        internal static string ISOAnalyzerRadialCutPlaneNotSpecified
        {
            get { throw new NotSupportedException("Packed constant ISOAnalyzerRadialCutPlaneNotSpecified is not available."); }
        }

        internal static string ISOAnalyzerTopYPositionNotSpecified
        {
            get { throw new NotSupportedException("Packed constant ISOAnalyzerTopYPositionNotSpecified is not available."); }
        }

        internal static string ISOAnalyzerXPositionNotSpecified
        {
            get { throw new NotSupportedException("Packed constant ISOAnalyzerXPositionNotSpecified is not available."); }
        }

        internal static double BAxisDeactivationPauseTime
        {
            get { throw new NotSupportedException("Packed constant BAxisDeactivationPauseTime is not available."); }
        }

        internal static double BAxisActivationPauseTime
        {
            get { throw new NotSupportedException("Packed constant BAxisActivationPauseTime is not available."); }
        }

        internal static int YAxisToolNumber
        {
            get { throw new NotSupportedException("Packed constant YAxisToolNumber is not available."); }
        }

        internal static int YAxisToolCorrector
        {
            get { throw new NotSupportedException("Packed constant YAxisToolCorrector is not available."); }
        }

        internal static int MaxToolCorrector
        {
            get { throw new NotSupportedException("Packed constant MaxToolCorrector is not available."); }
        }

        internal static int RestrictedMountedPosition
        {
            get { throw new NotSupportedException("Packed constant RestrictedMountedPosition is not available."); }
        }

        internal static int MinMountedPosition
        {
            get { throw new NotSupportedException("Packed constant MinMountedPosition is not available."); }
        }

        internal static int MaxMountedPosition
        {
            get { throw new NotSupportedException("Packed constant MaxMountedPosition is not available."); }
        }

        internal static int FirstChannel
        {
            get { throw new NotSupportedException("Packed constant FirstChannel is not available."); }
        }

        internal static int SecondChannel
        {
            get { throw new NotSupportedException("Packed constant SecondChannel is not available."); }
        }

        internal static int InitToolNumberForReference
        {
            get { throw new NotSupportedException("Packed constant InitToolNumberForReference is not available."); }
        }

        internal static int AxisYDirection
        {
            get { throw new NotSupportedException("Packed constant AxisYDirection is not available."); }
        }

        internal static int AxisZDirection
        {
            get { throw new NotSupportedException("Packed constant AxisZDirection is not available."); }
        }

        internal static double InitPosReferenceX
        {
            get { throw new NotSupportedException("Packed constant InitPosReferenceX is not available."); }
        }

        internal static double InitPosReferenceY
        {
            get { throw new NotSupportedException("Packed constant InitPosReferenceY is not available."); }
        }

        internal static double InitPosReferenceZ
        {
            get { throw new NotSupportedException("Packed constant InitPosReferenceZ is not available."); }
        }

        internal static double InitCorrectionReference
        {
            get { throw new NotSupportedException("Packed constant InitCorrectionReference is not available."); }
        }

        internal static double MillimetersInAMeter
        {
            get { throw new NotSupportedException("Packed constant MillimetersInAMeter is not available."); }
        }

        internal static double DiameterFactor
        {
            get { throw new NotSupportedException("Packed constant DiameterFactor is not available."); }
        }

        internal static int BAxisReferenceTos
        {
            get { throw new NotSupportedException("Packed constant BAxisReferenceTos is not available."); }
        }

        internal static double BAxisReferenceTosDefault
        {
            get { throw new NotSupportedException("Packed constant BAxisReferenceTosDefault is not available."); }
        }

        internal static bool BAxisReferenceTosReadFromMachine
        {
            get { throw new NotSupportedException("Packed constant BAxisReferenceTosReadFromMachine is not available."); }
        }

        internal static bool BAxisReferenceTosIsAbsolute
        {
            get { throw new NotSupportedException("Packed constant BAxisReferenceTosIsAbsolute is not available."); }
        }

        internal static int OriginShiftTable
        {
            get { throw new NotSupportedException("Packed constant OriginShiftTable is not available."); }
        }

        internal static int OriginShiftAxisX
        {
            get { throw new NotSupportedException("Packed constant OriginShiftAxisX is not available."); }
        }

        internal static int OriginShiftAxisY
        {
            get { throw new NotSupportedException("Packed constant OriginShiftAxisY is not available."); }
        }

        internal static int OriginShiftAxisZ
        {
            get { throw new NotSupportedException("Packed constant OriginShiftAxisZ is not available."); }
        }

        internal static bool OriginShiftIsIncremental
        {
            get { throw new NotSupportedException("Packed constant OriginShiftIsIncremental is not available."); }
        }

        internal static double EJECTION_EJECT_DWELL_DEFAULT
        {
            get { throw new NotSupportedException("Packed constant EJECTION_EJECT_DWELL_DEFAULT is not available."); }
        }

        internal static double GENERIC_DEFAULT
        {
            get { throw new NotSupportedException("Packed constant GENERIC_DEFAULT is not available."); }
        }

        internal static double SPACER_MINIMUM
        {
            get { throw new NotSupportedException("Packed constant SPACER_MINIMUM is not available."); }
        }
    }

    /// <summary>Parameter identifiers and tags of the TMC initialization functions (values not part of the source).</summary>
    internal static partial class ISOAnalyzerConstants
    {
        internal static string VariableInitializationElement_GuideBushType_ParameterIdentifier
        {
            get { throw new NotSupportedException("Resource VariableInitializationElement_GuideBushType_ParameterIdentifier is not available."); }
        }

        internal static string TypeOfMachineKey
        {
            get { throw new NotSupportedException("Resource TypeOfMachineKey is not available."); }
        }

        internal static string VariableInitializationElement_ExtractorType_ParameterIdentifier
        {
            get { throw new NotSupportedException("Resource VariableInitializationElement_ExtractorType_ParameterIdentifier is not available."); }
        }

        internal static string ISO2MTagValue
        {
            get { throw new NotSupportedException("Resource ISO2MTagValue is not available."); }
        }
    }
}
