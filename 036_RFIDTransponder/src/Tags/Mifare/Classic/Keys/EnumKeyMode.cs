namespace RFID.Transponder.Tags.Mifare.Classic.Keys
{
    /// <summary>
    /// Where the reader takes the key for a card command from.
    /// </summary>
    public enum EnumKeyMode
    {
        /// <summary>
        /// The key is sent with the command.
        /// </summary>
        KeyCmd = 0,

        /// <summary>
        /// The key stored in the reader's EEPROM for the sector.
        /// </summary>
        KeyEeprom = 1,

        /// <summary>
        /// The key last copied into the reader's temporary key store.
        /// </summary>
        KeyTemp = 2
    }
}
