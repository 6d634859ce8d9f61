namespace RFID.Transponder.Tags.Mifare.Classic.Keys
{
    /// <summary>
    /// Kind of a Mifare Classic key. The A and B keys go by several names in the code.
    /// </summary>
    public enum EnumKeyType
    {
        KeyA = 0,
        KeyB = 1,

        /// <summary>
        /// The key is taken from the reader's temporary key store.
        /// </summary>
        KeyTemp = 2,

        /// <summary>
        /// The key is taken from the reader's EEPROM.
        /// </summary>
        KeyEeprom = 3,

        /// <summary>
        /// The public key A of a MAD sector.
        /// </summary>
        MadKey = 4,

        TypeA = KeyA,
        TypeB = KeyB,
        KeyTypeA = KeyA,
        KeyTypeB = KeyB
    }
}
