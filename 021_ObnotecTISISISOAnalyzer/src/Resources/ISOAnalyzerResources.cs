// Stand-in for the analyzer's resource strings (ISOAnalyzerResources.resx), which are not part of
// the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer
{
    internal static partial class ISOAnalyzerResources
    {
        internal static string ISOAnalyzerAxisForSwitchingAxisAName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAxisForSwitchingAxisAName is not available."); }
        }

        internal static string ISOAnalyzerAxisForSwitchingAxisBName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAxisForSwitchingAxisBName is not available."); }
        }

        internal static string ISOAnalyzerAxisForSwitchingAxisCName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAxisForSwitchingAxisCName is not available."); }
        }

        internal static string ISOAnalyzerAxisForSwitchingAxisXName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAxisForSwitchingAxisXName is not available."); }
        }

        internal static string ISOAnalyzerAxisForSwitchingAxisYName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAxisForSwitchingAxisYName is not available."); }
        }

        internal static string ISOAnalyzerAxisForSwitchingAxisZName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAxisForSwitchingAxisZName is not available."); }
        }

        internal static string ISOAnalyzerAxisForSwitchingSynchronizedChannelDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAxisForSwitchingSynchronizedChannelDescription is not available."); }
        }

        internal static string ISOAnalyzerAxisForSwitchingSynchronizedChannelName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAxisForSwitchingSynchronizedChannelName is not available."); }
        }

        internal static string ISOAnalyzerCallAxisForSwitchingDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerCallAxisForSwitchingDescription is not available."); }
        }

        internal static string ISOAnalyzerSpindleAxisActivation
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpindleAxisActivation is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleFunctionShortName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleFunctionShortName is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleFunctionName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleFunctionName is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleFunctionDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleFunctionDescription is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleDisengagementValueName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleDisengagementValueName is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleDisengagementValueDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleDisengagementValueDescription is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleEndValueZAxisName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleEndValueZAxisName is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleEndValueZAxisDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleEndValueZAxisDescription is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleEndValueXAxisName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleEndValueXAxisName is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleEndValueXAxisDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleEndValueXAxisDescription is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleMovingDistanceXAxisName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleMovingDistanceXAxisName is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleMovingDistanceXAxisDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleMovingDistanceXAxisDescription is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleAbsoluteValueOfEachPassName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleAbsoluteValueOfEachPassName is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleAbsoluteValueOfEachPassDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleAbsoluteValueOfEachPassDescription is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleFeedName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleFeedName is not available."); }
        }

        internal static string ISOAnalyzerGrooveOnFaceCycleFeedDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerGrooveOnFaceCycleFeedDescription is not available."); }
        }

        internal static string ISOAnalyzerSetYZPlaneFunctionName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSetYZPlaneFunctionName is not available."); }
        }

        internal static string ISOAnalyzerStopEndMovementTuningName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerStopEndMovementTuningName is not available."); }
        }

        internal static string ISOAnalyzerStopEndMovementTuningDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerStopEndMovementTuningDescription is not available."); }
        }
    }
}
