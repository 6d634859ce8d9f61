using System.Collections.Generic;
using System.Threading.Tasks;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.ResultMessages;
using RFID.Transponder.Tags.Mifare.Classic.Keys;
using RFID.Transponder.Tags.Mifare.Classic.Memory;

namespace RFID.Transponder.Services.CARDREADERCLASSIC
{
    /// <summary>
    /// The Mifare Classic reader as the card sees it: its key mode, the block commands and a
    /// stack of commands sent in order.
    /// </summary>
    public class CARDREADERCLASSIC
    {
        private static readonly CARDREADERCLASSIC s_Instance = new CARDREADERCLASSIC();

        public static CARDREADERCLASSIC Instance => s_Instance;

        public EnumKeyMode KeyMode => TransponderNFC.InstanceOf.TransponderKeyMode;

        /// <summary>
        /// Sends the commands in order and gives the replies that came (none for no command).
        /// </summary>
        public async Task<List<ResultMessageBase>> CommandStackRequest(List<CommandBase> _Commands)
        {
            List<ResultMessageBase> lResults = await TransponderNFC.InstanceOf.WriteCommand(_Commands);
            return lResults ?? new List<ResultMessageBase>();
        }

        /// <summary>
        /// Writes the trailer of the sector, authenticated with key B or key A of the sector.
        /// </summary>
        public CommandBase WriteTrailerBlock(Sector _Sector, bool _UseKeyB, SectorTrailer _Trailer)
        {
            Block lTrailer = TrailerOf(_Sector);
            return lTrailer.Write(_UseKeyB ? _Sector.KeyB : _Sector.KeyA, _Sector.SectorNumber, _Trailer.ToHex());
        }

        public CommandBase ReadDataBlock(Sector _Sector, Block _Block)
        {
            return _Block.Read(_Sector.AuthentificationKey, _Sector.SectorNumber);
        }

        public CommandBase ReadTrailerBlock(Sector _Sector, Block _Block)
        {
            return _Block.Read(_Sector.AuthentificationKey, _Sector.SectorNumber);
        }

        /// <summary>
        /// Authenticates on the trailer with the sector's key of the given type, by reading it.
        /// </summary>
        public CommandBase AuthtentificateTrailerBlock(EnumKeyMode _KeyMode, Sector _Sector, Block _Block, EnumKeyType _KeyType)
        {
            return _Block.Read(_KeyType == EnumKeyType.KeyB ? _Sector.KeyB : _Sector.KeyA, _Sector.SectorNumber);
        }

        /// <summary>
        /// Writes the block's value, authenticated with key B or key A of the sector.
        /// </summary>
        public CommandBase WriteDataBlock(Sector _Sector, Block _Block, bool _UseKeyB)
        {
            return _Block.Write(_UseKeyB ? _Sector.KeyB : _Sector.KeyA, _Sector.SectorNumber, _Block.Value);
        }

        private static Block TrailerOf(Sector _Sector)
        {
            foreach (Block lBlock in _Sector.Blocks)
            {
                if (lBlock.BlockType == EnumBlockType.SectorTrailer)
                    return lBlock;
            }
            throw new System.ArgumentException("The sector has no trailer.", "_Sector");
        }
    }

    /// <summary>
    /// Keys and access bytes a card is formatted with.
    /// </summary>
    public static class Midwares
    {
        public static string GetMadKey(EnumKeyMode _KeyMode)
        {
            return Tags.Mifare.Classic.Configuration.MifareConfiguration.DEFAULT_MAD_SECTOR_KEY;
        }

        public static string GetAuthenticationKeyA(EnumKeyMode _KeyMode)
        {
            return Tags.Mifare.Classic.Configuration.MifareConfiguration.DEFAULT_KEY_A;
        }

        public static string GetAuthenticationKeyB(EnumKeyMode _KeyMode)
        {
            return Tags.Mifare.Classic.Configuration.MifareConfiguration.DEFAULT_KEY_B;
        }

        public static byte[] GetBlockAccessBits(EnumKeyMode _KeyMode)
        {
            return Block.GetBlockAccessBits(_KeyMode);
        }
    }
}
