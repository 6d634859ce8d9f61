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
        DenyEffective,
        Monitoring,
        ERP_SETTINGS,
        Program_OpenProgramForTransfer,
        /// <summary>Editing in the advanced Gantt (without it the Gantt opens in machining mode).</summary>
        EnableAdvancedGanttReadWrite,
        ProgramEditionCheckError = 1000,
        OPERATION_LIB = 1001,
        // Rights of the tools view (reorder the tool groups, change place and article numbers,
        // drag tools out of a list); appended with values no member has.
        Module_Outils_Groupes_RéorginaserGroupes = 1002,
        Module_Outils_Configuration_ModifierNumérosPlace = 1003,
        Module_Outils_Configuration_ModifierNumérosArticle = 1004,
        ToolsDragAndDropSource = 1005,
        // Rights of the gantt's operations (duplicate; update and validate); appended with values no member has.
        OperationDuplicate = 1006,
        Operation_UpdateValidate = 1007,
        // Rights of the succession graph (open a program for edition; edit or create one from its menu) and of
        // the operation edit dialog's code; appended with values no member has.
        EditProgram = 1008,
        typeEditOrCreateProgram = 1009,
        UsualRight = 1010
    }
}
