using Microsoft.Win32;
using System.Security.Principal;

namespace Obnotec.TISIS.Common.PathConfiguration
{
    /// <summary>
    /// Keys for each settings, library, backup and log location; backup entries pair with their
    /// primary entry.
    /// </summary>
    public enum EnumConfigurationPath
    {
        UserSettings,
        GlobalSettings,
        UserProfileSettings,
        UserProfileSettingsBackup,
        UserMRU,
        UserProfileMRU,
        MachineMonitorList,
        MachineFeatures,
        SupportSettings,
        Feeds,
        UserLibrary,
        UserMdiLibrary,
        UserSupports,
        UserTemplates,
        SubProgram,
        RecoveryFiles,
        RecoveryProfileFiles,
        MachiningConfiguration,
        MachiningProfileConfiguration,
        GeometryOverride,
        OffsetsValues,
        OffsetsValuesBackup,
        ToolManagementConfiguration,
        StartInfos,
        MESParametersLogs,
        PhysicalSupport,
        MachineInformation,
        WorkingDocuments,
        WorkingDocumentsBackup,
        ExtendedOptions,
        Calendar,
        ISOTracer,
        MultiProgram,
        AxesPositionOrder,
        DiffVariableValue
    }
}
