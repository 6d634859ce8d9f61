// Stand-in for the MFRC522 RFID reader that 085/058/036 talk to over RS-232 (the device is not
// here). It answers on a serial line of this machine (one end of a pseudo-terminal pair) the
// commands the middleware sends, and keeps the memory of one Mifare Classic 1K card in itself.
//
// Card commands: 0001/0003 (write/read one block), Mifare_Read, Mifare_Read_Range,
// Mifare_Erase, Mifare_EraseImage, DUMP (blocks, one block, NDEF message written from a sector
// on); reader commands: RESET, KEY_CMD/KEY_EEPROM/KEY_TEMP,
// ECHO_ON/OFF, INFO_ON/OFF, KEY_WRITE (key into EEPROM). Others get ERROR CommandNotSupported.
// Lines it sends: "TAG+ <name>" when the card enters the field, "TAG-" when it leaves,
// "ACK <reply>" for each command. Names and replies are RFC 1342 encoded words. A reply is
// "OK" (with data after a space; several blocks on several lines) or "ERROR <EnumErrorName>".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace RFIDReader
{
    public class ReaderStandIn : IDisposable
    {
        public const int BlockCount = 64;
        public const int BlockSize = 16;

        private readonly SerialPort m_Port;
        private readonly byte[][] m_Memory = new byte[BlockCount][];
        private readonly Dictionary<int, byte[]> m_EepromKeys = new Dictionary<int, byte[]>();
        private readonly List<string> m_Received = new List<string>();
        private readonly object m_Lock = new object();
        private Thread m_Thread;
        private volatile bool m_Running;

        public ReaderStandIn(string _PortName)
        {
            m_Port = new SerialPort(_PortName, 115200, Parity.None, 8, StopBits.One);
            m_Port.Encoding = Encoding.UTF8;
            m_Port.NewLine = "\n";
            m_Port.ReadTimeout = 200;
            TagName = "MIFARE_CLASSIC";
            KeyMode = "KEY_CMD";
            TempKey = Hex("FFFFFFFFFFFF");
            FormatCard();
        }

        /// <summary>Name the card is reported under.</summary>
        public string TagName { get; set; }

        public bool TagPresent { get; private set; }

        public string KeyMode { get; private set; }

        public bool Echo { get; private set; }

        public bool InfoText { get; private set; }

        /// <summary>Key the reader uses in temporary key mode.</summary>
        public byte[] TempKey { get; set; }

        /// <summary>Command lines received, in order.</summary>
        public List<string> Received
        {
            get { lock (m_Lock) { return m_Received.ToList(); } }
        }

        /// <summary>Card as delivered: UID in block 0, transport trailers with keys FF..FF.</summary>
        public void FormatCard()
        {
            lock (m_Lock)
            {
                for (int i = 0; i < BlockCount; i++)
                {
                    m_Memory[i] = new byte[BlockSize];
                    if (i % 4 == 3)
                        m_Memory[i] = Hex("FFFFFFFFFFFFFF078069FFFFFFFFFFFF");
                }
                m_Memory[0] = Hex("04A1B2C3D4880400C82000000000002A");
            }
        }

        public byte[] GetBlock(int _Block)
        {
            lock (m_Lock) { return (byte[])m_Memory[_Block].Clone(); }
        }

        public void SetBlock(int _Block, byte[] _Data)
        {
            lock (m_Lock) { m_Memory[_Block] = (byte[])_Data.Clone(); }
        }

        public void SetEepromKey(int _Sector, byte[] _Key)
        {
            lock (m_Lock) { m_EepromKeys[_Sector] = _Key; }
        }

        public void Start()
        {
            m_Port.Open();
            m_Running = true;
            m_Thread = new Thread(Run) { IsBackground = true, Name = "RFIDReader" };
            m_Thread.Start();
        }

        public void PutTag()
        {
            TagPresent = true;
            Send("TAG+ " + Encode(TagName));
        }

        public void RemoveTag()
        {
            TagPresent = false;
            Send("TAG-");
        }

        private void Run()
        {
            StringBuilder lLine = new StringBuilder();
            while (m_Running)
            {
                int lChar;
                try
                {
                    lChar = m_Port.ReadChar();
                }
                catch (TimeoutException)
                {
                    continue;
                }
                catch (Exception)
                {
                    if (!m_Running)
                        return;
                    continue;
                }

                if (lChar == '\n')
                {
                    string lCommand = lLine.ToString().TrimEnd('\r');
                    lLine.Clear();
                    if (lCommand.Length == 0)
                        continue;
                    lock (m_Lock) { m_Received.Add(lCommand); }
                    Send("ACK " + Encode(Handle(lCommand)));
                }
                else
                {
                    lLine.Append((char)lChar);
                }
            }
        }

        private void Send(string _Line)
        {
            lock (m_Port)
            {
                m_Port.Write(_Line + "\n");
            }
        }

        /// <summary>The reply text to one command line.</summary>
        public string Handle(string _Command)
        {
            string[] t = _Command.Split(' ');
            switch (t[0])
            {
                case "RESET":
                    Echo = false;
                    InfoText = false;
                    KeyMode = "KEY_CMD";
                    return "OK";
                case "KEY_CMD":
                case "KEY_EEPROM":
                case "KEY_TEMP":
                    KeyMode = t[0];
                    return "OK";
                case "ECHO_ON":
                case "ECHO_OFF":
                    Echo = t[0] == "ECHO_ON";
                    return "OK";
                case "INFO_ON":
                case "INFO_OFF":
                    InfoText = t[0] == "INFO_ON";
                    return "OK";
                case "KEY_WRITE":
                    SetEepromKey(int.Parse(t[1], CultureInfo.InvariantCulture), Hex(t[4]));
                    return "OK";
                case "0003":
                case "Mifare_Read":
                    return CardCommand(() => ReadBlocks(t, 1));
                case "Mifare_Read_Range":
                    return CardCommand(() => ReadBlocks(t, 2));
                case "0001":
                    return CardCommand(() => WriteBlock(t));
                case "Mifare_Erase":
                    return CardCommand(() => Erase(t));
                case "Mifare_EraseImage":
                    return CardCommand(() => EraseImage(t));
                case "DUMP":
                    return CardCommand(() => Dump(t));
                default:
                    return "ERROR CommandNotSupported";
            }
        }

        private string CardCommand(Func<string> _Run)
        {
            if (!TagPresent)
                return "ERROR TagNotFound";
            try
            {
                lock (m_Lock) { return _Run(); }
            }
            catch (Exception)
            {
                return "ERROR ParameterInvalid";
            }
        }

        // Fields: key letter, key source (key hex, EEPROM sector or the temporary key), then
        // _BlockFields block numbers (one block, or first and last block).
        private string ReadBlocks(string[] t, int _BlockFields)
        {
            int lLast = t.Length - 1;
            int lFirstBlock = int.Parse(t[lLast - _BlockFields + 1], CultureInfo.InvariantCulture);
            int lLastBlock = int.Parse(t[lLast], CultureInfo.InvariantCulture);
            byte[] lKey = KeyOf(t, 2, lLast - _BlockFields);
            List<string> lLines = new List<string>();
            for (int b = lFirstBlock; b <= lLastBlock; b++)
            {
                if (!Authenticate(b / 4, t[1], lKey))
                    return "ERROR ReadFailed";
                byte[] lData = (byte[])m_Memory[b].Clone();
                if (b % 4 == 3)
                    Array.Clear(lData, 0, 6);
                lLines.Add(ToHex(lData));
            }
            return "OK " + string.Join("\n", lLines);
        }

        private string WriteBlock(string[] t)
        {
            int lLast = t.Length - 1;
            byte[] lData = Hex(t[lLast]);
            int lBlock = int.Parse(t[lLast - 1], CultureInfo.InvariantCulture);
            byte[] lKey = KeyOf(t, 2, lLast - 2);
            if (lData.Length != BlockSize)
                return "ERROR ParameterInvalid";
            if (!Authenticate(lBlock / 4, t[1], lKey))
                return "ERROR WriteFailed";
            if (lBlock == 0)
                return "ERROR NoPermissionToWrite";
            m_Memory[lBlock] = lData;
            return "OK";
        }

        private string Erase(string[] t)
        {
            int lFirstBlockField = 3;
            while (lFirstBlockField < t.Length && !IsBlockNumberList(t, lFirstBlockField))
                lFirstBlockField++;
            byte[] lKey = KeyOf(t, 2, lFirstBlockField - 1);
            foreach (string lField in t.Skip(lFirstBlockField))
            {
                int lBlock = int.Parse(lField, CultureInfo.InvariantCulture);
                if (!Authenticate(lBlock / 4, t[1], lKey))
                    return "ERROR WriteFailed";
                m_Memory[lBlock] = new byte[BlockSize];
            }
            return "OK";
        }

        // Fields: first block, last block, 1 to read the range back. Trailers are kept.
        private string EraseImage(string[] t)
        {
            int lFirst = int.Parse(t[1], CultureInfo.InvariantCulture);
            int lLast = int.Parse(t[2], CultureInfo.InvariantCulture);
            List<string> lLines = new List<string>();
            for (int b = lFirst; b <= lLast; b++)
            {
                if (b != 0 && b % 4 != 3)
                    m_Memory[b] = new byte[BlockSize];
                byte[] lData = (byte[])m_Memory[b].Clone();
                if (b % 4 == 3)
                    Array.Clear(lData, 0, 6);
                lLines.Add(ToHex(lData));
            }
            return t.Length > 3 && t[3] == "1" ? "OK " + string.Join("\n", lLines) : "OK";
        }

        // Either a range read: "DUMP letter key-source first last" (as Mifare_Read_Range), or an
        // operation with named fields: K:<key> (key A of the sector), the key source KC:<key>,
        // KE:<EEPROM sector> or KT: (temporary key), then RB:<block> (read that block) or
        // WS:<sector> <message hex> (write an NDEF message from that sector on).
        private string Dump(string[] t)
        {
            if (t[1] != "DumpClassicXKXXKXList" && t[1] != "WriteClassicXKXXKX")
                return ReadBlocks(t, 2);

            string lSource = t.FirstOrDefault(f => f.StartsWith("KC:") || f.StartsWith("KE:") || f.StartsWith("KT:"));
            string lRead = t.FirstOrDefault(f => f.StartsWith("RB:"));
            string lWrite = t.FirstOrDefault(f => f.StartsWith("WS:"));
            if (lSource == null || (lRead == null) == (lWrite == null))
                return "ERROR ParameterInvalid";
            byte[] lKey = KeyOf(new[] { lSource.Substring(3) }, 0, 0);

            if (lRead != null)
            {
                int lBlock = int.Parse(lRead.Substring(3), CultureInfo.InvariantCulture);
                if (!Authenticate(lBlock / 4, "A", lKey))
                    return "ERROR ReadFailed";
                byte[] lData = (byte[])m_Memory[lBlock].Clone();
                if (lBlock % 4 == 3)
                    Array.Clear(lData, 0, 6);
                return "OK " + ToHex(lData);
            }
            return WriteNdef(int.Parse(lWrite.Substring(3), CultureInfo.InvariantCulture), lKey, Hex(t[t.Length - 1]));
        }

        // The message as an NDEF TLV (03, length, message, terminator FE) over the data blocks of
        // the sectors from _Sector on, trailers skipped, the rest of the last block zero. Every
        // sector it spans must open with _Key as key A.
        private string WriteNdef(int _Sector, byte[] _Key, byte[] _Message)
        {
            List<byte> lTlv = new List<byte> { 0x03 };
            if (_Message.Length < 0xFF)
                lTlv.Add((byte)_Message.Length);
            else
                lTlv.AddRange(new byte[] { 0xFF, (byte)(_Message.Length >> 8), (byte)_Message.Length });
            lTlv.AddRange(_Message);
            lTlv.Add(0xFE);

            List<int> lBlocks = new List<int>();
            for (int b = _Sector * 4; lBlocks.Count * BlockSize < lTlv.Count; b++)
            {
                if (b >= BlockCount)
                    return "ERROR ParameterInvalid";
                if (b == 0)
                    return "ERROR NoPermissionToWrite";
                if (b % 4 == 3)
                    continue;
                if (!Authenticate(b / 4, "A", _Key))
                    return "ERROR WriteFailed";
                lBlocks.Add(b);
            }
            for (int i = 0; i < lBlocks.Count; i++)
            {
                byte[] lData = new byte[BlockSize];
                Array.Copy(lTlv.ToArray(), i * BlockSize, lData, 0, Math.Min(BlockSize, lTlv.Count - i * BlockSize));
                m_Memory[lBlocks[i]] = lData;
            }
            return "OK";
        }

        private static bool IsBlockNumberList(string[] t, int _From)
        {
            return t.Skip(_From).All(f => f.Length > 0 && f.Length <= 2 && f.All(char.IsDigit));
        }

        // The key source: twelve hex digits are the key itself, a sector number picks the EEPROM
        // key, anything else (NUL or blanks) means the temporary key.
        private byte[] KeyOf(string[] t, int _From, int _To)
        {
            string lSource = string.Join(" ", t.Skip(_From).Take(_To - _From + 1)).Trim(' ', '\0');
            if (lSource.Length == 12)
                return Hex(lSource);
            int lSector;
            if (int.TryParse(lSource, NumberStyles.Integer, CultureInfo.InvariantCulture, out lSector))
            {
                byte[] lKey;
                return m_EepromKeys.TryGetValue(lSector, out lKey) ? lKey : Hex("FFFFFFFFFFFF");
            }
            return TempKey;
        }

        private bool Authenticate(int _Sector, string _Letter, byte[] _Key)
        {
            byte[] lTrailer = m_Memory[_Sector * 4 + 3];
            byte[] lCardKey = _Letter == "B" ? lTrailer.Skip(10).Take(6).ToArray() : lTrailer.Take(6).ToArray();
            return _Key != null && lCardKey.SequenceEqual(_Key);
        }

        public static string Encode(string _Text)
        {
            return "=?utf-8?B?" + Convert.ToBase64String(Encoding.UTF8.GetBytes(_Text)) + "?=";
        }

        public static byte[] Hex(string _Hex)
        {
            return Enumerable.Range(0, _Hex.Length / 2).Select(i => byte.Parse(_Hex.Substring(2 * i, 2), NumberStyles.HexNumber)).ToArray();
        }

        public static string ToHex(byte[] _Data)
        {
            return string.Concat(_Data.Select(b => b.ToString("X2")));
        }

        public void Dispose()
        {
            m_Running = false;
            if (m_Thread != null)
                m_Thread.Join(1000);
            if (m_Port.IsOpen)
                m_Port.Close();
        }
    }
}
