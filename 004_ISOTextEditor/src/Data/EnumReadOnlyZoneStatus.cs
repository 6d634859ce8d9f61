namespace ISOTextEditor.Data
{
    /// <summary>
    /// State of a read-only zone or zone group (written from its callers in this part, 008 and 027;
    /// the members spelled two ways by the callers stand for the same state).
    /// </summary>
    public enum EnumReadOnlyZoneStatus
    {
        Init,
        NONE,
        ENABLED,
        DISABLED,
        OPEN,
        CLOSED,
        NEEDS_VALIDATION,
        REMOVED,
        Inactive,
        Editable,
        EditableForward,
        EditableBackward,
        Enabled = ENABLED,
        Disabled = DISABLED
    }
}
