using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NdefLibrary.Ndef;
using RFID.RS232.Communication;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder;
using RFID.Transponder.Configurations;
using RFID.Transponder.Errors;
using RFID.Transponder.ResultMessages;
using RFID.Transponder.Tags;
using RFID.Transponder.Tags.ISO.ISO15693;
using RFID.Transponder.Tags.Mifare.Classic;
using RFID.Transponder.Tags.Mifare.Classic.AccessRight;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using RFID.Transponder.Tags.Mifare.Classic.Keys;
using RFID.Transponder.Tags.Mifare.Classic.Memory;
using RFIDReader;
using Xunit;

namespace TISIS.Tests
{
    /// <summary>
    /// A pseudo-terminal pair (socat) with the reader stand-in on one end and
    /// CommunicationConfig.xml pointing SerialPortManager at the other.
    /// </summary>
    public sealed class RfidReaderLine : IDisposable
    {
        private readonly Process m_Socat;

        public RfidReaderLine()
        {
            Folder = Path.Combine(Path.GetTempPath(), "rfid-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            HostPort = Path.Combine(Folder, "host");
            string lReaderPort = Path.Combine(Folder, "reader");

            m_Socat = Process.Start(new ProcessStartInfo("socat", $"pty,raw,echo=0,link={HostPort} pty,raw,echo=0,link={lReaderPort}")
            {
                UseShellExecute = false,
                RedirectStandardError = true
            });
            for (int i = 0; i < 100 && !(File.Exists(HostPort) && File.Exists(lReaderPort)); i++)
                Thread.Sleep(50);

            Reader = new ReaderStandIn(lReaderPort);
            Reader.Start();

            ConfigFile = Path.Combine(Folder, "CommunicationConfig.xml");
            File.WriteAllText(ConfigFile,
                "<?xml version=\"1.0\"?><SerialPortConfig><PortName>" + HostPort + "</PortName><BaudRate>115200</BaudRate>" +
                "<DataBits>8</DataBits><StopBits>One</StopBits><Parity>None</Parity><FlowControl>None</FlowControl>" +
                "<DtrEnable>false</DtrEnable><RtsEnable>false</RtsEnable></SerialPortConfig>");
            SerialPortManager.CONFIGURATION_FILENAME = ConfigFile;
        }

        public string Folder { get; }
        public string HostPort { get; }
        public string ConfigFile { get; }
        public ReaderStandIn Reader { get; }

        /// <summary>
        /// Opens the reader through TransponderNFC (again after a test closed the port) with the
        /// tag in the field.
        /// </summary>
        public TransponderNFC OpenWithTag()
        {
            SerialPortManager.CONFIGURATION_FILENAME = ConfigFile;
            TransponderNFC lNfc = TransponderNFC.InstanceOf;
            Assert.True(lNfc.Open());
            if (!lNfc.TagConnected)
            {
                Reader.PutTag();
                Wait(() => lNfc.TagConnected);
            }
            // TransponderNFC's connect handler creates this card; here the handler cannot run,
            // because its unknown-tag branch shows a WPF MessageBox and WPF is not on Linux.
            if (lNfc.Card == null)
                lNfc.Card = new MifareCardClassic(ReaderStandIn.Encode(Reader.TagName));
            return lNfc;
        }

        public static void Wait(Func<bool> _Condition)
        {
            for (int i = 0; i < 100 && !_Condition(); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            try
            {
                TransponderNFC.InstanceOf.Dispose();
                Reader.Dispose();
            }
            finally
            {
                if (!m_Socat.HasExited)
                    m_Socat.Kill();
                m_Socat.WaitForExit(2000);
                m_Socat.Dispose();
                Directory.Delete(Folder, true);
            }
        }
    }

    public class RfidReaderTests : IClassFixture<RfidReaderLine>
    {
        private readonly RfidReaderLine m_Line;

        public RfidReaderTests(RfidReaderLine _Line)
        {
            m_Line = _Line;
        }

        [Fact]
        public void SerialPortManager_ReadsConfigurationAndOpensPortOnReaderLine()
        {
            m_Line.OpenWithTag();

            SerialPortManager lManager = SerialPortManager.InstanceOf;
            Assert.True(lManager.Open());
            Assert.True(lManager.IsOpen);
            Assert.Equal(m_Line.HostPort, lManager.SerialPortConfiguration.PortName);
            Assert.Equal(115200, lManager.SerialPortConfiguration.BaudRate);
        }

        [Fact]
        public void SerialPortManager_UnreadableConfiguration_IsReplacedByDefaultAndOpenFails()
        {
            SerialPortManager lManager = SerialPortManager.InstanceOf;
            lManager.Dispose();
            string lBroken = Path.Combine(m_Line.Folder, "broken.xml");
            File.WriteAllText(lBroken, "<not a configuration");
            SerialPortManager.CONFIGURATION_FILENAME = lBroken;
            try
            {
                Exception lError = Assert.Throws<Exception>(() => lManager.Open());
                Assert.Equal("no config", lError.Message);
                Assert.False(lManager.IsOpen);
                Assert.Contains("<BaudRate>115200</BaudRate>", File.ReadAllText(lBroken));
            }
            finally
            {
                SerialPortManager.CONFIGURATION_FILENAME = m_Line.ConfigFile;
            }
        }

        [Fact]
        public async Task TransponderNFC_WriteCommand_DecodesAcknowledgementAndReaderErrors()
        {
            TransponderNFC lNfc = m_Line.OpenWithTag();

            ResultMessageBase lAccepted = await lNfc.WriteCommand(new MifareCommand(Mfrc522.CommandSwitchEchoOn, EnumCommandType.EnumDisplInfoEchoOnOff));
            ResultMessageBase lRefused = await lNfc.WriteCommand(new MifareCommand("NO_SUCH_COMMAND", EnumCommandType.Other));

            Assert.IsType<ResultMessageText>(lAccepted);
            Assert.Equal("OK", lAccepted.Acknowledgement);
            Assert.True(m_Line.Reader.Echo);
            ResultMessageError lError = Assert.IsType<ResultMessageError>(lRefused);
            Assert.Equal(EnumErrorName.CommandNotSupported, lError.Error.ErrorName);
        }

        [Fact]
        public void TransponderNFC_Reload_ResetsReader()
        {
            TransponderNFC lNfc = m_Line.OpenWithTag();

            Assert.True(lNfc.Reload());
            Assert.Equal("RESET", m_Line.Reader.Received.Last());
        }

        [Fact]
        public async Task MifareCardClassic_ReadsTrailerWritesItAndThenFailsWithOldKey()
        {
            TransponderNFC lNfc = m_Line.OpenWithTag();
            // The card authenticates with the directory key A (MAD version 1 by default).
            m_Line.Reader.SetBlock(7, ReaderStandIn.Hex("A0A1A2A3A4A5FF078069FFFFFFFFFFFF"));
            MifareCardClassic lCard = new MifareCardClassic("card");

            Assert.True(await lCard.SendBlockCommandAsync(7, false));
            Assert.Equal("000000000000FF078069FFFFFFFFFFFF", lCard.Sectors.Single(s => s.SectorNumber == 1).Blocks[3].Value);

            Assert.True(await lCard.UpdateAccessConditionSector(1));
            Assert.Equal("000000000000FF078069000000000000", ReaderStandIn.ToHex(m_Line.Reader.GetBlock(7)));

            // The trailer write changed key A on the card, so the card's key no longer reads it.
            Assert.False(await lCard.SendBlockCommandAsync(7, false));
        }

        [Fact]
        public async Task MifareCardClassic_StoresSectorKeysInReaderThenReadsSectorsWithThem()
        {
            m_Line.OpenWithTag();
            MifareCardClassic lCard = new MifareCardClassic("card");
            foreach (int lSector in Enumerable.Range(0, 16).Where(s => s != 13))
                m_Line.Reader.SetBlock(lSector * 4 + 3, ReaderStandIn.Hex("A0A1A2A3A4A5FF078069FFFFFFFFFFFF"));
            m_Line.Reader.SetBlock(13 * 4 + 3, ReaderStandIn.Hex("FFFFFFFFFFFFFF078069FFFFFFFFFFFF"));

            Assert.True(await lCard.WriteDefaultKeyAsync());
            Assert.Contains("KEY_WRITE 9 3 A A0A1A2A3A4A5", m_Line.Reader.Received);

            // Sector 13 still has the delivery key, so its read with the stored key fails.
            Assert.False(await lCard.ReadAllBlocksAsync());
            m_Line.Reader.SetBlock(13 * 4 + 3, ReaderStandIn.Hex("A0A1A2A3A4A5FF078069FFFFFFFFFFFF"));
            Assert.True(await lCard.ReadAllBlocksAsync());
        }

        [Fact]
        public async Task MifareCardClassic_WritesNdefMessageAndReadsItBackFromEverySectorOfTheCard()
        {
            m_Line.OpenWithTag();
            for (int lSector = 0; lSector <= 15; lSector++)
                m_Line.Reader.SetBlock(lSector * 4 + 3, ReaderStandIn.Hex("A0A1A2A3A4A5FF078069FFFFFFFFFFFF"));
            MifareCardClassic lCard = new MifareCardClassic("card");
            NdefMessage lMessage = new NdefMessage(new NdefRecord(NdefRecord.TypeNameFormatType.NfcRtd, new byte[] { 0x54 }) { Payload = new byte[] { 0x02, 0x65, 0x6E, 0x68, 0x69 } });
            byte[] lTlv = new byte[] { 0x03, (byte)lMessage.ToByteArray().Length }.Concat(lMessage.ToByteArray()).Concat(new byte[] { 0xFE }).ToArray();

            Assert.True(await lCard.WriteTag(lMessage));
            Assert.Equal(lTlv, m_Line.Reader.GetBlock(4).Take(lTlv.Length));

            // One read of sectors 0 to 15 (blocks 0 to 63) with the first sector's key; the card's NDEF TLV opens it.
            Assert.True(await lCard.ReadTag());
            Assert.Equal("DUMP A A0A1A2A3A4A5 0 63", lCard.Commands.Last().GetEntireCommand());
            string[] lBlocks = lCard.Commands.Last().Result.DecodeFromRfc1342().Substring(3).Split('\n');
            Assert.Equal(64, lBlocks.Length);
            Assert.Equal(lTlv, ReaderStandIn.Hex(lBlocks[4]).Take(lTlv.Length));

            Assert.True(await lCard.ReadOneBlock(4));
            Assert.Equal("OK " + lBlocks[4], lCard.Commands.Last().Result.DecodeFromRfc1342());
        }

        [Fact]
        public async Task WriteCommand_WithoutTagInField_GivesNoResult()
        {
            TransponderNFC lNfc = m_Line.OpenWithTag();
            m_Line.Reader.RemoveTag();
            RfidReaderLine.Wait(() => !lNfc.TagConnected);
            try
            {
                ResultMessageBase lResult = await lNfc.WriteCommand(new MifareCommand("Mifare_Read", EnumCommandType.Mifare_Read));
                Assert.Null(lResult);
            }
            finally
            {
                m_Line.OpenWithTag();
            }
        }
    }

    public class RfidMemoryTests
    {
        [Fact]
        public void Block_Write_BuildsStandardWriteCommandAndTakesValue()
        {
            Block lBlock = new Block(4, EnumBlockType.DataStandard);

            CommandBase lCommand = lBlock.Write(new Key("FFFFFFFFFFFF", EnumKeyType.KeyA), 1, "00112233445566778899AABBCCDDEEFF");

            Assert.Equal("0001 A FFFFFFFFFFFF 4 00112233445566778899AABBCCDDEEFF", lCommand.GetEntireCommand());
            Assert.Equal("00112233445566778899AABBCCDDEEFF", lBlock.Value);
            Assert.False(lBlock.HasValueChanged);
        }

        [Fact]
        public void Block_AccessRules_RejectManufacturerWriteAndTrailerValueInit()
        {
            Key lKey = new Key("FFFFFFFFFFFF", EnumKeyType.KeyA);

            Assert.Throws<InvalidAccessException>(() => new Block(0, EnumBlockType.ManufactoryBlock).Write(lKey, 0, "00"));
            Assert.Throws<InvalidAccessException>(() => new Block(7, EnumBlockType.SectorTrailer).InitZero(lKey, 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => new Block(8, EnumBlockType.FreeSpace));
        }

        [Fact]
        public void AccessRightConverter_AccessFieldOfWrongLength_GivesNoAccessRight()
        {
            Assert.Null(AccessRightConverter.GetAccessRight(new byte[3]));
        }

        [Fact]
        public void Mad_CheckMad_ListsClassicAndDontCareSectorsWhenCrcMatches()
        {
            MAD lMad = new MAD(EnumMADVersion.Mad2);
            byte[] lData = new byte[MifareConfiguration.BLOC_SIZE_BYTE * 17];
            lData[48 + 4] = (byte)EnumAdministrationCode.MifareClassic;
            lData[48 + 36] = (byte)EnumAdministrationCode.DontCare;
            lData[48 + 68] = (byte)EnumAdministrationCode.Ndef;

            bool lAccepted = false;
            for (int lCrc = 0; lCrc < 256 && !lAccepted; lCrc++)
            {
                lData[32] = (byte)lCrc;
                lAccepted = lMad.CheckMAD(lData);
            }

            Assert.True(lAccepted);
            Assert.Equal(new[] { 1, 2 }, lMad.SectorMad);

            lData[32] ^= 0xFF;
            Assert.False(lMad.CheckMAD(lData));
            Assert.Empty(lMad.SectorMad);
        }

        [Fact]
        public void Mad_GenerateMad_WritesEntriesInfoByteAndChecksum()
        {
            Sector lSector = new Sector(1) { AdministrationCode = EnumAdministrationCode.Ndef };

            byte[] lMad = new MAD(EnumMADVersion.Mad1).GenerateMAD(new[] { new Sector(0), lSector }.ToList());

            Assert.Equal((byte)EnumAdministrationCode.Ndef, lMad[2]);
            Assert.Equal(lSector.FunctionCluster, lMad[34]);
            Assert.Equal(0x01, lMad[16]);
            Assert.Equal(96, lMad.Length);
        }

        [Fact]
        public async Task MifareCardClassic_WithoutDirectorySector_ReportsMadNotFound()
        {
            MifareCardClassic lCard = new MifareCardClassic("card");

            Assert.Equal(Enumerable.Range(0, 16), lCard.Sectors.Select(s => s.SectorNumber));
            lCard.Sectors.RemoveAt(0);
            Assert.Equal(EnumMADVersion.NOT_FOUND, await lCard.ValidateApplicationProfileIsLoadedAsync());
        }

        [Theory]
        [InlineData(false, 1)]
        [InlineData(true, 0)]
        public void TransponderUtils_DecodeMessage_TakesNdefTlvOnlyBeforeTerminator(bool _DropTerminator, int _Records)
        {
            byte[] lRecord = new NdefMessage(new NdefRecord(NdefRecord.TypeNameFormatType.NfcRtd, new byte[] { 0x54 }) { Payload = new byte[] { 0x02, 0x65, 0x6E, 0x68, 0x69 } }).ToByteArray();
            byte[] lMemory = new byte[] { 0x00, 0x00, 0x00, 0x03, (byte)lRecord.Length }
                .Concat(lRecord)
                .Concat(new byte[] { (byte)(_DropTerminator ? 0x00 : 0xFE), 0x00 })
                .ToArray();

            NdefMessage lMessage = TransponderUtils.DecodeMessage(lMemory, EnumCardType.Type2);

            Assert.Equal(_Records, lMessage.Count);
            Assert.Null(TransponderUtils.DecodeMessage(new byte[0], EnumCardType.Type2));
        }

        [Fact]
        public void Iso15693Card_OperationsAreNotSupported()
        {
            ISO15693Card lCard = new ISO15693Card("tag");

            // The call itself throws; no task is returned.
            Assert.IsType<NotSupportedException>(Record.Exception(() => { Task<bool> lTask = lCard.ReadTag(); }));
            Assert.IsType<NotSupportedException>(Record.Exception(() => { Task<bool> lTask = lCard.Format(); }));
        }

        [Fact]
        public void Mad_DirectoryGeneratedForSeveralSectors_PassesItsOwnCheck()
        {
            MAD lMad = new MAD(EnumMADVersion.Mad1);

            byte[] lData = lMad.GenerateMAD(Enumerable.Range(0, 4).Select(i => new Sector(i)).ToList());

            Assert.True(lMad.CheckMAD(lData));
        }
    }
}
