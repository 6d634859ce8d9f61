/*
 * Holds the card type, NDEF message, UUID and configured flag of an ISO 15693 card behind the
 * ICard contract, each as a plain get/set property over its own backing field. The read, write,
 * configure and format operations return Task<bool> but throw NotSupportedException at the call
 * itself, before any task exists. A caller awaiting them therefore sees the exception when the
 * method is called, not when the returned task is awaited.
 */
using System;
using RFID.Transponder.Annotations;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using NdefLibrary.Ndef;

namespace RFID.Transponder.Tags.ISO.ISO15693
{
  public          partial class ISO15693Card : ICard, IDisposable, INotifyPropertyChanged
  {
    private EnumCardType        m_CardType;
    private NdefMessage         m_Tag;
    private string              m_Uuid;
    private bool                m_IsConfigurated;

    public ISO15693Card ()
    {
    }

    public event PropertyChangedEventHandler PropertyChanged;

    public EnumCardType         CardType
    {
      get
      {
        return m_CardType;
      }
      set
      {
        m_CardType = value;
      }
    }
    public NdefMessage          Tag
    {
      get
      {
        return m_Tag;
      }
      set
      {
        m_Tag = value;
      }
    }
    public string               Uuid
    {
      get
      {
        return m_Uuid;
      }
      set
      {
        m_Uuid = value;
      }
    }
    public bool                 IsConfigurated
    {
      get
      {
        return m_IsConfigurated;
      }
      set
      {
        m_IsConfigurated = value;
      }
    }

    /// <summary>
    /// The throw happens synchronously because the method is not async, so a caller that stores the
    /// task and awaits it later still fails at this call.
    /// </summary>
    public Task<bool>           ReadTag ()
    {
      throw new NotSupportedException ();
    }

    public Task<bool>           WriteTag (NdefMessage _Tag)
    {
      throw new NotSupportedException ();
    }

    public Task<bool>           Configurate ()
    {
      throw new NotSupportedException ();
    }

    public Task<bool>           Format            (bool _QuickFormat = false)
    {
      throw new NotSupportedException ();
    }

    public void                 Dispose ()
    {
    }

    /// <summary>
    /// CallerMemberName fills the name of the calling property. The null-conditional invoke skips
    /// raising when no handler is attached.
    /// </summary>
    [NotifyPropertyChangedInvocator]
    protected virtual void      OnPropertyChanged ([CallerMemberName] string _PropertyName = null)
    {
      PropertyChanged?.Invoke (this, new PropertyChangedEventArgs (_PropertyName));
    }
  }
}
