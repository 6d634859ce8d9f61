/*
 * Reads data from a Mifare Classic card through the shared MifareCommand transceiver and stores
 * the returned hex text on the card's blocks with SetBlockData.
 * ValidateApplicationProfileIsLoadedAsync puts the default MAD key A on the MAD sector, reads the
 * GPB block through SendBlockCommandAsync, and decodes bits of one GPB byte into a MAD version.
 * CheckApplicationProfileIsStoreAsync sends a MAD command for one sector and spreads its
 * multi-line reply over that sector's blocks. SendBlockCommandAsync finds the sector that owns a
 * block and sends a single read for it. All three depend on Sectors already being filled.
 */
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.ResultMessages;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using RFID.Transponder.Tags.Mifare.Classic.Keys;
using RFID.Transponder.Tags.Mifare.Classic.Memory;
using System;
using System.Collections;
using System.Linq;
using System.Threading.Tasks;

namespace RFID.Transponder.Tags.Mifare.Classic
{
    /// <summary>
    /// Mifare card
    /// </summary>
    public partial class MifareCardClassic : ICard, IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        #region [Hidden Methods]
        /// <summary>
        /// Reads all blocks of the given sector and stores their values on the card.
        /// </summary>
        /// <param name="sectorNumber">Number of the sector to read</param>
        /// <returns>True if read or if the reader reported an error, false otherwise</returns>
        public async Task<bool> CheckApplicationProfileIsStoreAsync(int sectorNumber)
        {
            try
            {
                Sector mAD1Sector = this.Sectors.FirstOrDefault(x => x.NumSector == sectorNumber);
                if (mAD1Sector == null)
                {
                    // This exception is caught by the catch below, so a missing sector still makes
                    // the method return true.
                    throw new Exception(string.Format("Unable to find the sector {0} in the card.", sectorNumber));
                }

                CommandBase cmd = MifareCommand.GetMADCommand(mAD1Sector);
                ResultMessageBase result = await MifareCommand.Transceiver.ProcessCommandAsync(cmd);

                // Only a text reply whose command is a READ_BLOCK MifareCommand is parsed; any
                // other text reply falls through to return false.
                if (result is ResultMessageText && (result.Command is MifareCommand && (result.Command as MifareCommand).CommandType == EnumCommandType.READ_BLOCK))
                {
                    // Each line of the reply holds one block; None keeps empty entries, so the
                    // count matches the lines actually sent.
                    string[] rMAD = (result as ResultMessageText).Text.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                    // If the line count differs from NumberOfBlocks, no block is stored, yet true
                    // is still returned below.
                    if (rMAD.Length == (result.Command as MifareCommand).NumberOfBlocks)
                    {
                        for (int i = 0; i < (result.Command as MifareCommand).NumberOfBlocks; i++)
                        {
                            // The sum is formatted as hex and parsed back as hex, which gives the
                            // same number, e.g. StartBlock 4 and i 1 give "05" and then 5.
                            int currentBlock = Convert.ToInt32(((result.Command as MifareCommand).StartBlock + i).ToString("x2"), 16);
                            this.SetBlockData(currentBlock, rMAD[i]);
                        }
                    }
                    return true;
                }
                else if (result is ResultMessageError)
                {
                    // A reader error is passed to ExceptionManagement.IgnoreException and still
                    // counts as true.
                    ExceptionManagement.IgnoreException((result as ResultMessageError).TextException);
                    return true;
                }
            }
            catch (Exception)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Validates the application profile is loaded.
        /// </summary>
        /// <returns>Returns the state of application profile stored on the card</returns>
        public async Task<EnumMADVersion> ValidateApplicationProfileIsLoadedAsync()
        {
            try
            {
                Sector mAD1Sector = this.Sectors.FirstOrDefault(x => x.NumSector == MifareConfiguration.MAD_SECTOR_NUM);

                if (mAD1Sector == null)
                {
                    return EnumMADVersion.NOT_FOUND;
                }

                // Key A must be set before the read, because the GPB read below authenticates with
                // the sector's key A.
                mAD1Sector.SetKeys(MifareConfiguration.DEFAULT_MAD_SECTOR_KEY, EnumKeyType.KeyA);
                mAD1Sector.KeyType = EnumKeyType.KeyA;
                Block blockGPB = this.GetBlock(MifareConfiguration.GPB_BLOCK_NUM);

                // The read is sent with useKeyB false so it uses the key A just set on the sector.
                if (await this.SendBlockCommandAsync(blockGPB.NumBlock, false))
                {
                    // StringHexa holds the text that SendBlockCommandAsync just stored with
                    // SetBlockData.
                    byte[] valueGpbByte = BlockData.HexaToByteArray(blockGPB.StringHexa);

                    // A value shorter than a full block cannot hold the GPB byte, so no MAD is
                    // reported.
                    if (valueGpbByte.Length < MifareConfiguration.BLOC_SIZE_BYTE)
                    {
                        return EnumMADVersion.NOT_FOUND;
                    }

                    byte[] valueByteArray = new byte[1];
                    valueByteArray[0] = valueGpbByte[MifareConfiguration.GPB_BYTE_INDEX];
                    // A BitArray built from one byte puts its least significant bit at index 0, so
                    // 0x41 sets indexes 0 and 6.
                    BitArray gpbBArray = new BitArray(valueByteArray);

                    if (gpbBArray[MifareConfiguration.GPB_BIT_INDEX_MAD_AVAILABLE] == true)
                    {
                        bool versionPart1 = gpbBArray[MifareConfiguration.GPB_BIT_INDEX_VERSION_PART_1];
                        bool versionPart2 = gpbBArray[MifareConfiguration.GPB_BIT_INDEX_VERSION_PART_2];

                        // Only one version bit set picks a version; both set or both clear end as
                        // UNDEFINED.
                        if (versionPart2 == false & versionPart1)
                        {
                            return EnumMADVersion.V1;
                        }

                        if (versionPart2 && !versionPart1)
                        {
                            return EnumMADVersion.V2;
                        }
                    }
                }

                return EnumMADVersion.UNDEFINED;
            }
            catch (Exception)
            {
                // Exceptions from lookup or the read, such as an unknown block, are reported as
                // UNDEFINED.
                return EnumMADVersion.UNDEFINED;
            }
        }

        /// <summary>
        /// Reads a block of the card and stores its value.
        /// </summary>
        /// <param name="blockNumber">Number of the block to read</param>
        /// <param name="useKeyB">True to authenticate with the key B</param>
        /// <returns>True if the block was read, false otherwise</returns>
        public async Task<bool> SendBlockCommandAsync(int blockNumber, bool useKeyB)
        {
            Sector blockSector = null;
            // The first sector whose blocks include blockNumber is used.
            foreach (Sector sector in this.Sectors)
            {
                if (sector.Blocks.FirstOrDefault(x => x.NumBlock == blockNumber) != null)
                {
                    blockSector = sector;
                    break;
                }
            }

            if (blockSector == null)
            {
                // This exception reaches the caller; ValidateApplicationProfileIsLoadedAsync turns
                // it into UNDEFINED.
                throw new Exception("Unable to find the block in the card.");
            }

            CommandBase cmd = MifareCommand.GetReadBlockCommand(blockSector, this.Uid, blockNumber);
            // The key choice is set on the command after it is built and before it is sent.
            cmd.UseKeyB = useKeyB;

            ResultMessageBase result = await MifareCommand.Transceiver.ProcessCommandAsync(cmd);

            // Any text reply is stored as is; other replies leave the block unchanged and return
            // false.
            if (result is ResultMessageText)
            {
                this.SetBlockData(blockNumber, (result as ResultMessageText).Text);
                return true;
            }

            return false;
        }
        #endregion
    }
}
