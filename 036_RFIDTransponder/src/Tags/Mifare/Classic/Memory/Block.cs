/*
 * Models one memory block of a Mifare Classic tag, holding its hex value, type, number and access
 * condition, and builds reader commands to write, read or zero it. Write and Read both create a
 * MifareCommand and set its block list, key, collision and first-byte checks, and sector. They
 * then add to the message frame the key number, key data chosen by key mode, and the block number,
 * with Write also adding the data. InitZero goes through Write, so it passes the same access check
 * and updates Value the same way.
 */
using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.Tags.Mifare.Classic.AccessRight.AccessCondition;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using RFID.Transponder.Tags.Mifare.Classic.Keys;
using System;
using System.Linq;


namespace RFID.Transponder.Tags.Mifare.Classic.Memory
{
  public partial class Block
  {
    private string m_Value;
    private EnumBlockType m_BlockType;
    private int m_Number;
    private AccessConditionBase m_AccessCondition;

    /// <summary>
    /// Set once in the constructor from the block type. Only ManufactoryBlock is built with write
    /// access turned off.
    /// </summary>
    private readonly bool m_CanWrite;
    private readonly bool m_CanRead;

    /// <summary>
    /// Set to true by the Value setter only after the block already held a non-empty value that was
    /// then replaced by a different one.
    /// </summary>
    private bool m_HasValueChanged;


    /// <summary>
    /// The block type defaults to DataNdef. CanRead and CanWrite are fixed here, and any block type
    /// not handled in the switch throws ArgumentOutOfRangeException.
    /// </summary>
    public Block(int _Number, EnumBlockType _BlockType = EnumBlockType.DataNdef)
    {
      Number = _Number;
      BlockType = _BlockType;

      HasValueChanged = false;

      // m_Value is still null at this point, so the setter takes its first-load path and
      // HasValueChanged stays false.
      Value = "";
      switch (_BlockType)
      {
        case EnumBlockType.SectorTrailer:
          {
            m_CanRead = true;
            m_CanWrite = true;
            break;
          }
        case EnumBlockType.DataNdef:
          {
            m_CanRead = true;
            m_CanWrite = true;
            break;
          }
        case EnumBlockType.DataNdefMin:
          {
            m_CanRead = true;
            m_CanWrite = true;
            break;
          }
        case EnumBlockType.DataStandard:
          {
            m_CanRead = true;
            m_CanWrite = true;
            break;
          }
        case EnumBlockType.ManufactoryBlock:
          {
            m_CanRead = true;
            m_CanWrite = false;
            break;
          }
        default:
          {
            throw new ArgumentOutOfRangeException(nameof(_BlockType), _BlockType, null);
          }
      }
    }

    /// <summary>Blocktype of the Block.</summary>
    public EnumBlockType BlockType
    {
      get { return m_BlockType; }
      set { m_BlockType = value; }
    }

    /// <summary>Number of the Block (position in the sector).</summary>
    public int Number
    {
      get { return m_Number; }
      protected set { m_Number = value; }
    }

    /// <summary>Hex value as string (example: 01234567890ABCDEF).</summary>
    public string Value
    {
      get { return m_Value; }
      set
      {
        // An empty or null current value counts as not yet loaded. Going from "" to a block's hex
        // text stores it without marking a change, while a later different value sets
        // HasValueChanged.
        if (string.IsNullOrEmpty(m_Value))
        {
          m_Value = value;
          return; //HasValueChanged must be false
        }

        // Assigning the same string again is ignored, so writing back an unchanged value does not
        // set the flag.
        if (m_Value.Equals(value))
          return;

        m_Value = value;
        HasValueChanged = true;
      }
    }

    public AccessConditionBase AccessCondition
    {
      get { return m_AccessCondition; }
      set { m_AccessCondition = value; }
    }

    public bool CanWrite
    {
      get { return m_CanWrite; }
    }

    public bool CanRead
    {
      get { return m_CanRead; }
    }

    public bool HasValue
    {
      get { return string.IsNullOrEmpty(Value) ? false : true; }
    }

    public bool HasValueChanged
    {
      get { return m_HasValueChanged; }
      private set { m_HasValueChanged = value; }
    }

    public bool IsValueValid
    {
      // True only when the value is non-empty and exactly MifareConfiguration.BLOC_SIZE_CHAR
      // characters long.
      get { if ((!string.IsNullOrEmpty(Value)) && (Value.Length == MifareConfiguration.BLOC_SIZE_CHAR)) return true; return false; }
    }


    /// <summary>
    /// Builds the command only and does not send it. Frame order is key number, key data, block
    /// number, then _HexValue.
    /// </summary>
    public CommandBase Write(Key _Key, int _SectorNumber, string _HexValue)
    {
      // Only the manufacturer block is refused here. CanWrite is not consulted.
      if (BlockType == EnumBlockType.ManufactoryBlock)
        throw new InvalidAccessException();

      var lCommand = new MifareCommand("0001", EnumCommandType.StandardCommand);
      var lCommandInstance = lCommand;

      var lList = new System.Collections.Generic.List<int>();
      lList.Add(Number);

      lCommandInstance.BlockNr(lList);
      lCommand.Key = _Key.KeyValue("");

      lCommand.CheckCollision(true);
      lCommand.CheckFirstByte(false);

      lCommand.SectorNr(_SectorNumber);

      var lLstMesg1 = lCommand.messageFrame();
      char lVar = _Key.KeyNr();
      lLstMesg1.Add(lVar.ToString());//1 Char



      // KeyCmd sends the key value inline, KeyEeprom sends the sector number as text, and KeyTemp
      // sends a single NUL character. Any other mode throws.
      switch (_Key.KeyMod())
      {
        case EnumKeyMode.KeyCmd:
          {
            lCommand.messageFrame().Add(_Key.KeyValue(""));
            break;
          }
        case EnumKeyMode.KeyEeprom:
          {
            lCommand.messageFrame().Add(_SectorNumber.ToString());
            break;
          }
        case EnumKeyMode.KeyTemp:
          {
            lCommand.messageFrame().Add("\0");
            break;
          }
        default:
          {
            throw new ArgumentOutOfRangeException(nameof(_Key), _Key.KeyMod(), null);
          }
      }

      var lLstMesg2 = lCommand.messageFrame();

      var lBlockNr = Number;
      lLstMesg2.Add(lBlockNr.ToString());//blocknr.

      lCommand.messageFrame().Add(_HexValue);
      // Value is set as soon as the command is built, before any reply from the reader. That can
      // set HasValueChanged if the block already held other data.
      Value = _HexValue;

      return lCommand;
    }

    /// <summary>
    /// Builds the same frame as Write minus the data part, and passes _MustDecode on to the
    /// command.
    /// </summary>
    public CommandBase Read(Key _Key, int _SectorNumber, bool _MustDecode = false)
    {
      var lCommand = new MifareCommand("0003", EnumCommandType.StandardCommand);
      var lCommandInstance = lCommand;

      var lList = new System.Collections.Generic.List<int>();
      lList.Add(Number);

      lCommandInstance.BlockNr(lList);
      lCommand.Key = _Key.KeyValue("");

      lCommand.CheckCollision(true);
      lCommand.CheckFirstByte(false);

      lCommand.SectorNr(_SectorNumber);

      lCommand.MustDecode(_MustDecode);

      var lLstMesg = lCommand.messageFrame();
      char lVar = _Key.KeyNr();
      lLstMesg.Add(lVar.ToString());//1 Char


      switch (_Key.KeyMod())
      {
        case EnumKeyMode.KeyCmd:
          {
            lCommand.messageFrame().Add(_Key.KeyValue(""));
            break;
          }
        case EnumKeyMode.KeyEeprom:
          {
            lCommand.messageFrame().Add(_SectorNumber.ToString());
            break;
          }
        case EnumKeyMode.KeyTemp:
          {
            lCommand.messageFrame().Add("\0");
            break;
          }
        default:
          {
            throw new ArgumentOutOfRangeException(nameof(_Key), _Key.KeyMod(), null);
          }
      }

      var lLstMesg2 = lCommand.messageFrame();

      var lBlockNr = Number;
      lLstMesg2.Add(lBlockNr.ToString());//blocknr.

      return lCommand;
    }

    public CommandBase InitZero(Key _Key, int _SectorNumber)
    {
      // Passes only when the block type's integer value shares a bit with
      // DataIncrementableDecrementable. Otherwise it throws InvalidAccessException.
      if (((int)BlockType & (int)EnumConditionMode.DataIncrementableDecrementable) == 0)
        throw new InvalidAccessException();

      // Builds a string of BLOC_SIZE_CHAR NUL characters, so the written value passes the
      // IsValueValid length test.
      string lHexValue = string.Join("", Enumerable.Repeat("\0", MifareConfiguration.BLOC_SIZE_CHAR));

      return Write(_Key, _SectorNumber, lHexValue);
    }
  }
}
