namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// Values of the decoding M codes as the machines pass them to the M code helpers of
    /// MachineBase (e.g. TripleMCodeAllChannelDecodingProgramming).
    /// </summary>
    public static partial class DecodingMCode
    {
        /// <summary>
        /// No M code in this place of the chain: the value the other PTO machines (035, 091, 101)
        /// pass as -1 in the same calls.
        /// </summary>
        public const int CstNoMCode = -1;
    }
}
