using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using RFID.Transponder.Tags.Mifare.Classic.Keys;

namespace RFID.Transponder.Tags.Mifare.Classic.Memory
{
  /// <summary>
  /// Names under which the rest of the library reads a block, the sector it belongs to, and the
  /// parts of a trailer value.
  /// </summary>
  public partial class Block
  {
    /// <summary>
    /// Sector the block belongs to, once the sector has been set up (Sector.SetupETOKEN).
    /// </summary>
    public Sector Parent { get; set; }

    public int BlockNumber => Number;

    public int PositionOfBlock => Number;

    public int NumBlock => Number;

    /// <summary>
    /// Position of the block in its sector, 0 to 3.
    /// </summary>
    public int AddressInSector => Number % MifareConfiguration.NUMBER_BLOC_BY_SECTOR;

    public bool HasValues => HasValue;

    public bool IsModified => HasValueChanged;

    public bool IsWritable => CanWrite;

    /// <summary>
    /// The hex value of the block.
    /// </summary>
    public string Data => Value;

    public string StringHexa => Value;

    /// <summary>
    /// Key A of the block's sector, or null while the block has no sector.
    /// </summary>
    public Key CurrentKeyA => Parent == null ? null : Parent.KeyA;

    public CommandBase SetValue(Key _Key, int _SectorNumber, string _HexValue)
    {
      return Write(_Key, _SectorNumber, _HexValue);
    }

    public bool EqualsWith(string _Value)
    {
      return string.Equals(Value, _Value);
    }

    /// <summary>
    /// Bytes 0 to 5 of a trailer value: key A.
    /// </summary>
    public byte[] KeyA
    {
      get { return GetValuePart(0, MifareConfiguration.SIZE_KEY_BYTE); }
      set { SetValuePart(0, value); }
    }

    /// <summary>
    /// Bytes 6 to 9 of a trailer value: the access bytes and the general purpose byte.
    /// </summary>
    public byte[] AccessConditions
    {
      get { return GetValuePart(MifareConfiguration.SIZE_KEY_BYTE, MifareConfiguration.SIZE_BYTE_ACCESS_RIGHT); }
      set { SetValuePart(MifareConfiguration.SIZE_KEY_BYTE, value); }
    }

    /// <summary>
    /// Bytes 10 to 15 of a trailer value: key B.
    /// </summary>
    public byte[] KeyB
    {
      get { return GetValuePart(MifareConfiguration.SIZE_KEY_BYTE + MifareConfiguration.SIZE_BYTE_ACCESS_RIGHT, MifareConfiguration.SIZE_KEY_BYTE); }
      set { SetValuePart(MifareConfiguration.SIZE_KEY_BYTE + MifareConfiguration.SIZE_BYTE_ACCESS_RIGHT, value); }
    }

    /// <summary>
    /// Access bytes written into the trailers; the same for every key mode.
    /// </summary>
    public static byte[] GetBlockAccessBits(EnumKeyMode _KeyMode)
    {
      return MifareConfiguration.GetDefaultAccessBits();
    }

    private byte[] ValueBytes()
    {
      return IsValueValid ? Value.ToByteArray() : new byte[MifareConfiguration.BLOC_SIZE_BYTE];
    }

    private byte[] GetValuePart(int _Index, int _Length)
    {
      return ValueBytes().SubArray(_Index, _Length);
    }

    private void SetValuePart(int _Index, byte[] _Part)
    {
      byte[] lBytes = ValueBytes();
      System.Array.Copy(_Part, 0, lBytes, _Index, _Part.Length);
      Value = lBytes.ToHex("");
    }
  }
}
