namespace RFID.Transponder.Tags.Mifare.Classic.AccessRight.AccessCondition
{
    /// <summary>
    /// Which key allows an operation on a block.
    /// </summary>
    public enum EnumKeyAccessCondition
    {
        /// <summary>
        /// No key allows it.
        /// </summary>
        Null = 0,

        KEY_A = 1,
        KEY_B = 2,

        /// <summary>
        /// Key A or key B.
        /// </summary>
        KEY_AB = 3,

        KeyB = KEY_B
    }
}
