// Stand-in for the analyzer's resource strings (Functions/Resources/Resources.resx), which are not part of
// the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Resources
{
    internal static partial class Resources
    {
        internal static string ISOAnalyzerSetDistanceModeAbsoluteFunctionName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSetDistanceModeAbsoluteFunctionName is not available."); }
        }

        internal static string ISOAnalyzerG964_TwisterTurning
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerG964_TwisterTurning is not available."); }
        }

        internal static string ISOAnalyzerStartPointZName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerStartPointZName is not available."); }
        }

        internal static string ISOAnalyzerStartPointZDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerStartPointZDescription is not available."); }
        }

        internal static string ISOAnalyzerIncrementBetweenTwoEllipseName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerIncrementBetweenTwoEllipseName is not available."); }
        }

        internal static string ISOAnalyzerIncrementBetweenTwoEllipseDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerIncrementBetweenTwoEllipseDescription is not available."); }
        }

        internal static string ISOAnalyzerEllipseSizeZName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEllipseSizeZName is not available."); }
        }

        internal static string ISOAnalyzerEllipseSizeZDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEllipseSizeZDescription is not available."); }
        }

        internal static string ISOAnalyzerEllipseSizeXName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEllipseSizeXName is not available."); }
        }

        internal static string ISOAnalyzerEllipseSizeXDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEllipseSizeXDescription is not available."); }
        }

        internal static string ISOAnalyzerEndPointZName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEndPointZName is not available."); }
        }

        internal static string ISOAnalyzerEndPointZDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEndPointZDescription is not available."); }
        }

        internal static string ISOAnalyzerEndPointXName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEndPointXName is not available."); }
        }

        internal static string ISOAnalyzerEndPointXDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEndPointXDescription is not available."); }
        }

        internal static string ISOAnalyzerMoveFunctionFeedName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerMoveFunctionFeedName is not available."); }
        }

        internal static string ISOAnalyzerTurningTypeName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurningTypeName is not available."); }
        }

        internal static string ISOAnalyzerTurningTypeDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerTurningTypeDescription is not available."); }
        }

        internal static string ISOAnalyzerDistanceRetractForFinishingName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerDistanceRetractForFinishingName is not available."); }
        }

        internal static string ISOAnalyzerDistanceRetractForFinishingDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerDistanceRetractForFinishingDescription is not available."); }
        }

        internal static string ISOAnalyzerWithTimeOptimizationName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerWithTimeOptimizationName is not available."); }
        }

        internal static string ISOAnalyzerWithTimeOptimizationDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerWithTimeOptimizationDescription is not available."); }
        }

        internal static string ISOAnalyzerWorkingModeName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerWorkingModeName is not available."); }
        }

        internal static string ISOAnalyzerWorkingModeDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerWorkingModeDescription is not available."); }
        }

        internal static string ISOAnalyzerRapidFeedName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerRapidFeedName is not available."); }
        }

        internal static string ISOAnalyzerRapidFeedDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerRapidFeedDescription is not available."); }
        }

        internal static string ISOAnalyzerStartAccelerationZoneName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerStartAccelerationZoneName is not available."); }
        }

        internal static string ISOAnalyzerStartAccelerationZoneDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerStartAccelerationZoneDescription is not available."); }
        }

        internal static string ISOAnalyzerStartdecelerationZoneName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerStartdecelerationZoneName is not available."); }
        }

        internal static string ISOAnalyzerStartDecelerationZoneDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerStartDecelerationZoneDescription is not available."); }
        }

        internal static string ISOAnalyzerEllipsePrecisionName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEllipsePrecisionName is not available."); }
        }

        internal static string ISOAnalyzerEllipsePrecisionDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEllipsePrecisionDescription is not available."); }
        }

        internal static string ISOAnalyzerAnticipedDecelerationName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAnticipedDecelerationName is not available."); }
        }

        internal static string ISOAnalyzerAnticipedDecelerationDescription
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerAnticipedDecelerationDescription is not available."); }
        }

        internal static string ISOAnalyzerPolarCoordinateFunctionOffName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerPolarCoordinateFunctionOffName is not available."); }
        }

        internal static string ISOAnalyzerPolarCoordinateFunctionOnName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerPolarCoordinateFunctionOnName is not available."); }
        }
    }
}
