namespace RFID.Transponder.Tags.Mifare.Classic.Configuration
{
    /// <summary>
    /// Version of the Mifare Application Directory of a card. The code names each version in
    /// several ways; the names of one version share its value.
    /// </summary>
    public enum EnumMADVersion
    {
        /// <summary>
        /// The card has no directory (standard layout).
        /// </summary>
        NotMad = 0,
        MadNone = NotMad,
        Standard = NotMad,

        /// <summary>
        /// MAD1: directory in sector 0, for cards up to 1K.
        /// </summary>
        Mad1 = 1,
        v1 = Mad1,
        V1 = Mad1,
        Version1 = Mad1,

        /// <summary>
        /// MAD2: directory in sectors 0 and 16, for 4K cards.
        /// </summary>
        Mad2 = 2,
        v2 = Mad2,
        V2 = Mad2,
        Version2 = Mad2,

        /// <summary>
        /// The version could not be read from the card.
        /// </summary>
        Unknown = -1,
        UNDEFINED = Unknown,

        /// <summary>
        /// The card has no directory sector.
        /// </summary>
        NOT_FOUND = -2
    }
}
