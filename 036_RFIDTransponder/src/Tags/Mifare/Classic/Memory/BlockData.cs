namespace RFID.Transponder.Tags.Mifare.Classic.Memory
{
    public static class BlockData
    {
        /// <summary>
        /// Bytes of a block value given as hex digits.
        /// </summary>
        public static byte[] HexaToByteArray(string _Hexa)
        {
            return _Hexa.ToByteArray();
        }
    }
}
