namespace RFID.Transponder.Tags.Mifare.Classic.Memory
{
    /// <summary>
    /// What a sector is used for, as written in its directory entry.
    /// </summary>
    public enum EnumAdministrationCode
    {
        Free = 0x00,
        MifareClassic = 0x01,
        DontCare = 0x02,

        /// <summary>
        /// A block other than a directory block was written in the sector.
        /// </summary>
        ExceptDataMad = 0x03,

        Mad = 0x04,
        Ndef = 0x05
    }
}
