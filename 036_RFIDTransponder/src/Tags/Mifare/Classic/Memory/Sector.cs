/*
 * Models one Mifare Classic sector: its blocks, key A and key B, and the key chosen for
 * authentication, and turns these into reader command objects. The constructor fills both keys
 * with the configured defaults, selects key A and builds the blocks with absolute block numbers.
 * Writing a value to a DataMad block parses the access bits inside it and copies the resulting
 * access conditions onto the sector's blocks. The read and write builders all take whichever key
 * is current at the moment they run, so SetAuthentificationKey must be called before them to
 * switch keys.
 */
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.Tags.Mifare.Classic.AccessRight.AccessCondition;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using RFID.Transponder.Tags.Mifare.Classic.Keys;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RFID.Transponder.Tags.Mifare.Classic.Memory
{
	public partial class Sector
	{
		public EnumAdministrationCode AdministrationCode { get; set; }

		public byte FunctionCluster { get; set; }

		public int SectorNumber { get; set; }

		public bool IsMadSector { get; set; }

		public ObservableCollection<Block> Blocks { get; set; }

		public Key KeyA { get; set; }

		public Key KeyB { get; set; }

		public Key AuthentificationKey { get; private set; }

		public bool HasValues => Blocks.All((Block block) => block.HasValues);

		public Sector(int _SectorNumber)
		{
			SectorNumber = _SectorNumber;
			// Sectors below 32 get cluster 1 and all later sectors get cluster 4.
			FunctionCluster = (byte)((_SectorNumber < 32) ? 1u : 4u);
			AdministrationCode = EnumAdministrationCode.Free;
			KeyA = new Key(MifareConfiguration.DEFAULT_KEY_A, EnumKeyType.KeyTypeA);
			KeyB = new Key(MifareConfiguration.DEFAULT_KEY_B, EnumKeyType.KeyTypeB);
			// Key A is the default for every command built until SetAuthentificationKey changes
			// it.
			AuthentificationKey = KeyA;
			IsMadSector = (_SectorNumber == 0);
			InitBlocks();
		}

		public void SetAuthentificationKey(EnumKeyType _KeyType)
		{
			switch (_KeyType)
			{
			case EnumKeyType.KeyTypeA:
				AuthentificationKey = KeyA;
				break;
			case EnumKeyType.KeyTypeB:
				AuthentificationKey = KeyB;
				break;
			default:
				throw new ArgumentOutOfRangeException("_KeyType", _KeyType, null);
			}
		}

		public void SetBlockValue(int _BlockNumber, string _Value)
		{
			// Matches on the absolute block number, not on the position in the sector, so for
			// sector N the valid numbers start at N * NUMBER_BLOC_BY_SECTOR.
			Block block = Blocks.FirstOrDefault((Block _Block) => _Block.BlockNumber == _BlockNumber);
			if (block == null)
			{
				throw new ArgumentException("Pas de bloc : " + _BlockNumber);
			}
			if (block.BlockType == EnumBlockType.DataMad)
			{
				// Skips the first SIZE_KEY_BYTE bytes of the value (the key A part of a trailer
				// layout) and parses the access-right bytes that follow.
				AccessRight.AccessRight accessRight = AccessRight.AccessRight.FromByteArray(_Value.ToByteArray().SubArray(MifareConfiguration.SIZE_KEY_BYTE, MifareConfiguration.SIZE_BYTE_ACCESS_RIGHT));
				// The block's position i in the sector is also its index into ByteAccessRight.
				for (int i = 0; i < Blocks.Count; i++)
				{
					Block block2 = Blocks[i];
					if (block2.BlockType == EnumBlockType.Reserved || block2.BlockType == EnumBlockType.DataMad || block2.BlockType == EnumBlockType.DataNdef)
					{
						block2.AccessCondition = accessRight.ByteAccessRight[i];
					}
					else if (block2.BlockType == EnumBlockType.Trailer)
					{
						block2.AccessCondition = accessRight.TrailerAccessCondition;
					}
				}
			}
			else
			{
				// Any write to a block that is not DataMad changes the sector's administration
				// code to ExceptDataMad.
				AdministrationCode = EnumAdministrationCode.ExceptDataMad;
			}
			// The value is stored only after the access conditions have been updated, and only if
			// the parse above did not throw.
			block.Value = _Value;
		}

		public CommandBase ReadOneBloc(EnumKeyMode _KeyMode, int _NumberBloc)
		{
			Block block = Blocks.FirstOrDefault((Block _Block) => _Block.BlockNumber == _NumberBloc);
			if (block == null)
			{
				// An unknown block number returns null here, whereas SetBlockValue throws.
				return null;
			}
			MifareCommand mifareCommand = new MifareCommand("Mifare_Read", EnumCommandType.Mifare_Read);
			mifareCommand.UseKeyB = AuthentificationKey.KeyType == EnumKeyType.KeyB;
			mifareCommand.SectorNumber = SectorNumber;
			mifareCommand.IsWrite = false;
			mifareCommand.IsValueBlock = false;
			mifareCommand.CommandNumber = new List<int> { _NumberBloc };
			List<string> commandList = mifareCommand.CommandList;
			// The arguments follow a fixed order: key type character, then the key source, then
			// the block number(s).
			commandList.Add(AuthentificationKey.KeyTypeChar.ToString());
			// KeyCmd sends the key itself, KeyEeprom sends the sector number, and KeyTemp sends
			// two spaces.
			switch (_KeyMode)
			{
			case EnumKeyMode.KeyCmd:
				commandList.Add(AuthentificationKey.ToString(""));
				break;
			case EnumKeyMode.KeyEeprom:
				commandList.Add(SectorNumber.ToString());
				break;
			case EnumKeyMode.KeyTemp:
				commandList.Add("  ");
				break;
			default:
				throw new ArgumentOutOfRangeException("_KeyMode", _KeyMode, null);
			}
			commandList.Add(block.BlockNumber.ToString());
			return mifareCommand;
		}

		public CommandBase Read(EnumKeyMode _KeyMode, EnumBlockType _BlockType = EnumBlockType.Reserved | EnumBlockType.DataMad | EnumBlockType.DataNdef | EnumBlockType.Trailer)
		{
			// _BlockType is treated as a bit mask. The default combines all four types, so every
			// block is selected unless the caller narrows it.
			List<Block> bloc = Blocks.Where((Block _Block) => ((uint)_Block.BlockType & (uint)_BlockType) > 0).ToList();
			MifareCommand mifareCommand = new MifareCommand("Mifare_Read_Range", EnumCommandType.Mifare_Read_Range);
			mifareCommand.UseKeyB = AuthentificationKey.KeyType == EnumKeyType.KeyB;
			mifareCommand.SectorNumber = SectorNumber;
			mifareCommand.IsWrite = false;
			mifareCommand.IsValueBlock = false;
			mifareCommand.CommandNumber.AddRange(bloc.Select((Block block) => block.BlockNumber));
			List<string> list = mifareCommand.CommandList;
			list.Add(AuthentificationKey.KeyTypeChar.ToString());
			switch (_KeyMode)
			{
			case EnumKeyMode.KeyCmd:
				list.Add(AuthentificationKey.ToString(""));
				break;
			case EnumKeyMode.KeyEeprom:
				list.Add(SectorNumber.ToString());
				break;
			case EnumKeyMode.KeyTemp:
				list.Add("  ");
				break;
			default:
				throw new ArgumentOutOfRangeException("_KeyMode", _KeyMode, null);
			}
			// Only the first and last selected numbers go into the arguments as a range. If no
			// block matches, no range is added, but the command is still returned.
			Block block2 = bloc.FirstOrDefault();
			Block block3 = bloc.LastOrDefault();
			if (block2 != null && block3 != null)
			{
				list.Add(block2.BlockNumber.ToString());
				list.Add(block3.BlockNumber.ToString());
			}
			return mifareCommand;
		}

		public CommandBase ReadDataTrailer()
		{
			// Throws when the sector has no Trailer block.
			Block dataBlock = Blocks.FirstOrDefault((Block block) => block.BlockType == EnumBlockType.Trailer);
			if (dataBlock == null)
			{
				throw new ArgumentException("Pas de bloc DataNdef pour remplir le TrailerBlock");
			}
			return dataBlock.Read(AuthentificationKey, SectorNumber, false);
		}

		public List<CommandBase> UpdateDataBlock()
		{
			List<CommandBase> list = new List<CommandBase>();
			foreach (Block item in Blocks)
			{
				// Only DataNdef blocks that are modified and writable produce a write. When none
				// qualify, the returned list is empty.
				if (item.BlockType != EnumBlockType.DataNdef)
				{
					continue;
				}
				if (!item.IsModified)
				{
					continue;
				}
				if (!item.IsWritable)
				{
					continue;
				}
				list.Add(item.SetValue(AuthentificationKey, SectorNumber, item.Value));
			}
			return list;
		}

		public CommandBase UpdateAccessConditionBlocks(EnumMADVersion _MadVersion)
		{
			try
			{
				// Every block except absolute block 0 must already have an access condition.
				if (!Blocks.All((Block _Block) => _Block.AccessCondition != null || _Block.BlockNumber == 0))
				{
					throw new NullReferenceException();
				}
				AccessRight.AccessRight accessRight = new AccessRight.AccessRight();
				// Positions 0 to 2 are assumed to hold data-block conditions and position 3 the
				// trailer condition. A condition of the wrong type throws, and the catch below
				// turns that into null.
				accessRight.ByteAccessRight[0] = (DataBlockAccessCondition)(object)Blocks[0].AccessCondition;
				accessRight.ByteAccessRight[1] = (DataBlockAccessCondition)(object)Blocks[1].AccessCondition;
				accessRight.ByteAccessRight[2] = (DataBlockAccessCondition)(object)Blocks[2].AccessCondition;
				accessRight.TrailerAccessCondition = (TrailerAccessCondition)(object)Blocks[3].AccessCondition;
				AccessRight.AccessRight accessRight2 = accessRight;
				Block block = Blocks.FirstOrDefault((Block _Block) => _Block.BlockType == EnumBlockType.Trailer);
				if (block == null)
				{
					throw new NullReferenceException();
				}
				byte[] result = accessRight2.ToByteArray(_MadVersion);
				// The trailer value is built as key A, then the encoded access bytes in hex, then
				// key B.
				return block.SetValue(AuthentificationKey, SectorNumber, string.Concat(KeyA.ToString(""), result.ToHex(false), KeyB.ToString("")));
			}
			catch (Exception)
			{
				// Any failure returns null, so callers have to check the result before sending it.
				return null;
			}
		}

		private void InitBlocks()
		{
			Blocks = new ObservableCollection<Block>();
			// num is the sector's first absolute block. For example, with 4 blocks per sector,
			// sector 2 gets blocks 8 to 11.
			int num = SectorNumber * MifareConfiguration.NUMBER_BLOC_BY_SECTOR;
			for (int i = num; i < num + MifareConfiguration.NUMBER_BLOC_BY_SECTOR; i++)
			{
				EnumBlockType enumBlockType = EnumBlockType.DataMad;
				if (SectorNumber == 0 && i == 0)
				{
					enumBlockType = EnumBlockType.Reserved;
				}
				else if (i == num + MifareConfiguration.BLOC_N_TRAILER - 1)
				{
					enumBlockType = EnumBlockType.Trailer;
				}
				Blocks.Add(new Block(i, enumBlockType));
			}
		}
	}
}
