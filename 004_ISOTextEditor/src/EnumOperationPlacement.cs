namespace ISOTextEditor
{
    /// <summary>
    /// Where an operation goes relative to a reference operation (written from its callers here and
    /// in 027; OPERATION_INSERT_BEFORE/AFTER are the callers' other spelling of Before/After).
    /// </summary>
    public enum EnumOperationPlacement
    {
        Before,
        After,
        Replace,
        BeforeDataStep,
        AfterDataStep,
        OPERATION_INSERT_BEFORE = Before,
        OPERATION_INSERT_AFTER = After
    }
}
