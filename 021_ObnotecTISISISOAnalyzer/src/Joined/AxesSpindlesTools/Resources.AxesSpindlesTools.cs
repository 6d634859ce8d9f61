// Stand-ins for the analyzer's resource strings that the axis, spindle and tool functions read under these names; their texts are
// not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Properties
{
    internal static partial class Resources
    {
        internal static string ISOAnalyzerMachineLimitsSpindleMaxSpeed
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerMachineLimitsSpindleMaxSpeed is not available."); }
        }

        internal static string ISOAnalyzerMachineLimitsSpindleNomimalSpeed
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerMachineLimitsSpindleNomimalSpeed is not available."); }
        }

        internal static string ISOAnalyzerMachineParameterSurfaceSpeed
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerMachineParameterSurfaceSpeed is not available."); }
        }

        internal static string ISOAnalyzerOptionalName
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerOptionalName is not available."); }
        }

        internal static string ISOAnalyzerSpindleNotAvailable
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpindleNotAvailable is not available."); }
        }

        internal static string ISOAnalyzerSpindleNotFound
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpindleNotFound is not available."); }
        }

        internal static string ISOAnalyzerSpindleNumberPattern
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpindleNumberPattern is not available."); }
        }

        internal static string ISOAnalyzerSpindleSpeedNotDefined
        {
            get { throw new NotSupportedException("Resource ISOAnalyzerSpindleSpeedNotDefined is not available."); }
        }

        internal static string Message_GeneratorConstantCommands
        {
            get { throw new NotSupportedException("Resource Message_GeneratorConstantCommands is not available."); }
        }
    }
}
