// Stand-in for the analyzer's resource strings (Properties/Resources.resx), which are not part of
// the source: every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Properties
{
    internal static partial class Resources
    {
        internal static string ISOAnalyzerSetSpindleRotationSpeedSpeedName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSetSpindleRotationSpeedSpeedName is not available."); }
        }

        internal static string ISOAnalyzerEnablePolygoningFunctionName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEnablePolygoningFunctionName is not available."); }
        }

        internal static string ISOAnalyzerEnablePolygoningFunctionSpindleRatioName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEnablePolygoningFunctionSpindleRatioName is not available."); }
        }

        internal static string ISOAnalyzerEnablePolygoningFunctionToolRatioName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEnablePolygoningFunctionToolRatioName is not available."); }
        }

        internal static string ISOAnalyzerEnablePolygoningFunctionPhaseName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerEnablePolygoningFunctionPhaseName is not available."); }
        }

        internal static string ISOAnalyzerSpindleSynchronizationMasterSpindleName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpindleSynchronizationMasterSpindleName is not available."); }
        }
    }
}
