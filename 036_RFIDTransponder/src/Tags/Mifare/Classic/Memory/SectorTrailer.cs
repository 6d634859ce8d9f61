namespace RFID.Transponder.Tags.Mifare.Classic.Memory
{
    /// <summary>
    /// Content of a sector trailer: key A, the four access bytes and key B.
    /// </summary>
    public class SectorTrailer
    {
        public byte[] KeyA { get; set; }

        public byte[] AccessConditions { get; set; }

        public byte[] KeyB { get; set; }

        /// <summary>
        /// The trailer as the 32 hex digits of its block.
        /// </summary>
        public string ToHex()
        {
            return KeyA.ToHex("") + AccessConditions.ToHex("") + KeyB.ToHex("");
        }
    }
}
