using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.ResultMessages;
using RFID.Transponder.Services.CARDREADERCLASSIC;
using RFID.Transponder.Tags.Mifare.Classic.Keys;
using RFID.Transponder.Tags.Mifare.Classic.Memory;

namespace RFID.Transponder.Tags.Mifare.Classic
{
    /// <summary>
    /// Mifare Classic commands the card builds from its sectors, and the transceiver that sends
    /// them.
    /// </summary>
    public static class MifareCommandExtensions
    {
        /// <summary>
        /// Stores a key in the reader's EEPROM: "KEY_WRITE sector address A|B key".
        /// </summary>
        public const string COMMAND_WRITE_KEY = "KEY_WRITE";

        private static readonly Transceiver s_Transceiver = new Transceiver();

        extension(CommandBase)
        {
            /// <summary>
            /// Stores _Key (hex digits) in the reader's EEPROM as key A (or B) of the sector, for
            /// the block at _AddressInSector.
            /// </summary>
            public static CommandBase WriteKey(int _AddressInSector, string _Key, int _SectorNumber, bool _IsKeyA)
            {
                TransponderCommand lCommand = new TransponderCommand(COMMAND_WRITE_KEY);
                lCommand.Parameters.Add(_SectorNumber.ToString());
                lCommand.Parameters.Add(_AddressInSector.ToString());
                lCommand.Parameters.Add(_IsKeyA ? "A" : "B");
                lCommand.Parameters.Add(_Key);
                return lCommand;
            }

            /// <summary>
            /// Erases the data blocks of sectors _StartSector to _EndSector of a card of the given
            /// size: "Mifare_EraseImage first last", optionally read back (_ReadBack) so that the
            /// reply gives one line per block. Blocks lists every block of the range.
            /// </summary>
            public static CommandBase Erase(EnumMifareType _Type, int _StartSector, int _EndSector, bool _ReadBack)
            {
                MifareCommand lCommand = new MifareCommand("Mifare_EraseImage", EnumCommandType.EraseImage);
                lCommand.SectorNumber = _StartSector;
                lCommand.IsWrite = true;
                lCommand.MustDecodeMessage = _ReadBack;
                for (int lSector = _StartSector; lSector <= _EndSector; lSector++)
                {
                    int lFirst = lSector * Configuration.MifareConfiguration.NUMBER_BLOC_BY_SECTOR;
                    for (int i = lFirst; i < lFirst + Configuration.MifareConfiguration.NUMBER_BLOC_BY_SECTOR; i++)
                        lCommand.BlockNumbers.Add(i);
                }
                lCommand.CommandList.Add(lCommand.StartBlock.ToString());
                lCommand.CommandList.Add(lCommand.BlockNumbers[lCommand.BlockNumbers.Count - 1].ToString());
                lCommand.CommandList.Add(_ReadBack ? "1" : "0");
                return lCommand;
            }

            /// <summary>
            /// Reads the four blocks of the sector with key A from the reader's EEPROM.
            /// </summary>
            public static CommandBase ReadAllBlocksInSector(int _SectorNumber)
            {
                int lFirst = _SectorNumber * Configuration.MifareConfiguration.NUMBER_BLOC_BY_SECTOR;
                int lLast = lFirst + Configuration.MifareConfiguration.NUMBER_BLOC_BY_SECTOR - 1;
                MifareCommand lCommand = new MifareCommand("Mifare_Read_Range", EnumCommandType.Mifare_Read_Range);
                lCommand.SectorNumber = _SectorNumber;
                for (int i = lFirst; i <= lLast; i++)
                    lCommand.BlockNumbers.Add(i);
                lCommand.CommandList.Add("A");
                lCommand.CommandList.Add(_SectorNumber.ToString());
                lCommand.CommandList.Add(lFirst.ToString());
                lCommand.CommandList.Add(lLast.ToString());
                return lCommand;
            }
        }

        extension(MifareCommand)
        {
            public static Transceiver Transceiver => s_Transceiver;

            /// <summary>
            /// Reads every block of the directory sector in one command.
            /// </summary>
            public static CommandBase GetMADCommand(Sector _Sector)
            {
                MifareCommand lCommand = (MifareCommand)_Sector.Read(CARDREADERCLASSIC.Instance.KeyMode);
                lCommand.Type = EnumCommandType.READ_BLOCK;
                return lCommand;
            }

            /// <summary>
            /// Reads one block of the sector of the card _Uid; the command remembers the sector,
            /// so that the transceiver can authenticate with its key B.
            /// </summary>
            public static CommandBase GetReadBlockCommand(Sector _Sector, string _Uid, int _BlockNumber)
            {
                CommandBase lCommand = _Sector.ReadOneBloc(CARDREADERCLASSIC.Instance.KeyMode, _BlockNumber);
                Transceiver.SectorOf.AddOrUpdate(lCommand, _Sector);
                return lCommand;
            }
        }
    }

    /// <summary>
    /// Sends one card command through TransponderNFC and gives its result.
    /// </summary>
    public class Transceiver
    {
        internal static readonly ConditionalWeakTable<CommandBase, Sector> SectorOf = new ConditionalWeakTable<CommandBase, Sector>();

        /// <summary>
        /// Sends the command. A command built for a sector that asks for key B (UseKeyB) is sent
        /// with the sector's key B.
        /// </summary>
        public async Task<ResultMessageBase> ProcessCommandAsync(CommandBase _Command)
        {
            Sector lSector;
            MifareCommand lCommand = _Command as MifareCommand;
            if (_Command.UseKeyB && lCommand != null && SectorOf.TryGetValue(_Command, out lSector) && lCommand.CommandList.Count > 1)
            {
                lCommand.CommandList[0] = lSector.KeyB.KeyTypeChar.ToString();
                if (CARDREADERCLASSIC.Instance.KeyMode == EnumKeyMode.KeyCmd)
                {
                    lCommand.CommandList[1] = lSector.KeyB.ToString("");
                }
            }
            return await TransponderNFC.InstanceOf.WriteCommand(_Command);
        }
    }
}
