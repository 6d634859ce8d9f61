// Stand-in for NdefLibrary's NdefLibrary.Ndef.NdefMessage (not served): a list of NDEF records
// with the NFC Forum NDEF encoding and decoding that 036_RFIDTransponder calls.
using System;
using System.Collections.Generic;
using System.IO;

namespace NdefLibrary.Ndef
{
    public class NdefMessage : List<NdefRecord>
    {
        private const byte FlagMessageBegin = 0x80;
        private const byte FlagMessageEnd = 0x40;
        private const byte FlagChunk = 0x20;
        private const byte FlagShortRecord = 0x10;
        private const byte FlagIdLength = 0x08;
        private const byte MaskTypeNameFormat = 0x07;

        public NdefMessage()
        {
        }

        public NdefMessage(params NdefRecord[] _Records)
        {
            AddRange(_Records);
        }

        /// <summary>
        /// Decodes the records of an NDEF message; chunked records are not supported.
        /// </summary>
        public static NdefMessage FromByteArray(byte[] _Message)
        {
            NdefMessage lResult = new NdefMessage();
            int i = 0;
            while (i < _Message.Length)
            {
                byte lHeader = _Message[i++];
                if ((lHeader & FlagChunk) != 0)
                    throw new NotSupportedException("Chunked NDEF records are not supported.");

                int lTypeLength = _Message[i++];
                int lPayloadLength;
                if ((lHeader & FlagShortRecord) != 0)
                {
                    lPayloadLength = _Message[i++];
                }
                else
                {
                    lPayloadLength = (_Message[i] << 24) | (_Message[i + 1] << 16) | (_Message[i + 2] << 8) | _Message[i + 3];
                    i += 4;
                }
                int lIdLength = (lHeader & FlagIdLength) != 0 ? _Message[i++] : 0;

                NdefRecord lRecord = new NdefRecord();
                lRecord.TypeNameFormat = (NdefRecord.TypeNameFormatType)(lHeader & MaskTypeNameFormat);
                lRecord.Type = Take(_Message, ref i, lTypeLength);
                lRecord.Id = lIdLength > 0 ? Take(_Message, ref i, lIdLength) : null;
                lRecord.Payload = Take(_Message, ref i, lPayloadLength);
                lResult.Add(lRecord);

                if ((lHeader & FlagMessageEnd) != 0)
                    break;
            }
            return lResult;
        }

        public byte[] ToByteArray()
        {
            using (MemoryStream lStream = new MemoryStream())
            {
                for (int i = 0; i < Count; i++)
                {
                    NdefRecord lRecord = this[i];
                    byte[] lType = lRecord.Type ?? new byte[0];
                    byte[] lId = lRecord.Id ?? new byte[0];
                    byte[] lPayload = lRecord.Payload ?? new byte[0];

                    byte lHeader = (byte)((byte)lRecord.TypeNameFormat & MaskTypeNameFormat);
                    if (i == 0)
                        lHeader |= FlagMessageBegin;
                    if (i == Count - 1)
                        lHeader |= FlagMessageEnd;
                    if (lPayload.Length < 256)
                        lHeader |= FlagShortRecord;
                    if (lId.Length > 0)
                        lHeader |= FlagIdLength;

                    lStream.WriteByte(lHeader);
                    lStream.WriteByte((byte)lType.Length);
                    if (lPayload.Length < 256)
                    {
                        lStream.WriteByte((byte)lPayload.Length);
                    }
                    else
                    {
                        lStream.WriteByte((byte)(lPayload.Length >> 24));
                        lStream.WriteByte((byte)(lPayload.Length >> 16));
                        lStream.WriteByte((byte)(lPayload.Length >> 8));
                        lStream.WriteByte((byte)lPayload.Length);
                    }
                    if (lId.Length > 0)
                        lStream.WriteByte((byte)lId.Length);
                    lStream.Write(lType, 0, lType.Length);
                    lStream.Write(lId, 0, lId.Length);
                    lStream.Write(lPayload, 0, lPayload.Length);
                }
                return lStream.ToArray();
            }
        }

        private static byte[] Take(byte[] _Source, ref int _Index, int _Length)
        {
            byte[] lResult = new byte[_Length];
            Array.Copy(_Source, _Index, lResult, 0, _Length);
            _Index += _Length;
            return lResult;
        }
    }
}
