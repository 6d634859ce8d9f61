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
        DiffVariableValue,

        // Folders PathManager holds in PathConfig.xml.
        INSTALLATION_FOLDER,
        PROFILES_FOLDER,
        USER_CONFIGURATION_FOLDER,
        REPORTS_FOLDER,
        SAVE_FOLDER,
        TISIS_SERVICE_PLANNER_FOLDER,
        FORMAT_IMPORT_FOLDER,
        RESOURCES_FOLDER,
        EXTENSIONS_SHARED_FOLDER,
        EXTENSIONS_USER_FOLDER,
        RESSOURCES_SHARED_FOLDER,
        TEMP_INTERNE_IMAGE_WEB_FOLDER,
        TEMP_INTERNE_IMAGE_QB_FOLDER,
        LOCAL_APPLI_PAGES,
        APPLI_SAVE_FOLDER,
        APPLI_BASE_FOLDER,
        FOLDER_CAMPAIGN_TEMPLATE,
        TISIS_SENDER_SERVICE_FOLDER,
        TISIS_SENDER_SERVICE_GESTION_FILE_FOLDER,
        ACCEPTED_DENIED_EMAIL_FOLDER,
        PREFERENCES_FOLDER,
        ADMIN_USER_CONFIGURATION_FOLDER,

        // Files and folders of the main program (settings, MRU list, user folders).
        DefaultSettings,
        Settings,
        TISIS_CONFIGURATION,
        TISIS_MRU,
        AppPath,
        SupportsSettingsFolder,
        WorkProgram,
        TspkPath,
        TemplatePath,
        MacroBPath,
        EnumPrivateLibrary,
        EnumToolsPrivateLibrary,

        // The start-at-block variables file under the name the G866 cycle of the ISO analyzer reads it.
        DifferenceVariablesSetting = DiffVariableValue,

        // Further names the main program (027/049: feeds, recovery, support watchers ...) reads paths
        // under: the same locations as above where the name says so, the others are further entries of
        // PathConfig.xml.
        Backup = SAVE_FOLDER,
        RecoveryFolder = RecoveryFiles,
        SupportsSettingsFile = SupportSettings,
        MachineMonitoringPath = MachineMonitorList,
        LibraryStorage = UserLibrary,
        RSS_Feeds = Feeds,
        G920FilesDirectoryPath = 1000,
        GeometricFeatures,
        RecoveryData,
        SupportSaveFile,
        _HELPFILEPATH,
        Archive,
        Conf,
        FEATURESMANAGEMENT,
        SupportsPath
    }
}
