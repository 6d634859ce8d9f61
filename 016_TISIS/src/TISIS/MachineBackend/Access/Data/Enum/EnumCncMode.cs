namespace TISIS.MachineBackend.Access.Data.Enum
{
    /// <summary>
    /// Value 2 is skipped: Edit is 3, so Inc, Jog, Ref and RefAll become 4 to 7.
    /// </summary>
    public enum EnumCncMode
    {
        Mdi = 0,
        Mem,
        Edit = 3,
        Inc,
        Jog,
        Ref,
        RefAll,
    }

    /// <summary>
    /// Read-back codes differ from EnumCncMode numbers, so never cast one to the other.
    /// </summary>
    public enum EnumCncModeRead
    {
        None = -1,

        // MDI
        Mdi = 8,

        // MEM
        Mem = 32,

        // EDITION
        Edit = 64,

        // INCREMENTE MODE ( Manual)
        Inc = 2,

        // JOG
        Jog = 4,

        // REFERENCE ou REF_ALL
        Ref_RefAll = 0,

        SET
    }
}
