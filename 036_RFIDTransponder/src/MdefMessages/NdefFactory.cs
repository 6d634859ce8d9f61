using System.Linq;
using System.Text;
using NdefLibrary.Ndef;
using RFID.Transponder.Tags.Mifare.Classic;

namespace RFID.Transponder
{
    /// <summary>
    /// NDEF records the card adds to its results.
    /// </summary>
    public static class NdefFactory
    {
        private const string Language = "en";

        /// <summary>
        /// An NFC Forum text record (type "T", UTF-8, language "en") holding _Text.
        /// </summary>
        public static NdefRecord ResultTextRecord(string _Text)
        {
            byte[] lLanguage = Encoding.ASCII.GetBytes(Language);
            byte[] lText = Encoding.UTF8.GetBytes(_Text);
            NdefRecord lRecord = new NdefRecord(NdefRecord.TypeNameFormatType.NfcRtd, new byte[] { (byte)'T' });
            lRecord.Payload = new[] { (byte)lLanguage.Length }.Concat(lLanguage).Concat(lText).ToArray();
            return lRecord;
        }

        /// <summary>
        /// A text record naming the card and the sectors and blocks it holds.
        /// </summary>
        public static NdefRecord DataSummaryRecord(MifareCardClassic _Card)
        {
            int lBlocks = _Card.Sectors.Sum(_Sector => _Sector.Blocks.Count);
            return ResultTextRecord(_Card.Uuid + ": " + _Card.Sectors.Count + " sectors, " + lBlocks + " blocks");
        }
    }
}
