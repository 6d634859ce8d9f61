/*
 * Builds batches of reader commands from the card's sectors and sends each batch in a single
 * ExecuteCommandAsync call, then reduces the returned results to one success flag. Key writing
 * issues one command per block, and reading issues one command per sector.
 */
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.RS232.TransponderMiddleware.Extensions;
using RFID.Transponder.Cards;
using RFID.Transponder.ResultMessages;
using RFID.Transponder.Tags.Mifare.Classic.Keys;
using RFID.Transponder.Tags.Mifare.Classic.Memory;
using RFID.Transponder.Transponders;
using RFID.Transponder.Transponders.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace RFID.Transponder.Tags.Mifare.Classic
{
    public partial class MifareCardClassic : ICard, IDisposable, INotifyPropertyChanged
    {
        #region Private SubClass
        public enum EnumFieldTag
        {
            Null = 0x00,
            NdefMessage = 0x03,
            Proprietary = 0xFD,
            Terminator = 0xFE
        }
        #endregion

        #region Public Methode
        public async System.Threading.Tasks.Task<bool> WriteDefaultKeyAsync()
        {
            try
            {
                List<CommandBase> commandList = new List<CommandBase>();

                // Each block's command carries its position within the sector, the sector id, and
                // that sector's DkeyAB key; the final flag is true only when the key type is
                // useKeyTypeA.
                commandList.AddRange(Sectors
                    .Select(sector => sector.Blocks
                        .Select(block => CommandBase.WriteKey(block.AddressInSector, sector.DkeyAB.Key, sector.Id, sector.DkeyAB.TypeKey == EnumTypeKeyMifareClassic.useKeyTypeA)))
                    .SelectMany(a => a));

                // Success requires every result to be one of three OK codes; an empty result list
                // passes, because All returns true on an empty sequence.
                return (await TransponderProperty.ExecuteCommandAsync(commandList)).All(a => ((a.CommandResult == EnumCommandResult.ReadBlockOperationOK) || (a.CommandResult == EnumCommandResult.KeyWriteSuccess) || (a.CommandResult == EnumCommandResult.Operation_OK)));
            }
            catch (Exception)
            {
                // Any exception from building or executing the commands becomes false rather than
                // propagating.
                return false;
            }
        }

        public async System.Threading.Tasks.Task<bool> ReadAllBlocksAsync()
        {
            List<CommandBase> cmdList = new List<CommandBase>();
            foreach (var sector in Sectors)
            {
                cmdList.Add(CommandBase.ReadAllBlocksInSector(sector.Id));
            }

            // Unlike WriteDefaultKeyAsync, exceptions here reach the caller, and only two result
            // codes count as success.
            return (await TransponderProperty.ExecuteCommandAsync(cmdList)).All(a => (a.CommandResult == EnumCommandResult.MifareReadAllBlocksOK) || (a.CommandResult == EnumCommandResult.ReadBlockOperationOK));
        }
        #endregion
    }
}
