namespace RFID.Transponder.Tags.Mifare.Classic.Memory
{
    /// <summary>
    /// Memory size of a Mifare Classic card.
    /// </summary>
    public enum EnumMifareType
    {
        /// <summary>
        /// 16 sectors of 4 blocks.
        /// </summary>
        Classic1K,

        /// <summary>
        /// 32 sectors of 4 blocks and 8 sectors of 16 blocks.
        /// </summary>
        Classic4K
    }
}
