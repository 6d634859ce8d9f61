// Stand-in for NdefLibrary's NdefLibrary.Ndef.NdefRecord (not served): one NDEF record, with the
// members 036_RFIDTransponder uses.
namespace NdefLibrary.Ndef
{
    public class NdefRecord
    {
        public enum TypeNameFormatType : byte
        {
            Empty = 0x00,
            NfcRtd = 0x01
        }

        public NdefRecord()
        {
            TypeNameFormat = TypeNameFormatType.Empty;
        }

        public NdefRecord(TypeNameFormatType _Tnf, byte[] _Type)
        {
            TypeNameFormat = _Tnf;
            Type = _Type;
        }

        public TypeNameFormatType TypeNameFormat { get; set; }

        public byte[] Type { get; set; }

        public byte[] Id { get; set; }

        public byte[] Payload { get; set; }
    }
}
