namespace RFID.Transponder.Tags
{
    /// <summary>
    /// Memory layout of a tag (setting TagType).
    /// </summary>
    public enum EnumCardType
    {
        Unknown = 0,

        /// <summary>
        /// NDEF data kept in TLV blocks (NFC Forum type 2 layout).
        /// </summary>
        Type2 = 1,

        /// <summary>
        /// Protected badge layout: sectors 0 and 1 are NDEF sectors like the others.
        /// </summary>
        BadgeProtectedSpecifications_v2_2_1 = 2
    }
}
