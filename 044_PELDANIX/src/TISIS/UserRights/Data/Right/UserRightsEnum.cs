namespace TISIS.UserRights.Data.Right
{
    /// <summary>
    /// Members take implicit values from zero in declaration order, so inserting or reordering
    /// entries changes the numbers of every later right.
    /// </summary>
    public enum UserRightsEnum
    {
        EditISOCode,
        EditMountedTool,
        EditToolsGeometries,
        EditPartInfos,
        EditPartVariable,
        EditSuccessions,
        EditAuxiliaryPrograms,
        SynchronizeToolCatalog,
        TransferProgramToMachine,
        TransferProgramToUSB,
        EditTISISSettings,
        ManageUserRights,
        EditToolOrWearOffset,
        SetupMode,
        UseMonitoring,
        AddNewMachineFromIP,
        EditSubProgram,
        /// <summary>
        /// Rights named by the default roles of UserRightsManager and UserRightsSerializer.
        /// </summary>
        BtnOptConfig,
        BtnTIP,
        BtnQuotaStats,
        CaptureRecords,
        CirculationOperator,
        CirculationAdministrator,
        ForceDefaultAdminRole,
        DenyEffective
    }
}
