// Resource names the macros read that the stand-ins above did not list yet (see Resources/*.cs); their
// texts are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources
{
    internal static partial class Resources
    {
        internal static string ISOAnalyzerAddressI
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAddressI is not available."); }
        }

        internal static string ISOAnalyzerAddressK
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAddressK is not available."); }
        }

        internal static string ISOAnalyzerAddressX
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAddressX is not available."); }
        }

        internal static string ISOAnalyzerAddressZ
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAddressZ is not available."); }
        }

        internal static string ISOAnalyzerAxisValueExceedMaxValue
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAxisValueExceedMaxValue is not available."); }
        }

        internal static string ISOAnalyzerFanucFunctionFFunctionError
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerFanucFunctionFFunctionError is not available."); }
        }

        internal static string ISOAnalyzerFanucFunctionFFunctionName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerFanucFunctionFFunctionName is not available."); }
        }

        internal static string ISOAnalyzerG939_ActivationName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerG939_ActivationName is not available."); }
        }

        internal static string ISOAnalyzerG939_OscillationAmplitudeName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerG939_OscillationAmplitudeName is not available."); }
        }

        internal static string ISOAnalyzerG939_OscillationAxisName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerG939_OscillationAxisName is not available."); }
        }

        internal static string ISOAnalyzerG939_OscillationFrequencyName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerG939_OscillationFrequencyName is not available."); }
        }

        internal static string ISOAnalyzerMultipleThreadingCycleParameterNotSpecified
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerMultipleThreadingCycleParameterNotSpecified is not available."); }
        }

        internal static string ISOAnalyzerMultipleThreadingCycleParameterP
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerMultipleThreadingCycleParameterP is not available."); }
        }

        internal static string ISOAnalyzerMultipleThreadingCycleParameterQ
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerMultipleThreadingCycleParameterQ is not available."); }
        }

        internal static string ISOAnalyzerMultipleThreadingCycleParameterR
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerMultipleThreadingCycleParameterR is not available."); }
        }

        internal static string ISOAnalyzerSetOrConfigAxisValue
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSetOrConfigAxisValue is not available."); }
        }

        internal static string ISOAnalyzerrDoubleApproachPositionPositionXSettingName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerrDoubleApproachPositionPositionXSettingName is not available."); }
        }

        internal static string MissingFunctionParameter
        {
            get { throw new NotSupportedException("Resource MissingFunctionParameter is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Properties
{
    internal static partial class Resources
    {
        internal static string CycleCanNotStarted
        {
            get { throw new NotSupportedException("Resource CycleCanNotStarted is not available."); }
        }

        internal static string ISOAnalyzerDiameterGrooveCycleAbsoluteValueOfEachPassName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerDiameterGrooveCycleAbsoluteValueOfEachPassName is not available."); }
        }

        internal static string ISOAnalyzerDiameterGrooveCycleDisengagementValueName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerDiameterGrooveCycleDisengagementValueName is not available."); }
        }

        internal static string ISOAnalyzerDiameterGrooveCycleEndValueXAxisName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerDiameterGrooveCycleEndValueXAxisName is not available."); }
        }

        internal static string ISOAnalyzerDiameterGrooveCycleEndValueZAxisMissing
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerDiameterGrooveCycleEndValueZAxisMissing is not available."); }
        }

        internal static string ISOAnalyzerDiameterGrooveCycleEndValueZAxisName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerDiameterGrooveCycleEndValueZAxisName is not available."); }
        }

        internal static string ISOAnalyzerDiameterGrooveCycleFeedName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerDiameterGrooveCycleFeedName is not available."); }
        }

        internal static string ISOAnalyzerDiameterGrooveCycleMovingDistanceZAxisName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerDiameterGrooveCycleMovingDistanceZAxisName is not available."); }
        }

        internal static string ISOAnalyzerDiameterGrooveCycleParametersMissing
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerDiameterGrooveCycleParametersMissing is not available."); }
        }

        internal static string ISOAnalyzerSwissST26PartPickOffFeedRatePickOffMinParameterValue
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSwissST26PartPickOffFeedRatePickOffMinParameterValue is not available."); }
        }

        internal static string InterpreterExceptionIncorrectDeclarationOfLongitudinalAxis
        {
            get { throw new NotSupportedException("Resource InterpreterExceptionIncorrectDeclarationOfLongitudinalAxis is not available."); }
        }

        internal static string InterpreterExceptionsUnexpectedParameterValue
        {
            get { throw new NotSupportedException("Resource InterpreterExceptionsUnexpectedParameterValue is not available."); }
        }

        internal static string SpecifyCutLengthForCycle
        {
            get { throw new NotSupportedException("Resource SpecifyCutLengthForCycle is not available."); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer
{
    internal static partial class ISOAnalyzerResources
    {
        internal static string ISOAnalyzerGrooveOnFaceCycleMovingValueXAxisIntegerNoSpecified
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleMovingValueXAxisIntegerNoSpecified is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleMovingValueXAxisNoSpecified
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleMovingValueXAxisNoSpecified is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleMovingValueZAxisNoSpecified
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleMovingValueZAxisNoSpecified is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleNoValidParameter
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleNoValidParameter is not available."); }
        }
    }
}
