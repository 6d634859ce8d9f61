using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.Commands.Processor;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using RFID.Transponder.Tags.Mifare.Classic.Keys;
using RFID.Transponder.Tags.Mifare.Classic.Memory;

namespace RFID.Transponder.Tags.Mifare.Classic
{
    /// <summary>
    /// Members of the card that its other parts call: construction for a connected tag, reset,
    /// the names the parts use for the same value, and the directory and NDEF sector writes of
    /// the configuration.
    /// </summary>
    public partial class MifareCardClassic
    {
        private readonly List<CommandBase> commands = new List<CommandBase>();
        private readonly List<NdefLibrary.Ndef.NdefMessage> results = new List<NdefLibrary.Ndef.NdefMessage>();

        /// <summary>
        /// The card of a tag the reader reported under _Uuid.
        /// </summary>
        public MifareCardClassic(string _Uuid) : this()
        {
            Uuid = _Uuid;
        }

        /// <summary>
        /// Raised when Format has run over every sector.
        /// </summary>
        public event EventHandler CardFormatCompleted;

        /// <summary>
        /// Commands the card has sent, in order.
        /// </summary>
        public List<CommandBase> Commands => commands;

        /// <summary>
        /// Every block of every sector.
        /// </summary>
        public IEnumerable<Block> Blocks => Sectors.SelectMany(_Sector => _Sector.Blocks);

        public string Uid => Uuid;

        /// <summary>
        /// Memory size of the card.
        /// </summary>
        public EnumMifareType Type { get; set; } = EnumMifareType.Classic1K;

        /// <summary>
        /// Messages that describe the results of erase operations, in order.
        /// </summary>
        public List<NdefLibrary.Ndef.NdefMessage> Results => results;

        public void AddResult(NdefLibrary.Ndef.NdefMessage _Result)
        {
            results.Add(_Result);
        }

        public EnumMADVersion EnumMadVersion
        {
            get { return MadVersion; }
            set { MadVersion = value; }
        }

        public EnumKeyType KeyType
        {
            get { return AuthentificationKeyType; }
            set { AuthentificationKeyType = value; }
        }

        /// <summary>
        /// The card uses the version 2 configuration.
        /// </summary>
        public bool ConfigV2 { get; set; }

        public void SetBlockData(int _BlockNumber, string _Value)
        {
            SetBlockValue(_BlockNumber, _Value);
        }

        /// <summary>
        /// Forgets what was read: message, configuration state, sent commands and block values.
        /// </summary>
        public void Reset()
        {
            Tag = null;
            IsConfigurated = false;
            Commands.Clear();
            Results.Clear();
            Sectors.Clear();
            InitializeSectors();
            SetupAuthKeys(MAD.GetMadKey(MadVersion));
        }

        /// <summary>
        /// Key A of every sector becomes _HexKey.
        /// </summary>
        private void SetupAuthKeys(string _HexKey)
        {
            foreach (Sector lSector in Sectors)
            {
                lSector.KeyA = new Key(_HexKey, EnumKeyType.KeyA);
                lSector.SetAuthentificationKey(EnumKeyType.KeyTypeA);
            }
        }

        protected virtual void OnCardFormatCompleted(MifareCardClassic _Card)
        {
            EventHandler lHandler = CardFormatCompleted;
            if (lHandler == null)
                return;
            lHandler(_Card, EventArgs.Empty);
        }

        /// <summary>
        /// Writes the manufacturer block from the card's values; false when the card holds no
        /// manufacturer block or no value for it.
        /// </summary>
        public async Task<bool> UpdateManufacturerData()
        {
            Block lBlock = Blocks.FirstOrDefault(_Block => _Block.BlockType == EnumBlockType.ManufactoryBlock);
            if (lBlock == null || lBlock.Parent == null || !lBlock.IsValueValid)
                return false;

            MifareCommand lCommand = new MifareCommand(BuildWriteMessage(lBlock, lBlock.Value), EnumCommandType.WriteBlock);
            Commands.Add(lCommand);
            return await Task.Run(() => Helper.SerialDevice.Write(lCommand));
        }

        /// <summary>
        /// Writes a version 1 directory into the data blocks of sector 1.
        /// </summary>
        public Task<bool> UpdateMadSector1()
        {
            return UpdateMadSector(1, EnumMADVersion.Mad1);
        }

        /// <summary>
        /// Writes a version 2 directory into the data blocks of sector 16.
        /// </summary>
        public Task<bool> UpdateMadSector16()
        {
            return UpdateMadSector(16, EnumMADVersion.Mad2);
        }

        /// <summary>
        /// Writes the NDEF trailer (NDEF key A, the configured access bytes, key B) into every
        /// sector that does not hold the directory of the version, then uses the NDEF key for it.
        /// </summary>
        public async Task<bool> UpdateNdefSectors(EnumMADVersion _MadVersion)
        {
            bool lResult = true;
            foreach (Sector lSector in Sectors.ToList())
            {
                if (IsMadSectorNumber(lSector.SectorNumber, _MadVersion))
                    continue;

                Block lTrailer = lSector.Blocks.First(_Block => _Block.BlockType == EnumBlockType.SectorTrailer);
                string lValue = MifareConfiguration.DEFAULT_NDEF_SECTOR_KEY + ConfigurationConditionAccess.StringConditionAccess + lSector.KeyB.ToString("");
                MifareCommand lCommand = new MifareCommand(BuildWriteMessage(lTrailer, lValue), EnumCommandType.WriteBlock);
                Commands.Add(lCommand);

                bool lWritten = await Task.Run(() => Helper.SerialDevice.Write(lCommand));
                if (lWritten)
                {
                    lSector.KeyA = new Key(MifareConfiguration.DEFAULT_NDEF_SECTOR_KEY, EnumKeyType.KeyA);
                    lSector.SetAuthentificationKey(EnumKeyType.KeyTypeA);
                }
                lResult = lResult && lWritten;
            }
            return lResult;
        }

        private static bool IsMadSectorNumber(int _SectorNumber, EnumMADVersion _MadVersion)
        {
            if (_MadVersion == EnumMADVersion.v1)
                return _SectorNumber == 1;
            if (_MadVersion == EnumMADVersion.Standard)
                return false;
            return _SectorNumber == 16;
        }

        private async Task<bool> UpdateMadSector(int _SectorNumber, EnumMADVersion _MadVersion)
        {
            Sector lSector = Sectors.FirstOrDefault(_Sector => _Sector.SectorNumber == _SectorNumber);
            if (lSector == null)
                return false;

            byte[] lMad = new MAD(_MadVersion).GenerateMAD(Sectors.ToList());
            List<Block> lDataBlocks = lSector.Blocks.Where(_Block => _Block.BlockType != EnumBlockType.SectorTrailer && _Block.CanWrite).ToList();

            bool lResult = true;
            for (int i = 0; i < lDataBlocks.Count && i * MifareConfiguration.BLOC_SIZE_BYTE < lMad.Length; i++)
            {
                string lValue = lMad.SubArray(i * MifareConfiguration.BLOC_SIZE_BYTE, MifareConfiguration.BLOC_SIZE_BYTE).ToHex("");
                MifareCommand lCommand = new MifareCommand(BuildWriteMessage(lDataBlocks[i], lValue), EnumCommandType.WriteBlock);
                Commands.Add(lCommand);
                bool lWritten = await Task.Run(() => Helper.SerialDevice.Write(lCommand));
                lResult = lResult && lWritten;
            }
            return lResult;
        }

        private static string BuildWriteMessage(Block _Block, string _Value)
        {
            return MdefMessages.GenerateMessage.MessageV2ValuesBlock(_Block.BlockNumber, _Block.BlockType, _Block.CurrentKeyA.Keys, _Value);
        }
    }
}
