// Resource keys the cycles name with nameof(Resource.X): each key is the name of
// its resource entry (the same names other cycles write as string literals); the texts are looked up by
// that name.
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static class Resource
    {
        internal const string ISOAnalyzerG949_ManagementUserSocket = nameof(ISOAnalyzerG949_ManagementUserSocket);
        internal const string ISOAnalyzerManagementUserSocketActionTypeDescription = nameof(ISOAnalyzerManagementUserSocketActionTypeDescription);
        internal const string ISOAnalyzerManagementUserSocketActionTypeName = nameof(ISOAnalyzerManagementUserSocketActionTypeName);
        internal const string ISOAnalyzerManagementUserSocketConfigurationInputDeleteControlDescription = nameof(ISOAnalyzerManagementUserSocketConfigurationInputDeleteControlDescription);
        internal const string ISOAnalyzerManagementUserSocketConfigurationInputDeleteControlName = nameof(ISOAnalyzerManagementUserSocketConfigurationInputDeleteControlName);
        internal const string ISOAnalyzerManagementUserSocketConfigurationInputIfDetectedFaultDescription = nameof(ISOAnalyzerManagementUserSocketConfigurationInputIfDetectedFaultDescription);
        internal const string ISOAnalyzerManagementUserSocketConfigurationInputIfDetectedFaultName = nameof(ISOAnalyzerManagementUserSocketConfigurationInputIfDetectedFaultName);
        internal const string ISOAnalyzerManagementUserSocketConfigurationInputPermanentControlDescription = nameof(ISOAnalyzerManagementUserSocketConfigurationInputPermanentControlDescription);
        internal const string ISOAnalyzerManagementUserSocketConfigurationInputPermanentControlName = nameof(ISOAnalyzerManagementUserSocketConfigurationInputPermanentControlName);
        internal const string ISOAnalyzerManagementUserSocketConfigurationInputSensInversionDescription = nameof(ISOAnalyzerManagementUserSocketConfigurationInputSensInversionDescription);
        internal const string ISOAnalyzerManagementUserSocketConfigurationInputSensInversionName = nameof(ISOAnalyzerManagementUserSocketConfigurationInputSensInversionName);
        internal const string ISOAnalyzerManagementUserSocketConfigurationInputTimeControlDescription = nameof(ISOAnalyzerManagementUserSocketConfigurationInputTimeControlDescription);
        internal const string ISOAnalyzerManagementUserSocketConfigurationInputTimeControlName = nameof(ISOAnalyzerManagementUserSocketConfigurationInputTimeControlName);
        internal const string ISOAnalyzerManagementUserSocketConfigurationOutputOnResetDescription = nameof(ISOAnalyzerManagementUserSocketConfigurationOutputOnResetDescription);
        internal const string ISOAnalyzerManagementUserSocketConfigurationOutputOnResetName = nameof(ISOAnalyzerManagementUserSocketConfigurationOutputOnResetName);
        internal const string ISOAnalyzerManagementUserSocketConfigurationOutputTo0Description = nameof(ISOAnalyzerManagementUserSocketConfigurationOutputTo0Description);
        internal const string ISOAnalyzerManagementUserSocketConfigurationOutputTo0Name = nameof(ISOAnalyzerManagementUserSocketConfigurationOutputTo0Name);
        internal const string ISOAnalyzerManagementUserSocketConfigurationOutputTo1Description = nameof(ISOAnalyzerManagementUserSocketConfigurationOutputTo1Description);
        internal const string ISOAnalyzerManagementUserSocketConfigurationOutputTo1Name = nameof(ISOAnalyzerManagementUserSocketConfigurationOutputTo1Name);
        internal const string ISOAnalyzerManagementUserSocketConfigurationOutputWithOpenDoorDescription = nameof(ISOAnalyzerManagementUserSocketConfigurationOutputWithOpenDoorDescription);
        internal const string ISOAnalyzerManagementUserSocketConfigurationOutputWithOpenDoorName = nameof(ISOAnalyzerManagementUserSocketConfigurationOutputWithOpenDoorName);
        internal const string ISOAnalyzerManagementUserSocketInputNumberDescription = nameof(ISOAnalyzerManagementUserSocketInputNumberDescription);
        internal const string ISOAnalyzerManagementUserSocketInputNumberName = nameof(ISOAnalyzerManagementUserSocketInputNumberName);
        internal const string ISOAnalyzerManagementUserSocketNumberDescription = nameof(ISOAnalyzerManagementUserSocketNumberDescription);
        internal const string ISOAnalyzerManagementUserSocketNumberName = nameof(ISOAnalyzerManagementUserSocketNumberName);
        internal const string ISOAnalyzerManagementUserSocketOutputNumberDescription = nameof(ISOAnalyzerManagementUserSocketOutputNumberDescription);
        internal const string ISOAnalyzerManagementUserSocketOutputNumberName = nameof(ISOAnalyzerManagementUserSocketOutputNumberName);
    }
}
