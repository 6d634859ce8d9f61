namespace RFID.Transponder.Transponders.Enums
{
    /// <summary>
    /// Kind of outcome of a command, read from its result.
    /// </summary>
    public enum EnumCommandResult
    {
        /// <summary>
        /// The reader or tag reported an error.
        /// </summary>
        Error,

        /// <summary>
        /// A command other than the ones below was accepted.
        /// </summary>
        Operation_OK,

        /// <summary>
        /// One block was read.
        /// </summary>
        ReadBlockOperationOK,

        /// <summary>
        /// The blocks of a sector were read.
        /// </summary>
        MifareReadAllBlocksOK,

        /// <summary>
        /// A key was stored in the reader.
        /// </summary>
        KeyWriteSuccess
    }

    /// <summary>
    /// Which key of a sector a key command is for.
    /// </summary>
    public enum EnumTypeKeyMifareClassic
    {
        useKeyTypeA,
        useKeyTypeB
    }
}
