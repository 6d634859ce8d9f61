using System.Collections.Generic;
using System.Linq;
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using RFID.Transponder.Tags.Mifare.Classic.Keys;

namespace RFID.Transponder.Tags.Mifare.Classic.Memory
{
	/// <summary>
	/// Names under which the rest of the library reads a sector, its keys and its setup.
	/// </summary>
	public partial class Sector
	{
		/// <summary>
		/// Access bytes and authentication key of a sector as delivered (transport configuration).
		/// </summary>
		public class AceAccessTransportConfiguration
		{
			public AceAccessTransportConfiguration(byte[] _AccessBits)
			{
				AccessBits = _AccessBits;
			}

			public byte[] AccessBits { get; private set; }

			/// <summary>
			/// Key, as hex digits, written as key A and key B of the trailer.
			/// </summary>
			public string KeyBasedAuthentification { get; set; }
		}

		public int Number => SectorNumber;

		public int NumSector => SectorNumber;

		public int Id => SectorNumber;

		public int Index => SectorNumber;

		public EnumAdministrationCode SectorAdministrationCode => AdministrationCode;

		/// <summary>
		/// The sector's directory application code, its function cluster.
		/// </summary>
		public byte ApplicationCode => FunctionCluster;

		public Block FirstBlock => Blocks.First();

		public Key CurrentKeyA => KeyA;

		/// <summary>
		/// The key the sector authenticates with, as hex digits, and whether it is key A or B.
		/// </summary>
		public Cards.KeyAB DkeyAB => new Cards.KeyAB(AuthentificationKey.ToString(""), AuthentificationKey.KeyType == EnumKeyType.KeyB ? Transponders.Enums.EnumTypeKeyMifareClassic.useKeyTypeB : Transponders.Enums.EnumTypeKeyMifareClassic.useKeyTypeA);

		public Key AccessConditionKeyA
		{
			get { return KeyA; }
			set { KeyA = value; }
		}

		public Key AccessConditionKeyB
		{
			get { return KeyB; }
			set { KeyB = value; }
		}

		/// <summary>
		/// The sector must be read when the card is read.
		/// </summary>
		public bool MustReaded { get; set; }

		/// <summary>
		/// Where the reader takes the sector's key from (temporary store or EEPROM) or which key
		/// the sector was set up with.
		/// </summary>
		public EnumKeyType CurrentKeyType { get; set; }

		/// <summary>
		/// Lock shared by the sectors of a card while it is formatted.
		/// </summary>
		public object SyncRoot { get; set; }

		/// <summary>
		/// Which key authenticates: setting it selects key A or key B.
		/// </summary>
		public EnumKeyType KeyType
		{
			get { return AuthentificationKey.KeyType; }
			set { SetAuthentificationKey(value); }
		}

		/// <summary>
		/// Replaces key A or key B of the sector and authenticates with it.
		/// </summary>
		public void SetKeys(string _HexKey, EnumKeyType _KeyType)
		{
			Key lKey = new Key(_HexKey, _KeyType);
			if (lKey.KeyType == EnumKeyType.KeyB)
			{
				KeyB = lKey;
			}
			else
			{
				KeyA = lKey;
			}
			SetAuthentificationKey(lKey.KeyType == EnumKeyType.KeyB ? EnumKeyType.KeyTypeB : EnumKeyType.KeyTypeA);
		}

		/// <summary>
		/// Sets the sector up for a card: notes the key type it is used with and makes its blocks
		/// point to it.
		/// </summary>
		public void SetupETOKEN(EnumKeyType _KeyType)
		{
			CurrentKeyType = _KeyType;
			foreach (Block lBlock in Blocks)
			{
				lBlock.Parent = this;
			}
		}

		/// <summary>
		/// Writes the sector trailer with its keys kept and the data blocks opened again for
		/// reading and writing with key A or B (access bytes of the transport configuration).
		/// </summary>
		public CommandBase ClearReadWriteFlags(EnumMifareType _Type)
		{
			Block lTrailer = Blocks.FirstOrDefault(_Block => _Block.BlockType == EnumBlockType.SectorTrailer);
			if (lTrailer == null)
				return null;
			return lTrailer.Write(AuthentificationKey, SectorNumber, KeyA.ToString("") + MifareConfiguration.GetDefaultAccessBits().ToHex("") + KeyB.ToString(""));
		}

		/// <summary>
		/// One command that fills every block of the given kinds with zeros: "Mifare_Erase", the
		/// key letter, the key or its source, then the block numbers.
		/// </summary>
		public CommandBase EraseAllBlocks(EnumKeyMode _KeyMode, EnumBlockType _BlockType)
		{
			List<Block> lBlocks = Blocks.Where(_Block => ((uint)_Block.BlockType & (uint)_BlockType) > 0).ToList();
			MifareCommand lCommand = new MifareCommand("Mifare_Erase", EnumCommandType.WriteBlock);
			lCommand.UseKeyB = AuthentificationKey.KeyType == EnumKeyType.KeyB;
			lCommand.SectorNumber = SectorNumber;
			lCommand.IsWrite = true;
			lCommand.BlockNumbers.AddRange(lBlocks.Select(_Block => _Block.BlockNumber));
			lCommand.CommandList.Add(AuthentificationKey.KeyTypeChar.ToString());
			switch (_KeyMode)
			{
			case EnumKeyMode.KeyCmd:
				lCommand.CommandList.Add(AuthentificationKey.ToString(""));
				break;
			case EnumKeyMode.KeyEeprom:
				lCommand.CommandList.Add(SectorNumber.ToString());
				break;
			case EnumKeyMode.KeyTemp:
				lCommand.CommandList.Add("  ");
				break;
			default:
				throw new System.ArgumentOutOfRangeException("_KeyMode", _KeyMode, null);
			}
			lCommand.CommandList.AddRange(lBlocks.Select(_Block => _Block.BlockNumber.ToString()));
			foreach (Block lBlock in lBlocks)
			{
				lBlock.Value = new string('0', MifareConfiguration.BLOC_SIZE_CHAR);
			}
			return lCommand;
		}
	}
}
