namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    /// <summary>
    ///     Sizes used to prefill the marshalled text buffers.
    /// </summary>
    public static class Macros
    {
        /// <summary>
        ///     Program comment: the 52-byte inline buffer of PRGDIR3_data holds 51 characters plus the terminator.
        /// </summary>
        public const int MAX_COMMENT_SIZE = 51;
    }
}
