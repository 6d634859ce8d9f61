namespace Obnotec.TISIS.Right {
    /// <summary>
    /// Available features for applications
    /// </summary>
    public enum EnumApplicationOption {
        /// <summary>
        /// Values follow declaration order from zero, so add new options at the end if any numeric
        /// value is saved or compared.
        /// </summary>
        STUDENT_VERSION,
        EVALUATION_VERSION,
        LITE_VERSION,
        PROGRAM_EDITION_ENABLED,
        CATALOG_EDITION,
        ZONE_EDITION,
        CLOSEABLE_APPLICATION,
        FULL_SCREEN_APPLICATION,
        ISO_ANALYZER,
        ISO_ASSISTANT,
        ISO_ASSISTANT_PARTINFO,
        ISO_HELP,
        TRAJECTORY_2D,
        GANTT,
        TIME_MARGIN,
        WORKING_MARGIN,
        MAIN_LOOP,
        ADV_TOOL_VIEW,
        ADV_PRINT,
        COMPARE_APPLICATION,
        LIBRARY,
        SETTING,
        TRANSFER,
        MONITORING,
        DIAGNOSTIC,
        HOME_PAGE,
        TISIS_PILOT,
        TISIS_PILOT_ISO,
        TISIS_CAM,
        RESTORE_SUCCESSIONS,
        RESTORE_PROGRAM,
        SUCCESSIONS_RESTORE
    }
}
