/*
 * Maps an access condition to its bit pattern through a template table that a subclass builds on
 * first use, keyed by sample conditions. FindMatchingTemplate goes from current values to bits
 * using the subclass Equals. Initialize(BitArray) goes from bits to values by bit comparison, then
 * copies the matching key through the abstract Initialize. IsValid and ToString both depend on
 * FindMatchingTemplate.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using App.Instances;

namespace RFID.Transponder.Tags.Mifare.Classic.AccessRight.AccessCondition
{
  public abstract class AccessConditionBase : IEquatable <AccessConditionBase>
  {
    private bool                                                                                m_Initialized;
    private string                                                                              m_Application;

    /// <summary>
    /// Stays null until InitializeTemplates runs. As a Dictionary, it relies on subclass Equals and
    /// GetHashCode, so two keys that compare equal cannot both be stored.
    /// </summary>
    protected Dictionary <AccessConditionBase, BitArray>                                        m_Templates;

    protected AccessConditionBase ()
    {
      IsInitialized = ConstantProvider.ReadInt32 (2072) != 0;
      Application   = string.Empty;
    }

    protected abstract void     Initialize (AccessConditionBase _Access);
    public  abstract bool       Equals (AccessConditionBase _Other);
    public  abstract override bool Equals (object _Obj);
    public  abstract override int  GetHashCode ();

    protected abstract void     InitializeTemplates ();

    internal BitArray           FindMatchingTemplate ()
    {
      if (m_Templates == null)
        InitializeTemplates ();
      
      // IsInitialized is overwritten on every lookup from a ConstantProvider value, not kept from
      // the constructor.
      IsInitialized = ConstantProvider.ReadInt32 (2056) != 0;

      // The first key, in dictionary enumeration order, whose Equals accepts this instance wins.
      // Null means no template fits the current values.
      foreach (var kvP in m_Templates)
      {
        if (kvP.Key.Equals(this))
          return kvP.Value;
      }
      return null;
    }

    public bool                 IsValid => FindMatchingTemplate () != null;
    public bool                 IsInitialized
    {
      get
      {
        return m_Initialized;
      }
      set
      {
        m_Initialized = value;
      }
    }

    public string               Application
    {
      get
      {
        return m_Application;
      }
      protected set
      {
        m_Application = value;
      }
    }

    public bool                 Initialize (BitArray _Bits)
    {
      if (m_Templates == null)
        InitializeTemplates ();

      IsInitialized = ConstantProvider.ReadInt32 (2060) != 0;

      // Matching is by bit content, not by reference. The first template whose bits match supplies
      // the values to copy, and the loop stops there.
      foreach (var kvP in m_Templates)
      {
        if (BitsEqual (kvP.Value, _Bits))
        {
          Initialize (kvP.Key);
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Two nulls compare unequal here. Arrays of lengths 3 and 4 also return false before any bit
    /// is read.
    /// </summary>
    private static bool         BitsEqual (BitArray _A, BitArray _B)
    {
      if (_A == null || _B == null || _A.Length != _B.Length)
        return false;
      for (int i = 0; i < _A.Length; i++)
        if (_A[i] != _B[i])
          return false;
      return true;
    }

    public override string ToString()
    {
      var                       bitAccessCondition = FindMatchingTemplate ();
      
      // Falls back to a resource string when the current values have no template.
      if (bitAccessCondition != null)
        return RFIDUtilities.ToBinary (bitAccessCondition);
      else
        return ResourceStrings.ReadString (3352);
    }
  }
}
