namespace Obnotec.TISIS.Services.Focas
{
    /// <summary>
    /// NC Physical key codes
    /// POS|PROG|OFFSET|SYSTEM|MESSAGE||INPUT|INSERT|DELETE|ALTER|CAN|
    /// </summary>
    public enum EnumNCKey
    {
        /// <summary>
        /// These numbers are controller key codes, not a sequence; keep each value when renaming or
        /// reordering members.
        /// </summary>
        POS = 232,
        PROG = 233,
        OFFSET = 234,
        SYSTEM = 235,
        ALARM = 236,
        CUST1 = 238,
        HELP = 154,
        INPUT = 152,
        INSERT = 148,
        DELETE = 149,
        ALTER = 150,
        CAN = 134,

        /// <summary>
        /// Keys NCController and SDFMainView send whose codes are not in the source: 0 presses no key.
        /// </summary>
        ReturnToMDI = 0,
        MD_PA = 0
    }
}
