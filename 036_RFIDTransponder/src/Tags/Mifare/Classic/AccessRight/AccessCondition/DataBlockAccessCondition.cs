/*
 * Describes a data block condition as four key settings: decrement, increment, read and write.
 * Equality and hashing cover exactly those four, so instances work as template keys in the base
 * class table. Initialize copies the settings from a template key chosen by the base class.
 */
namespace RFID.Transponder.Tags.Mifare.Classic.AccessRight.AccessCondition
{
  public sealed partial class DataBlockAccessCondition : AccessConditionBase   
  {
    private EnumKeyAccessCondition                                              m_Decrement;
    private EnumKeyAccessCondition                                              m_Increment;
    private EnumKeyAccessCondition                                              m_Read;
    private EnumKeyAccessCondition                                              m_Write;

    public DataBlockAccessCondition ()
    {
      // A new instance starts with all four settings at KeyB. A fresh object can match a template
      // without being configured.
      Decrement = EnumKeyAccessCondition.KeyB;
      Write     = EnumKeyAccessCondition.KeyB;
      Read      = EnumKeyAccessCondition.KeyB;
      Increment = EnumKeyAccessCondition.KeyB;
    }

    /// <summary>
    /// Application is not compared, so two conditions differing only in Application are equal.
    /// Non-data-block arguments, including null, return false.
    /// </summary>
    public override bool        Equals (AccessConditionBase _Other)
    {
      var                       access = _Other as DataBlockAccessCondition;
      if (access == null)
        return false;

      if (ReferenceEquals (this, _Other))
        return true;

      if (Decrement == access.Decrement)
      {
        if (Increment == access.Increment)
        {
          if (Read == access.Read)
          {
            return Write == access.Write;
          }
        }
      }
      return false;
    }

    public override bool        Equals (object _Obj)
    {
      if (_Obj == null)
        return false;
      
      if (ReferenceEquals (this, _Obj))
        return true;
      
      // The exact-type check matches the cast here because the class is sealed.
      if (_Obj.GetType () == GetType ())
        return Equals ((DataBlockAccessCondition) _Obj);
      return false;
    }

    /// <summary>
    /// Hashes the same four fields Equals compares, keeping equal conditions in the same dictionary
    /// bucket. For example, if the enums cast to 1, 2, 0, 0, the hash is 1*397^2=399, then
    /// 399*397=158403, then 158403*397=62885991. Unchecked lets large products wrap instead of
    /// throwing.
    /// </summary>
    public override int         GetHashCode ()
    {
      unchecked
      {
        var                     hashCode = (int) Decrement;
        hashCode = (hashCode * 397) ^ (int) Increment;
        hashCode = (hashCode * 397) ^ (int) Read;
        hashCode = (hashCode * 397) ^ (int) Write;
        return    hashCode;
      }
    }

    public EnumKeyAccessCondition       Decrement
    {
      get
      {
        return m_Decrement;
      }
      set
      {
        m_Decrement = value;
      }
    }

    /// <summary>
    /// Transfer and Restore have no field of their own. Both always report Decrement and change only
    /// through it.
    /// </summary>
    public EnumKeyAccessCondition       Transfer
    {
      get
      {
        return Decrement;
      }
    }

    public EnumKeyAccessCondition       Restore
    {
      get
      {
        return Decrement;
      }
    }

    public EnumKeyAccessCondition       Increment
    {
      get
      {
        return m_Increment;
      }
      set
      {
        m_Increment = value;
      }
    }

    public EnumKeyAccessCondition       Read
    {
      get
      {
        return m_Read;
      }
      set
      {
        m_Read = value;
      }
    }

    public EnumKeyAccessCondition       Write
    {
      get
      {
        return m_Write;
      }
      set
      {
        m_Write = value;
      }
    }

    /// <summary>
    /// Called by the base Initialize(BitArray) with a matching template key. A key of another type
    /// is ignored and leaves this instance unchanged.
    /// </summary>
    protected override void             Initialize (AccessConditionBase _Access)
    {
      var                       access = _Access as DataBlockAccessCondition;
      if (access == null)
        return;
      Decrement = access.Decrement;
      Increment = access.Increment;
      Read      = access.Read;
      Write     = access.Write;
      // Application is copied as well, through its protected setter.
      Application = access.Application;
    }
  }
}
