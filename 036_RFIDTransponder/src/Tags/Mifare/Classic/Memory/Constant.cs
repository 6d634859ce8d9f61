namespace RFID.Transponder.Tags.Mifare.Classic.Memory
{
    /// <summary>
    /// Words of the reader's dump command, which reads or writes a range of blocks. The command
    /// is "DUMP" followed by its fields, each a word with its value appended.
    /// </summary>
    public static class Constant
    {
        public const string DUMPCOMMANDE = "DUMP";

        /// <summary>
        /// Key field: the key follows.
        /// </summary>
        public const string ChesTok = "K:";

        /// <summary>
        /// Key source field: the key is sent with the command.
        /// </summary>
        public const string WRITEKEY = "KC:";

        /// <summary>
        /// Key source field: the key is the reader's EEPROM key of the sector that follows.
        /// </summary>
        public const string READEEPROM = "KE:";

        /// <summary>
        /// Key source field: the key is the one in the reader's temporary store.
        /// </summary>
        public const string COPYTEMP = "KT:";

        public const string READBLOCK = "RB:";

        public const string WRITEONSECTOR = "WS:";

        /// <summary>
        /// Names the tag as the cause of an error.
        /// </summary>
        public const string CAUSE_TAG = "tag";
    }

    /// <summary>
    /// Operations of the dump command.
    /// </summary>
    public enum EnumMifareCommand
    {
        DumpClassicXKXXKXList,
        WriteClassicXKXXKX
    }
}
