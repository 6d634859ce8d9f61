/*
 * Models a Mifare Classic card as a collection of sectors and blocks, and turns configuration,
 * read and write requests into MifareCommand objects for a serial reader. The constructor takes
 * the MAD version, key type, configuration variant and card type from application settings. Each
 * operation builds one command, appends key-selection entries to its Data list according to
 * KeyMode, records it in Commands and passes it to Helper.SerialDevice.Write on a thread-pool
 * task, returning that call's boolean. Configurate chains the trailer, manufacturer, value-block,
 * MAD and NDEF updates, while SetMadConfiguration changes keys and block types in memory only.
 */
using NdefLibrary.Ndef;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.Commands.Processor;
using RFID.Transponder.Logging;
using RFID.Transponder.MdefMessages;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using RFID.Transponder.Tags.Mifare.Classic.Keys;
using RFID.Transponder.Tags.Mifare.Classic.Memory;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Controls;
using System.Linq;
using System.Collections.ObjectModel;

namespace RFID.Transponder.Tags.Mifare.Classic
{
    public partial class MifareCardClassic : ICard, IDisposable, INotifyPropertyChanged
    {
        #region Admin variables

        private NdefMessage ndefMessage;
        private EnumMADVersion madVersion;
        private EnumCardType cardType;
        private String serialNumber;
        private Memory.MAD mad;
        private bool isConfigurated;
        private EnumKeyType authentificationKeyType;
        private ObservableCollection<Sector> sectors = new ObservableCollection<Sector>();
        private PropertyChangedEventHandler propertyChanged;

        #endregion Admin variables

        #region Constructors

        public MifareCardClassic()
        {
            // Runs before the settings-derived properties are assigned, so the sectors already
            // exist when those setters run.
            InitializeSectors();
            // Settings hold these enums as integers and the cast does no range check, so a stored
            // number outside the enum becomes an undefined enum value rather than an error.
            EnumMadVersion = (EnumMADVersion)Properties.Settings.Default.Mad_Version;
            KeyType = (EnumKeyType)Properties.Settings.Default.KeyType;
            // Any nonzero stored value turns the second configuration variant on.
            ConfigV2 = (Properties.Settings.Default.ConfigV2 != 0);
            CardType = (EnumCardType)Properties.Settings.Default.TagType;
        }

        #endregion Constructors

        #region Admin methods

        public async Task<bool> Configurate()
        {
            // The settings-defined pause comes before any command is built.
            await Task.Delay(Properties.Settings.Default.WaitingTimeSleep);

            // Order of steps: sector 0 trailer, manufacturer data, data block 0, sector 1 trailer,
            // then the MAD and the NDEF sectors.
            this.UpdateAccessConditionSector(0);
            this.UpdateManufacturerData();
            this.UpdateValuesDataBlock();
            this.UpdateAccessConditionSector(1);
            // Standard writes no MAD; v1 uses the sector-1 form and every other non-standard
            // version uses the sector-16 form.
            if (EnumMadVersion != EnumMADVersion.Standard)
                if (EnumMadVersion == EnumMADVersion.v1)
                    this.UpdateMadSector1();
                else
                    this.UpdateMadSector16();
            // NDEF sectors are updated for every MAD version, Standard included.
            this.UpdateNdefSectors(EnumMadVersion);

            return true;
        }

        public async Task<bool> UpdateValuesDataBlock()
        {
            // Without a key A on the first block no command is built or recorded, and the method
            // reports false.
            if (Blocks.First().CurrentKeyA == null || Blocks.First().CurrentKeyA == null)
                return false;
            // Targets block 0 as a data block, authenticated with the first block's key A.
            MifareCommand commande = new MifareCommand(GenerateMessage.MessageV2ValuesBlock(0, EnumBlockType.Data, Blocks.First().CurrentKeyA?.Keys), EnumCommandType.WriteBlock);

            // The command joins the history before it is sent, so it stays listed even when the
            // write returns false.
            Commands.Add(commande);

            return await Task.Run(() =>
            {
                return Helper.SerialDevice.Write(commande);
            });
        }

        public async Task<bool> UpdateAccessConditionSector(int _SectorNumber)
        {
            if (Blocks.First().CurrentKeyA == null || Blocks.First().CurrentKeyA == null)
                return false;
            // A sector trailer holds key A (6 bytes), the access bits and key B (6 bytes); each
            // run of twelve hex zeros fills one key, with the configured access string between
            // them.
            string _Trailer = "000000000000" + ConfigurationConditionAccess.StringConditionAccess + "000000000000";
            // The trailer is the fourth block of the sector: with four blocks per sector, sector 1
            // gives 1 * 4 + 3 = 7.
            MifareCommand commande = new MifareCommand(GenerateMessage.MessageV2ValuesBlock(_SectorNumber * MifareConfiguration.NUMBER_BLOC_BY_SECTOR + 3, EnumBlockType.AccessCondition, Blocks.First().CurrentKeyA?.Keys, _Trailer), EnumCommandType.WriteBlock);

            Commands.Add(commande);

            return await Task.Run(() =>
            {
                return Helper.SerialDevice.Write(commande);
            });
        }

        public void SetMadConfiguration(EnumMADVersion _MadVersion)
        {
            // The MAD layout is always authenticated with key A.
            this.KeyType = EnumKeyType.KeyA;
            this.EnumMadVersion = _MadVersion;
            foreach (Sector _sect in this.Sectors)
            {
                // Every sector gets the default key B, whatever branch follows.
                _sect.AccessConditionKeyB = new Key(MifareConfiguration.DEFAULT_KEY_B, EnumKeyType.KeyB);
                // Sectors 0 and 1 become MAD sectors, except on the
                // BadgeProtectedSpecifications_v2_2_1 card type, where they take the NDEF branch
                // like all others.
                if ((_sect.SectorNumber == 0 || _sect.SectorNumber == 1) && this.CardType != EnumCardType.BadgeProtectedSpecifications_v2_2_1)
                {
                    _sect.MustReaded = true;
                    _sect.AdministrationCode = EnumAdministrationCode.Mad;
                    // Data and manufacturer blocks are marked free; trailers keep their type.
                    foreach (Block block in _sect.Blocks.Where(_block => _block.BlockType == EnumBlockType.Data || _block.BlockType == EnumBlockType.Manufacturer))
                    {
                        block.BlockType = EnumBlockType.FreeSpace;
                    }
                    //ANNULE ET REMPLACE
                    if (_MadVersion != EnumMADVersion.v2)
                        _sect.AccessConditionKeyA = new Key(MifareConfiguration.DEFAULT_MAD_SECTOR_KEY, EnumKeyType.KeyA);
                }
                else
                {
                    _sect.AdministrationCode = EnumAdministrationCode.Ndef;
                    _sect.MustReaded = false;
                    foreach (Block block in _sect.Blocks.Where(_block => _block.BlockType == EnumBlockType.Data || _block.BlockType == EnumBlockType.Manufacturer))
                    {
                        block.BlockType = EnumBlockType.FreeSpace;
                    }
                    //ANNULE ET REMPLACE
                    if (_MadVersion != EnumMADVersion.v2)
                        _sect.AccessConditionKeyA = new Key(MifareConfiguration.DEFAULT_NDEF_SECTOR_KEY, EnumKeyType.KeyA);
                }
                // For v1 the key A chosen above is replaced by the default key A and the key comes
                // from the temporary slot; other versions read it from EEPROM, and for v2 neither
                // branch touches key A, so the existing one stays.
                if (_MadVersion == EnumMADVersion.v1)
                {
                    _sect.AccessConditionKeyA = new Key(MifareConfiguration.DEFAULT_KEY_A, EnumKeyType.KeyA);
                    _sect.CurrentKeyType = EnumKeyType.KeyTemp;
                }
                else
                    _sect.CurrentKeyType = EnumKeyType.KeyEeprom;
            }
        }

        #endregion Admin methods

        #region User methods

        public void SetBlockValue(int _BlockNumber, string _Value)
        {
            // Matches the sector whose block range [first, first + blocks per sector) contains the
            // number: with four blocks per sector, block 6 falls in the sector starting at 4.
            Sector _Sector = Sectors.FirstOrDefault(S => S.FirstBlock.PositionOfBlock <= _BlockNumber && (S.FirstBlock.PositionOfBlock + MifareConfiguration.NUMBER_BLOC_BY_SECTOR) > _BlockNumber);
            // A block number outside every sector throws instead of being ignored.
            if (_Sector == null)
                throw new ArgumentNullException(Classic.Memory.Constant.CAUSE_TAG);

            _Sector.SetBlockValue(_BlockNumber, _Value);
        }

        /// <summary>
        /// Builds the dump command without sending it; ReadTag is the caller that records and sends
        /// the result.
        /// </summary>
        public List<CommandBase> ReadDataRangeSector(int _StartNumberSector, int _EndNumberSector, bool _MustDecode = false)
        {
            List<CommandBase> commandBases = new List<CommandBase>();
            // A reversed range gives an empty list, not an exception.
            if (_StartNumberSector > _EndNumberSector)
                return commandBases;

            // SingleOrDefault throws if two sectors share a number; a missing start or end sector
            // gives an empty list.
            Sector _Start = this.Sectors.SingleOrDefault(Tmp => Tmp.SectorNumber == _StartNumberSector);
            Sector _End = this.Sectors.SingleOrDefault(Tmp => Tmp.SectorNumber == _EndNumberSector);
            if (_Start == null || _End == null)
                return commandBases;

            // The start sector's key A authenticates the whole range.
            Key _KeyType = _Start.CurrentKeyA;

            MifareCommand Mifarecommande = new MifareCommand(Classic.Memory.Constant.DUMPCOMMANDE, EnumCommandType.ExecuteCommand);
            Mifarecommande.Key = _KeyType.ToHex("");
            Mifarecommande.IsSecurityChecker = (Properties.Settings.Default.IsSecurityCheckerNFC != 0);
            Mifarecommande.MustWriteOnCard = (Properties.Settings.Default.MustWriteOnCardNFC != 0);
            Mifarecommande.MustDecodeNDefMessage = _MustDecode;
            // Lists every block in the range: sectors 1 to 2 with four blocks each, starting at
            // block 4, give (2 - 1 + 1) * 4 = 8 blocks, 4 through 11.
            Mifarecommande.BlockNumberList = Enumerable.Range(_Start.Blocks.First().PositionOfBlock, (_EndNumberSector - _StartNumberSector + 1) * MifareConfiguration.NUMBER_BLOC_BY_SECTOR).ToList();

            // Same object under a second name; Data receives, in order, the key letter, the key
            // source, the first block and the last block.
            MifareCommand UpdatecMifarecommande = Mifarecommande;
            List<string> list = UpdatecMifarecommande.Data;
            char cs = _KeyType.KeyLetter;
            list.Add(cs.ToString());
            // KeyCmd sends the key itself, KeyEeprom the start sector number as the stored-key
            // slot, KeyTemp a copy-from-temporary marker; any other mode throws.
            switch (this.KeyMode)
            {
                case EnumKeyMode.KeyCmd:
                    UpdatecMifarecommande.Data.Add(_KeyType.ToHex(""));
                    break;

                case EnumKeyMode.KeyEeprom:
                    List<string> ldskEeprom = UpdatecMifarecommande.Data;
                    int Etmp = _Start.SectorNumber;
                    ldskEeprom.Add(Etmp.ToString());
                    break;

                case EnumKeyMode.KeyTemp:
                    UpdatecMifarecommande.Data.Add(Classic.Memory.Constant.COPYTEMP);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("UPDATE KEY", this.KeyMode, null);
            }
            // Both bounds go in as plain decimal strings, unlike ReadOneBlock, which prefixes and
            // formats them.
            int tmp = _Start.Blocks.First().PositionOfBlock;
            int tmp2 = _End.Blocks.Last().PositionOfBlock;
            UpdatecMifarecommande.Data.Add(tmp.ToString());
            UpdatecMifarecommande.Data.Add(tmp2.ToString());
            commandBases.Add(Mifarecommande);
            return commandBases;
        }

        public async Task<bool> ReadOneBlock(int _BlockNumber, bool _MustDecode = false)
        {
            await Task.Delay(Properties.Settings.Default.WaitingTimeSleep);

            MifareCommand commandTmp = new MifareCommand(Classic.Memory.Constant.DUMPCOMMANDE, EnumCommandType.ExecuteCommand);
            // An unknown block or one without a parent sector returns false before anything is
            // recorded or sent.
            Block Mifareblock = GetBlock(_BlockNumber);
            if (Mifareblock == null) return false;
            Sector sector = Mifareblock.Parent;
            if (sector == null) return false;
            Key _KeyType = sector.CurrentKeyA;
            // The command name goes first, as the enum member's name.
            commandTmp.Data.Add(EnumMifareCommand.DumpClassicXKXXKXList.ToString());
            commandTmp.IsSecurityChecker = (Properties.Settings.Default.IsSecurityCheckerNFC != 0);
            commandTmp.MustWriteOnCard = (Properties.Settings.Default.MustWriteOnCardNFC != 0);
            commandTmp.MustDecodeNDefMessage = _MustDecode;
            commandTmp.BlockNumberList.Add(_BlockNumber);

            MifareCommand UpdatecommandTmp = commandTmp;
            List<string> list = UpdatecommandTmp.Data;
            char[] cs = _KeyType.Keys;
            // The key bytes in hex, behind the ChesTok prefix.
            list.Add(Classic.Memory.Constant.ChesTok + cs.ToHex());
            switch (this.KeyMode)
            {
                case EnumKeyMode.KeyCmd:
                    UpdatecommandTmp.Data.Add(Classic.Memory.Constant.WRITEKEY + _KeyType.Keys.ToHex(""));
                    break;

                case EnumKeyMode.KeyEeprom:
                    List<string> ldskEeprom = UpdatecommandTmp.Data;
                    int Etmp = Mifareblock.Parent.SectorNumber;
                    // The EEPROM key slot is the number of the block's own sector.
                    ldskEeprom.Add(Classic.Memory.Constant.READEEPROM + Etmp.Generate());
                    break;

                case EnumKeyMode.KeyTemp:
                    UpdatecommandTmp.Data.Add(Classic.Memory.Constant.COPYTEMP);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("UPDATE KEY", this.KeyMode, null);
            }
            int tmp = Mifareblock.BlockNumber;
            // The block to read is the last Data entry.
            UpdatecommandTmp.Data.Add(Classic.Memory.Constant.READBLOCK + tmp.Generate());
            Commands.Add(commandTmp);

            return await Task.Run(() =>
            {
                return Helper.SerialDevice.Write(commandTmp);
            });
        }

        /// <summary>
        /// MifareCard usefull method HELPER
        /// </summary>
        public EnumBlockType GetBlockTypeByBlockNumber(int _BlockNumber)
        {
            Block block = GetBlock(_BlockNumber);
            // Unknown comes back for a number matching no block, so callers need no null check.
            if (block == null)
                return EnumBlockType.Unknown;
            
            return block.BlockType;
        }

        public async Task<bool> ReadTag()
        {
            await Task.Delay(Properties.Settings.Default.WaitingTimeSleep);

            // Reads every sector, from the first to the last, in one command and asks for the NDEF
            // message to be decoded.
            List<CommandBase> commandBases = this.ReadDataRangeSector(this.Sectors.First().SectorNumber, this.Sectors.Last().SectorNumber, true);
            // Recorded first, then all sent in one Write call; if the sector range matched
            // nothing, the array is empty.
            foreach (CommandBase item in commandBases)
            {
                Commands.Add(item);
            }

            return await Task.Run(() =>
            {
                return Helper.SerialDevice.Write(commandBases.ToArray());
            });
        }

        public async Task<bool> WriteTag(NdefMessage _Tag)
        {
            await Task.Delay(Properties.Settings.Default.WaitingTimeSleep);

            MifareCommand Mifarecommande = new MifareCommand(Classic.Memory.Constant.DUMPCOMMANDE, EnumCommandType.ExecuteCommand);
            // The write is always authenticated with sector 1's key A, whatever sectors the
            // message will fill.
            Sector _Sector = this.Sectors.SingleOrDefault(I => I.SectorNumber == 1);
            Key _KeyType = _Sector.CurrentKeyA;
            // The write command's name leads the Data list, the same pattern as ReadOneBlock.
            Mifarecommande.Data.Add(EnumMifareCommand.WriteClassicXKXXKX.ToString());
            Mifarecommande.IsSecurityChecker = (Properties.Settings.Default.IsSecurityCheckerNFC != 0);
            Mifarecommande.MustWriteOnCard = (Properties.Settings.Default.MustWriteOnCardNFC != 0);

            MifareCommand UpdatecMifarecommande = Mifarecommande;
            List<string> list = UpdatecMifarecommande.Data;
            char[] cs = _KeyType.Keys;
            list.Add(Classic.Memory.Constant.ChesTok + cs.ToHex());
            switch (this.KeyMode)
            {
                case EnumKeyMode.KeyCmd:
                    UpdatecMifarecommande.Data.Add(Classic.Memory.Constant.WRITEKEY + _KeyType.Keys.ToHex(""));
                    break;

                case EnumKeyMode.KeyEeprom:
                    List<string> ldskEeprom = UpdatecMifarecommande.Data;
                    int Etmp = _Sector.SectorNumber;
                    ldskEeprom.Add(Classic.Memory.Constant.READEEPROM + Etmp.Generate());
                    break;

                case EnumKeyMode.KeyTemp:
                    UpdatecMifarecommande.Data.Add(Classic.Memory.Constant.COPYTEMP);
                    break;

                default:
                    throw new ArgumentOutOfRangeException("UPDATE KEY", this.KeyMode, null);
            }
            int tmp = _Sector.SectorNumber;
            // The write target is addressed by sector number, with the message bytes in hex as
            // the last Data entry.
            UpdatecMifarecommande.Data.Add(Classic.Memory.Constant.WRITEONSECTOR + tmp.Generate());
            // The whole NDEF message is serialized to bytes and sent as one hex string.
            UpdatecMifarecommande.Data.Add(_Tag.ToByteArray().ToHex(""));
            Commands.Add(Mifarecommande);

            return await Task.Run(() =>
            {
                return Helper.SerialDevice.Write(Mifarecommande);
            });
        }

        #endregion User methods
    }
}
