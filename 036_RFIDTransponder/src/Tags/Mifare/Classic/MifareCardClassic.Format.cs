/*
 * Formats a MIFARE Classic card by building reader command lists and sending each list as one
 * stack through the shared CARDREADERCLASSIC instance. The first stack rewrites every sector
 * trailer and erases the data blocks of every sector except sector zero. A second pass then reads
 * back, re-keys and writes each sector. The same part also exposes the card's observable state,
 * encodes NDEF TLV headers and builds the initial sector list. Every reader command reads its key
 * mode from the reader singleton, so that mode must be set before formatting.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NdefLibrary.Ndef;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.Annotations;
using RFID.Transponder.ResultMessages;
using RFID.Transponder.Services.CARDREADERCLASSIC;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using RFID.Transponder.Tags.Mifare.Classic.Keys;
using RFID.Transponder.Tags.Mifare.Classic.Memory;

namespace RFID.Transponder.Tags.Mifare.Classic
{
    public partial class MifareCardClassic : ICard, IDisposable, INotifyPropertyChanged
    {
        #region Getter & Setter

        public NdefMessage Tag
        {
            get { return ndefMessage; }
            set
            {
                ndefMessage = value;
                OnPropertyChanged();
            }
        }
        public EnumCardType CardType
        {
            get { return cardType; }
            set
            {
                cardType = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Setting the version also reloads the authentication keys from the matching MAD key
        /// before listeners are notified, so handlers already see the new keys.
        /// </summary>
        public EnumMADVersion MadVersion
        {
            get { return madVersion; }
            set
            {
                madVersion = value;
                SetupAuthKeys(MAD.GetMadKey(value));
                OnPropertyChanged();
            }
        }
        public string Uuid
        {
            get { return serialNumber; }
            set
            {
                serialNumber = value;
                OnPropertyChanged();
            }
        }
        public MAD MAD
        {
            get { return mad; }
            set { mad = value; }
        }
        public bool IsConfigurated
        {
            get { return isConfigurated; }
            set { isConfigurated = value; }
        }
        public EnumKeyType AuthentificationKeyType
        {
            get { return authentificationKeyType; }
            set { authentificationKeyType = value; }
        }
        /// <summary>
        /// Not stored per card: every read goes to the reader singleton, so all cards share one key
        /// mode.
        /// </summary>
        public EnumKeyMode KeyMode => CARDREADERCLASSIC.Instance.KeyMode;
        public ObservableCollection<Sector> Sectors
        {
            get { return sectors; }
            set { sectors = value; }
        }

        #endregion

        #region Method

        /// <summary>
        ///     Format the given Mifare card with the required data.
        ///     <para>The card must be set in the stage configuration mode.</para>
        ///     <para><paramref name="_QuickFormat"/> Quick or full format.</para>
        /// </summary>
        /// <returns>Return true or false if the formatting success.</returns>
        public async Task<bool> Format(bool _QuickFormat = false)
        {
            // Holds only the outcome of the last sector written, because each pass of the sector
            // loop overwrites it.
            var result = false;

            #region Write authentication key and acces bit to ever block in each sector
            
            // Quick format puts the MAD key in every trailer; a full format uses authentication
            // key B.
            var sectorAccess = new Sector.AceAccessTransportConfiguration(Block.GetBlockAccessBits(KeyMode))
            {
                KeyBasedAuthentification = _QuickFormat ? Midwares.GetMadKey(KeyMode) : Midwares.GetAuthenticationKeyB(KeyMode)
            };

            // One trailer write per sector, in sector order, ahead of the erase commands, so the
            // new keys and access bits are in place first.
            var commands = Sectors.Select(c => _WriteBlockAccesBits(c, sectorAccess)).ToList();

            // Erase data blocks in each sector except the first
            commands.AddRange(Sectors.Where(c => c.Number > 0).Select(CreateSectorCommand));

            // Sector zero's trailer is written last with separate A and B keys. Sectors.First()
            // throws InvalidOperationException if no sectors exist.
            commands.Add(CARDREADERCLASSIC.Instance.WriteTrailerBlock(Sectors.First(), false, new SectorTrailer()
            {
                KeyA = _QuickFormat ? Midwares.GetMadKey(KeyMode).HexStringToByte() : Midwares.GetAuthenticationKeyA(KeyMode).HexStringToByte(),
                KeyB = _QuickFormat ? Midwares.GetMadKey(KeyMode).HexStringToByte() : Midwares.GetAuthenticationKeyB(KeyMode).HexStringToByte(),
                AccessConditions = Block.GetBlockAccessBits(KeyMode)
            }));

            // Any ResultMessageText in the stack response is treated as a write error and aborts
            // the format before the second pass.
            var response = await CARDREADERCLASSIC.Instance.CommandStackRequest(commands);

            // Write Error ?
            if (response.Any(c => c is ResultMessageText))
                return false;

            #endregion

            #region Insert Data in all Trailer Block and Block zero, writes default configuration/keys

            // One lock object is shared by all sectors so they serialize on the same monitor.
            var syncRoot = new object();

            foreach (var item in Sectors)
            {
                item.SyncRoot = syncRoot;

                // Choose keys depend on formating mode
                var authKeyA = _QuickFormat ? Midwares.GetMadKey(KeyMode).HexStringToByte() : Midwares.GetAuthenticationKeyA(KeyMode).HexStringToByte();
                var authKeyB = _QuickFormat ? Midwares.GetMadKey(KeyMode).HexStringToByte() : Midwares.GetAuthenticationKeyB(KeyMode).HexStringToByte();

                // Each sector must contain a trailer block, or First throws.
                var trailerBlock = item.Blocks.First(c => c.BlockType == EnumBlockType.SectorTrailer);

                // Cancel current formatting if encryption keys are wrong
                commands = item.Blocks.Where(c => c.BlockType != EnumBlockType.SectorTrailer).Select(subItem => CARDREADERCLASSIC.Instance.ReadDataBlock(item, subItem)).ToList();
                // Reads each data block and then the trailer. A read failure here shows the
                // sector's keys don't match, and the whole format stops.
                commands.Add(CARDREADERCLASSIC.Instance.ReadTrailerBlock(item, trailerBlock));

                response = await CARDREADERCLASSIC.Instance.CommandStackRequest(commands);

                if (response.Any(c => c is ResultMessageText))
                    return false;

                // Format trailer block data
                trailerBlock.KeyA = authKeyA;
                // Updates only the in-memory trailer; nothing reaches the card until a command
                // list is sent.
                trailerBlock.KeyB = authKeyB;
                trailerBlock.AccessConditions = Block.GetBlockAccessBits(KeyMode);

                // Write new informations to sector trailer blocks
                if (_QuickFormat)
                {
                    // In quick mode the read list is replaced by an authenticate-with-key-A
                    // command followed by a MAD-keyed trailer write. In full mode the command list
                    // still holds the read commands.
                    commands = new List<CommandBase>
                    {
                        CARDREADERCLASSIC.Instance.AuthtentificateTrailerBlock(KeyMode,item,item.Blocks.First(c => c.BlockType == EnumBlockType.SectorTrailer),EnumKeyType.KeyA),
                        CARDREADERCLASSIC.Instance.WriteTrailerBlock(item, false,new SectorTrailer()
                        {
                            KeyA = Midwares.GetMadKey(KeyMode).HexStringToByte(),
                            KeyB = Midwares.GetMadKey(KeyMode).HexStringToByte(),
                            AccessConditions = Block.GetBlockAccessBits(KeyMode)
                        })
                    };
                }
                // Maps each block to its Data as it stands after the read-back above.
                var blockDictionary = item.Blocks.ToDictionary(c => c, c => c.Data);
                
                // Restore prevous Date for only updated blocks
                foreach (var subItem in blockDictionary)
                    if (subItem.Key.EqualsWith(blockDictionary[subItem.Key]) && subItem.Key.BlockType != EnumBlockType.SectorTrailer)
                        commands.Add(CARDREADERCLASSIC.Instance.WriteDataBlock(item, subItem.Key, false));

                // True only when every response in the stack is a ResultMessageText. Unlike the
                // checks above, a false value does not stop the loop.
                result = (await CARDREADERCLASSIC.Instance.CommandStackRequest(commands)).All(c => c is ResultMessageText);

                // Restore Data
                if (result)
                    foreach (var subItem in blockDictionary)
                        CARDREADERCLASSIC.Instance.WriteDataBlock(item, subItem.Key, false);
                
            }

            // Raised only when the loop finishes. The early returns skip it.
            OnCardFormatCompleted(this);

            #endregion

            return result;
        }

        /// <summary>
        ///     Handels operation for Format() method.
        /// </summary>
        private CommandBase _WriteBlockAccesBits(Sector _Sector, Sector.AceAccessTransportConfiguration _AccessConfig)
        {
            // The same configured key goes into both key A and key B. The access bits come from
            // Midwares rather than from the passed configuration.
            return CARDREADERCLASSIC.Instance.WriteTrailerBlock(_Sector, false, new SectorTrailer()
            {
                KeyA = _AccessConfig.KeyBasedAuthentification.HexStringToByte(),
                KeyB = _AccessConfig.KeyBasedAuthentification.HexStringToByte(),
                AccessConditions = Midwares.GetBlockAccessBits(KeyMode)
            });
        }

        public async Task<bool> ReadBlockTrailer(int _SectorNumber)
        {
            return false;
        }
        

        public void Dispose()
        {
        }

        /// <summary>
        /// Searches the blocks of all sectors in sector order and returns the first with this
        /// number, or null if none matches.
        /// </summary>
        private Block GetBlock(int _Number)
        {
            return Sectors.SelectMany(c => c.Blocks).FirstOrDefault(c => c.Number == _Number);
        }

        private async Task<EnumMADVersion> ReadMadVersionAsync()
        {
            // Picks the first sector trailer whose key A equals the MAD key bytes for the current
            // key mode.
            var defKey0Block = Sectors.SelectMany(c => c.Blocks.Where(b => b.BlockType == EnumBlockType.SectorTrailer)).FirstOrDefault(d => d.KeyA == Midwares.GetMadKey(KeyMode).HexStringToByte());
            if (defKey0Block == null)
                return EnumMADVersion.Unknown;

            // The MAD version is decoded from that trailer's access conditions. The method has no
            // await, so it completes synchronously.
            return MAD.DecodeAccessConditionEntrys(defKey0Block.AccessConditions);
        }
        
        private async Task<bool> CheckConfigurationAsync()
        {
            // Checking the configuration means running a quick format, which rewrites the card.
            return await Format(true);
        }


        private byte[] EncodeNdefMessage(NdefMessage _Message)
        {
            // An empty message yields two zero bytes instead of a TLV header.
            if (_Message.Count == 0)
                return new byte[2];
            
            // NDEF Message TLV tag. Only the tag and length bytes are returned, not the message
            // body.
            var tlvHeader = (byte)0x03;
            var msgLen = _Message.ToByteArray().Length;
            // Lengths above 65535 cannot be encoded in two length bytes and throw.
            if (msgLen > 0xFFFF)
                throw new Exception(Constants.AuthentificationErrorMessages[2392]);
            if (_Message.ToByteArray().Length > 0xFE)
            {
                // BitConverter returns the four int bytes in machine order. Taking [1] and then
                // [0] gives a big-endian length on little-endian hosts; for example, 300 (0x012C)
                // yields 03 01 2C.
                var msgLenBytes = BitConverter.GetBytes(msgLen);
                if (msgLenBytes.Length < 2)
                    throw new Exception();
                var allLenBytes = new byte[3];
                allLenBytes[0] = tlvHeader;
                allLenBytes[1] = msgLenBytes[1];
                allLenBytes[2] = msgLenBytes[0];
                return allLenBytes;
            }
            var tmpData = new byte[2];
            tmpData[0] = tlvHeader;
            // Short form for up to 254 bytes, e.g. a 20-byte message yields 03 14.
            tmpData[1] = (byte)msgLen; 
            return tmpData;
        }

        private void InitializeSectors()
        {
            // Keys are set from the default access bits before any sector exists.
            MifareConfiguration.SetAuthenticationKey(this, MifareConfiguration.GetDefaultAccessBits());
            // One sector is created for each sector number, starting at zero.
            for (var i = 0; i < MifareConfiguration.NUMBER_SECTOR; i++)
            {
                var sector = new Sector(i);
                sector.SetupETOKEN(EnumKeyType.MadKey);
                // Appends to the existing collection without clearing it, so Sectors must be
                // non-null, and a second call adds duplicate sector numbers.
                Sectors.Add(sector);
            }
        }

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Notify event all vital member chanced.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChanged += value; }
            remove { propertyChanged -= value; }
        }

        /// <summary>
        /// Invoke <see cref="PropertyChanged"/>.
        /// </summary>
        /// <param name="_PropertyName">Name of member ivokes event.</param>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying to a local keeps a handler removed on another thread between the null check
            // and the call from causing a null dereference.
            var handler = propertyChanged;
            if (handler == null)
                return;
            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        private CommandBase CreateSectorCommand(Sector _Sector)
        {
            // Erases only data blocks, with the reader's current key mode; the trailers are left
            // to the trailer writes.
            return _Sector.EraseAllBlocks(KeyMode, EnumBlockType.DataBlock);
        }

        /// <summary>
        ///     Checks blocknumber is configuration block.
        /// </summary>
        private bool IsSectorValid(int _Number)
        {
            // True when the block number maps to a sector trailer. Both enum values are compared
            // as ints.
            return (int)this.GetBlockTypeByBlockNumber(_Number) == (int)EnumBlockType.SectorTrailer;
        }
    }
}
