/*
 * Erases a Mifare Classic card's data sectors through the DalreRio command queue and writes the
 * reader's reply back into the card's block model. EraseData picks a sector range, sends one erase
 * command, splits each text result into lines that become block data and an NDEF result message,
 * and stops at the first error result. ClearDataReadWriteFlags sends one sector's clear-flags
 * command and judges success by the kinds of results returned.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NdefLibrary.Ndef;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.Interfaces;
using RFID.Transponder.ResultMessages;
using RFID.Transponder.Tags.Mifare.Classic.Memory;

namespace RFID.Transponder.Tags.Mifare.Classic
{
    public partial class MifareCardClassic : ICard, IDisposable, INotifyPropertyChanged
    {
        public async Task<bool> EraseData()
        {
            if (Sectors == null) return false;
            var start = 1;
            var end = 4;

            // With three or fewer sectors loaded, only a Classic1K card goes on, and the range
            // skips the lowest-numbered sector: sectors 0, 1 and 2 give start 1 and end 2.
            if (Sectors.Count <= 3)
            {
                if (Type != EnumMifareType.Classic1K) return false;
                start = Sectors.Min(x => x.Number) + 1;
                end = Sectors.Max(x => x.Number);
            }
            else
            {
                start = this.FirstSector().Number;
                end = this.LastSector().Number;
            }

            var resultBlockWritten =
                await DalreRio.Instance.AddCommand(CommandBase.Erase(Type, start, end, true));

            var results = resultBlockWritten?.ToList();
            if (results == null) return false;

            // ReSharper disable once LoopCanBeConvertedToQuery
            foreach (var r in results)
            {
                if (r is ResultMessageText)
                {
                    if (!(r.Command is MifareCommand mifareCommand)) continue;
                    if (mifareCommand.Type != EnumCommandType.EraseImage) continue;
                    var lines = r.Text().Split(new[] { Environment.NewLine },
                        StringSplitOptions.RemoveEmptyEntries);

                    var blocksChanged = mifareCommand.Blocks.Where(IsSectorValid).ToList();
                    var offset = blocksChanged.Min();

                    var arrayBlocks = blocksChanged.Select(x => x - offset).ToArray();
                    var htmlBlocks = arrayBlocks.Aggregate("", (current, s) => current + lines[s]);
                    var result = new NdefMessage(
                        NdefFactory.ResultTextRecord(htmlBlocks.Replace(Environment.NewLine, "")),
                        NdefFactory.DataSummaryRecord(this));

                    // Block data is stored only when the reply has exactly one line per command;
                    // otherwise only the result message is added.
                    if (lines.Length == mifareCommand.CommandsCount)
                    {
                        for (var index = 0; index < mifareCommand.CommandsCount; index++)
                        {
                            var blockId = mifareCommand.Blocks[index];
                            SetBlockData(blockId, lines[index]);
                        }
                    }

                    AddResult(result);
                }
                else if (r is ResultMessageError)
                {
                    // The method returns at the first error, so results handled before it stay
                    // applied and any after it are ignored.
                    MessageBox.Show(r.Text());
                    return false;
                }
            }

            return true;
        }

        public async Task<bool> ClearDataReadWriteFlags(int sectorNumber)
        {
            var sector = Sectors.FirstOrDefault(x => x.Number == sectorNumber);

            // A missing sector throws instead of returning false.
            if (sector == null)
            {
                throw new InvalidProgramException("Cards first sector is undefined");
            }

            var command = sector.ClearReadWriteFlags(Type);
            if (command == null)
            {
                throw new InvalidProgramException("Cannot create clear data readWrite flags command");
            }

            var result =
                (await DalreRio.Instance.AddCommand(command))?.ToList();

            // Success needs at least one text result and no error result; a null reply counts as
            // failure.
            return result != null && result.Any(r => r is ResultMessageText) &&
                   !result.Any(r => r is ResultMessageError);
        }
    }
}
