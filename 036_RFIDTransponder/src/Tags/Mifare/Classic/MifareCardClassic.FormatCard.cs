/*
 * Formats a Mifare Classic card in up to three dispatched batches of block writes. After selecting
 * the card, it optionally writes each sector's manufacturer-data blocks using default key B. It
 * then writes one trailer per sector, built from a MAD or NDEF key, access bits and key B. Finally
 * it writes NDEF data split into 16-byte blocks. Sectors 0 and 16 are treated as MAD sectors, and
 * whether the trailer batch succeeded decides both restoring and which blocks receive the data.
 */
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.RS232.TransponderMiddleware.Extensions;
using RFID.RS232.TransponderMiddleware.ResultMessages;
using RFID.Transponder.EventHandler;
using RFID.Transponder.Extensions;
using RFID.Transponder.ResultMessages;
using RFID.Transponder.Tags.Mifare.Classic.AccessRight;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using RFID.Transponder.Tags.Mifare.Classic.Keys;
using RFID.Transponder.Tags.Mifare.Classic.Memory;
using RFID.Transponder.Tags.Mifare.Classic.Special;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace RFID.Transponder.Tags.Mifare.Classic
{
    public partial class MifareCardClassic : ICard
    {
        public async Task<bool> FormatCard(bool skipAuthentication)
        {
            var madVersion = EnumMADVersion.Version1;

            var commands = new List<CommandBase>();

            SendCommand(CommandHelper.Select());
            if (!skipAuthentication)
            {
                // Pairs each sector with its blocks flagged IsWithinManufacturerDataBlock, so each
                // write command can take that sector's number and block link.
                var sectors = Sectors.Select(sector => new { Blocks = sector.Blocks.Where(block => block.IsWithinManufacturerDataBlock), Sector = sector });
                commands.AddRange(sectors.SelectMany(tuple => tuple.Blocks.Select(block => CommandHelper.WriteBlock(block, tuple.Sector.AccessRight.BlockLink, tuple.Sector.Number, MifareConfiguration.DEFAULT_KEY_B, EnumKeyType.TypeB)).ToArray()));

                var resultMessages = await CommandDispatcher.Instance.ExecuteAsync(commands);

                // A failed write only shows a message; formatting still continues.
                if (!resultMessages.All(r => r.Ok))
                {
                    MessageBox.Show(Str._1522);
                }

                // Clearing keeps these commands from being sent again with the trailer batch.
                commands.Clear();
            }

            var keyB = new Key(MifareConfiguration.DEFAULT_KEY_B, EnumKeyType.TypeB);

            foreach (var sector in Sectors)
            {
                // Only the first flagged block per sector receives the trailer, and sectors with
                // no flagged block are skipped.
                var block = sector.Blocks.FirstOrDefault(b => b.IsWithinManufacturerDataBlock);
                if (block == null)
                {
                    continue;
                }

                AccessRight.AccessRight accessRight;
                Key sectorKey;
                if (sector.Number == 0 || sector.Number == 16)
                {
                    // Mifare Mad
                    accessRight = madVersion.GetMadInfo();
                    sectorKey = new Key(MifareConfiguration.DEFAULT_MAD_SECTOR_KEY, EnumKeyType.TypeA);
                }
                else
                {
                    // Mifare Ndef
                    accessRight = madVersion.GetNdefInfo();
                    sectorKey = new Key(MifareConfiguration.DEFAULT_NDEF_SECTOR_KEY, EnumKeyType.TypeA);
                }

                if (accessRight.IsValid)
                {
                    var accessBits = accessRight.GetAccessBits(madVersion);
                    // The payload is the sector key's hex, then the access bits as hex, then
                    // default key B's hex, written under the sector's current key.
                    commands.Add(CommandHelper.WriteBlock(block, sector.Key, sector.Number, sectorKey.ToString("") + accessBits.ConvertByteArrayToHexString(false) + keyB.ToString("")));
                }
            }

            var writeResults = await CommandDispatcher.Instance.ExecuteAsync(commands);

            // This flag decides both whether sectors are restored and which blocks receive the
            // data below.
            var madSaveSuccess = true;
            if (!writeResults.All(r => r.Ok))
            {
                madSaveSuccess = false;
                MessageBox.Show(Str._1522);
            }

            commands.Clear();

            if (!madSaveSuccess)
            {
                RestoreSectors(madVersion);
            }

            InitializeSectors(madVersion);

            var data = Tag.BuildNdefData(Sectors.ToList());
            var hexData = data.ConvertByteArrayToHexString(false);

            // Zero means the length is taken from the number of collected target blocks.
            int manufacturerDataLength = 0;
            if (madVersion == EnumMADVersion.Version2)
            {
                // For Version1, manufacturerDataLength is taken from the target block count below.
                manufacturerDataLength = 15;
            }

            var sectorBlocks = new Dictionary<Sector, List<Block>>();
            int messageIdx = 0;
            foreach (var sector in Sectors)
            {
                var blocks = new List<Block>();

                // If the trailer writes succeeded, data goes to the MAD sectors' flagged blocks,
                // otherwise to the NDEF-message TLV blocks of NDEF sectors; every other sector is
                // still added with an empty list.
                if (madSaveSuccess && (sector.Number == 0 || sector.Number == 16))
                {
                    blocks = sector.Blocks.Where(b => b.IsWithinManufacturerDataBlock).ToList();
                }
                else if (!madSaveSuccess && sector.IsNdefSector)
                {
                    blocks = sector.Blocks.Where(b => b.IsWithinNdefMessageTlvBlock).ToList();
                }

                sectorBlocks.Add(sector, blocks);

                messageIdx += blocks.Count;
            }

            if (manufacturerDataLength == 0)
            {
                manufacturerDataLength = messageIdx;
            }

            // Each block takes 32 hex characters (16 bytes), and padding with '0' fills the last
            // chunk; e.g. 40 hex characters over 3 blocks gives characters 0–31, then 32–39 plus
            // 24 zeros, then 32 zeros.
            var writeBlocks = Enumerable.Range(0, manufacturerDataLength).Select(index => hexData.PadRight((index + 1) * 32, '0').Substring(index * 32, 32)).ToList();

            // For Version1 the two counts are equal by construction, so this only throws when the
            // fixed length of 15 differs from the collected block count.
            if (messageIdx != writeBlocks.Count)
            {
                throw new ApplicationException();
            }

            messageIdx = 0;
            // The index restarts so chunks are handed out in the order the dictionary enumerates
            // its sectors and blocks.
            foreach (var blocks in sectorBlocks)
            {
                foreach (var block in blocks.Value)
                {
                    commands.Add(CommandHelper.WriteBlock(block, blocks.Key.Key, blocks.Key.Number, writeBlocks[messageIdx]));

                    messageIdx += 1;
                }
            }

            var ndefResults = await CommandDispatcher.Instance.ExecuteAsync(commands);

            // A failed data write returns false without restoring any sectors.
            var ndefSaveSuccess = ndefResults.All(r => r.Ok);
            if (!ndefSaveSuccess)
            {
                return false;
            }

            return true;
        }
    }
}
