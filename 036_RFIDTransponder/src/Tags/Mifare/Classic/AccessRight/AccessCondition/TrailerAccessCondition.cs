using System.Collections;
using System.Collections.Generic;

namespace RFID.Transponder.Tags.Mifare.Classic.AccessRight.AccessCondition
{
  /// <summary>
  /// States which key may read and write key A, the access bytes and key B of a sector trailer.
  /// A new instance holds the transport configuration (key A may do everything but read the
  /// keys).
  /// </summary>
  public sealed class TrailerAccessCondition : AccessConditionBase
  {
    public TrailerAccessCondition ()
    {
      AcceptedKeyARead        = EnumKeyAccessCondition.Null;
      AcceptedKeyAWrite       = EnumKeyAccessCondition.KEY_A;
      AcceptedAccessBitsWrite = EnumKeyAccessCondition.KEY_A;
      AcceptedKeyBRead        = EnumKeyAccessCondition.KEY_A;
      AcceptedKeyBWrite       = EnumKeyAccessCondition.KEY_A;
    }

    public EnumKeyAccessCondition AcceptedKeyARead { get; set; }
    public EnumKeyAccessCondition AcceptedKeyAWrite { get; set; }
    public EnumKeyAccessCondition AcceptedAccessBitsWrite { get; set; }
    public EnumKeyAccessCondition AcceptedKeyBRead { get; set; }
    public EnumKeyAccessCondition AcceptedKeyBWrite { get; set; }

    /// <summary>
    /// Bits C1 C2 C3 of the condition, or null when it is none of the table.
    /// </summary>
    public BitArray             CBits => FindMatchingTemplate ();

    public void                 SetCBits (BitArray _Bits)
    {
      Initialize (_Bits);
    }

    /// <summary>
    /// The access conditions of a Mifare Classic sector trailer. Key A is never readable. C1 C2 C3
    /// = 1 1 1 grants the same as 1 1 0 and is read as 1 1 0.
    /// </summary>
    protected override void     InitializeTemplates ()
    {
      m_Templates = new Dictionary <AccessConditionBase, BitArray> ();
      Add (EnumKeyAccessCondition.KEY_A, EnumKeyAccessCondition.Null,  EnumKeyAccessCondition.KEY_A, EnumKeyAccessCondition.KEY_A, false, false, false);
      Add (EnumKeyAccessCondition.Null,  EnumKeyAccessCondition.Null,  EnumKeyAccessCondition.KEY_A, EnumKeyAccessCondition.Null,  false, true,  false);
      Add (EnumKeyAccessCondition.KEY_B, EnumKeyAccessCondition.Null,  EnumKeyAccessCondition.Null,  EnumKeyAccessCondition.KEY_B, true,  false, false);
      Add (EnumKeyAccessCondition.Null,  EnumKeyAccessCondition.Null,  EnumKeyAccessCondition.Null,  EnumKeyAccessCondition.Null,  true,  true,  false);
      Add (EnumKeyAccessCondition.KEY_A, EnumKeyAccessCondition.KEY_A, EnumKeyAccessCondition.KEY_A, EnumKeyAccessCondition.KEY_A, false, false, true);
      Add (EnumKeyAccessCondition.KEY_B, EnumKeyAccessCondition.KEY_B, EnumKeyAccessCondition.Null,  EnumKeyAccessCondition.KEY_B, false, true,  true);
      Add (EnumKeyAccessCondition.Null,  EnumKeyAccessCondition.KEY_B, EnumKeyAccessCondition.Null,  EnumKeyAccessCondition.Null,  true,  false, true);
    }

    private void                Add (EnumKeyAccessCondition _KeyAWrite, EnumKeyAccessCondition _AccessBitsWrite, EnumKeyAccessCondition _KeyBRead, EnumKeyAccessCondition _KeyBWrite, bool _C1, bool _C2, bool _C3)
    {
      var                       template = new TrailerAccessCondition ();
      template.AcceptedKeyARead        = EnumKeyAccessCondition.Null;
      template.AcceptedKeyAWrite       = _KeyAWrite;
      template.AcceptedAccessBitsWrite = _AccessBitsWrite;
      template.AcceptedKeyBRead        = _KeyBRead;
      template.AcceptedKeyBWrite       = _KeyBWrite;
      m_Templates.Add (template, new BitArray (new[] { _C1, _C2, _C3 }));
    }

    public override bool        Equals (AccessConditionBase _Other)
    {
      var                       access = _Other as TrailerAccessCondition;
      if (access == null)
        return false;

      if (ReferenceEquals (this, _Other))
        return true;

      return AcceptedKeyARead == access.AcceptedKeyARead
          && AcceptedKeyAWrite == access.AcceptedKeyAWrite
          && AcceptedAccessBitsWrite == access.AcceptedAccessBitsWrite
          && AcceptedKeyBRead == access.AcceptedKeyBRead
          && AcceptedKeyBWrite == access.AcceptedKeyBWrite;
    }

    public override bool        Equals (object _Obj)
    {
      if (_Obj == null)
        return false;

      if (ReferenceEquals (this, _Obj))
        return true;

      if (_Obj.GetType () == GetType ())
        return Equals ((TrailerAccessCondition) _Obj);
      return false;
    }

    public override int         GetHashCode ()
    {
      unchecked
      {
        var                     hashCode = (int) AcceptedKeyARead;
        hashCode = (hashCode * 397) ^ (int) AcceptedKeyAWrite;
        hashCode = (hashCode * 397) ^ (int) AcceptedAccessBitsWrite;
        hashCode = (hashCode * 397) ^ (int) AcceptedKeyBRead;
        hashCode = (hashCode * 397) ^ (int) AcceptedKeyBWrite;
        return    hashCode;
      }
    }

    protected override void     Initialize (AccessConditionBase _Access)
    {
      var                       access = _Access as TrailerAccessCondition;
      if (access == null)
        return;
      AcceptedKeyARead        = access.AcceptedKeyARead;
      AcceptedKeyAWrite       = access.AcceptedKeyAWrite;
      AcceptedAccessBitsWrite = access.AcceptedAccessBitsWrite;
      AcceptedKeyBRead        = access.AcceptedKeyBRead;
      AcceptedKeyBWrite       = access.AcceptedKeyBWrite;
      Application = access.Application;
    }
  }
}
