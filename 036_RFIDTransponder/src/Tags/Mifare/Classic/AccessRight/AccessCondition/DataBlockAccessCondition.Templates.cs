using System.Collections;
using System.Collections.Generic;

namespace RFID.Transponder.Tags.Mifare.Classic.AccessRight.AccessCondition
{
  public sealed partial class DataBlockAccessCondition
  {
    /// <summary>
    /// The eight access conditions of a Mifare Classic data block and their bits C1 C2 C3
    /// (read, write, increment, decrement/transfer/restore).
    /// </summary>
    protected override void     InitializeTemplates ()
    {
      m_Templates = new Dictionary <AccessConditionBase, BitArray> ();
      Add (EnumKeyAccessCondition.KEY_AB, EnumKeyAccessCondition.KEY_AB, EnumKeyAccessCondition.KEY_AB, EnumKeyAccessCondition.KEY_AB, false, false, false);
      Add (EnumKeyAccessCondition.KEY_AB, EnumKeyAccessCondition.Null,   EnumKeyAccessCondition.Null,   EnumKeyAccessCondition.Null,   false, true,  false);
      Add (EnumKeyAccessCondition.KEY_AB, EnumKeyAccessCondition.KEY_B,  EnumKeyAccessCondition.Null,   EnumKeyAccessCondition.Null,   true,  false, false);
      Add (EnumKeyAccessCondition.KEY_AB, EnumKeyAccessCondition.KEY_B,  EnumKeyAccessCondition.KEY_B,  EnumKeyAccessCondition.KEY_AB, true,  true,  false);
      Add (EnumKeyAccessCondition.KEY_AB, EnumKeyAccessCondition.Null,   EnumKeyAccessCondition.Null,   EnumKeyAccessCondition.KEY_AB, false, false, true);
      Add (EnumKeyAccessCondition.KEY_B,  EnumKeyAccessCondition.KEY_B,  EnumKeyAccessCondition.Null,   EnumKeyAccessCondition.Null,   false, true,  true);
      Add (EnumKeyAccessCondition.KEY_B,  EnumKeyAccessCondition.Null,   EnumKeyAccessCondition.Null,   EnumKeyAccessCondition.Null,   true,  false, true);
      Add (EnumKeyAccessCondition.Null,   EnumKeyAccessCondition.Null,   EnumKeyAccessCondition.Null,   EnumKeyAccessCondition.Null,   true,  true,  true);
    }

    private void                Add (EnumKeyAccessCondition _Read, EnumKeyAccessCondition _Write, EnumKeyAccessCondition _Increment, EnumKeyAccessCondition _Decrement, bool _C1, bool _C2, bool _C3)
    {
      var                       template = new DataBlockAccessCondition ();
      template.Read      = _Read;
      template.Write     = _Write;
      template.Increment = _Increment;
      template.Decrement = _Decrement;
      m_Templates.Add (template, new BitArray (new[] { _C1, _C2, _C3 }));
    }

    /// <summary>
    /// Bits C1 C2 C3 of the condition, or null when it is none of the eight.
    /// </summary>
    public BitArray             CBits => FindMatchingTemplate ();

    public void                 SetCBits (BitArray _Bits)
    {
      Initialize (_Bits);
    }

    public EnumKeyAccessCondition AcceptedKeyCRead
    {
      get { return Read; }
      set { Read = value; }
    }

    public EnumKeyAccessCondition AcceptedKeyCWrite
    {
      get { return Write; }
      set { Write = value; }
    }

    public EnumKeyAccessCondition AcceptedKeyDRead
    {
      get { return Increment; }
      set { Increment = value; }
    }

    public EnumKeyAccessCondition AcceptedKeyDWrite
    {
      get { return Decrement; }
      set { Decrement = value; }
    }
  }
}
