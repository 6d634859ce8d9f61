using System;

namespace RFID.Transponder.Configurations
{
    /// <summary>
    /// Command words of the MFRC522 reader and the words of its replies. A reply starts with
    /// AcknowledgementOk or AcknowledgementError; after OK may follow data (several lines for
    /// several blocks), after ERROR the name of the error (EnumErrorName).
    /// </summary>
    public static class Mfrc522
    {
        public const string MifareClassicName = "MIFARE_CLASSIC";

        public const string CommandChangeMifareKeyCmd = "KEY_CMD";
        public const string CommandChangeMifareKeyEeprom = "KEY_EEPROM";
        public const string CommandChangeMifareKeyTemp = "KEY_TEMP";

        public const string CommandSwitchEchoOn = "ECHO_ON";
        public const string CommandSwitchEchoOff = "ECHO_OFF";

        public const string CommandSwitchInfoTextOn = "INFO_ON";
        public const string CommandSwitchInfoTextOff = "INFO_OFF";

        public const string AcknowledgementOk = "OK";
        public const string AcknowledgementError = "ERROR";

        /// <summary>
        /// What follows the status word of a reply ("OK 0A0B" gives "0A0B", "OK" gives "").
        /// </summary>
        public static string GetAcknowledgementData(string _Acknowledgement)
        {
            if (string.IsNullOrEmpty(_Acknowledgement))
                return string.Empty;

            int lSeparator = _Acknowledgement.IndexOfAny(new[] { ' ', '\r', '\n' });
            if (lSeparator < 0)
                return string.Empty;

            return _Acknowledgement.Substring(lSeparator + 1).TrimStart(' ');
        }
    }

    /// <summary>
    /// Names of the SparQ (ISO 15693) tags.
    /// </summary>
    public static class SparQ
    {
        public const string ISO15693Name = "ISO15693";
    }
}
