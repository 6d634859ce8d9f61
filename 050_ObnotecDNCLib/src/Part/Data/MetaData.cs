/*
 * Stores descriptive data about a program file, with each value serialized as an XML element. The
 * properties with backing fields raise PropertyChanged on every assignment, even when the value is
 * unchanged, while the three activation auto-properties raise nothing. Clone builds a new instance
 * and copies all ten values across.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.DNCLib.Part.Data
{
  public partial class MetaData : INotifyPropertyChanged, ICloneable
  {
    #region Constructor
    /// <summary>
    /// Author starts as the current operating-system user name. The activation auto-properties keep
    /// their type defaults: an empty Guid, a null path and false. LastActivatedDateTime starts at
    /// DateTime.MinValue.
    /// </summary>
    public MetaData()
    {
      Author = Environment.UserName;
      CreatedTisisVersion = "";
      LastModifiedUser = "";
      LastModifiedTisisVersion = "";
      LastActivatedDateTime = DateTime.MinValue;
      PTOFileSize = 3140;
      StartAtBlock = false;
    }
    #endregion


    #region Properties
    private string m_Author;

    [XmlElement]
    public string Author
    {
      get => m_Author;
      set
      {
        m_Author = value;
        OnPropertyChanged(nameof(Author));
      }
    }


    private string m_CreatedTisisVersion;

    [XmlElement]
    public string CreatedTisisVersion
    {
      get => m_CreatedTisisVersion;
      set
      {
        m_CreatedTisisVersion = value;
        OnPropertyChanged(nameof(CreatedTisisVersion));
      }
    }


    private string m_LastModifiedUser;

    [XmlElement]
    public string LastModifiedUser
    {
      get => m_LastModifiedUser;
      set
      {
        m_LastModifiedUser = value;
        OnPropertyChanged(nameof(LastModifiedUser));
      }
    }

    private string m_LastModifiedTisisVersion;

    [XmlElement]
    public string LastModifiedTisisVersion
    {
      get => m_LastModifiedTisisVersion;
      set
      {
        m_LastModifiedTisisVersion = value;
        OnPropertyChanged(nameof(LastModifiedTisisVersion));
      }
    }


    private DateTime m_LastActivatedDateTime;

    [XmlElement]
    public DateTime LastActivatedDateTime
    {
      get => m_LastActivatedDateTime;
      set
      {
        m_LastActivatedDateTime = value;
        OnPropertyChanged(nameof(LastActivatedDateTime));
      }
    }


    private long m_PTOFileSize;

    [XmlElement]
    public long PTOFileSize
    {
      get => m_PTOFileSize;
      set
      {
        m_PTOFileSize = value;
        OnPropertyChanged(nameof(PTOFileSize));
      }
    }


    /// <summary>
    /// These three auto-properties skip OnPropertyChanged, so bound listeners are not told when
    /// they change.
    /// </summary>
    [XmlElement]
    public Guid ActivationSourceID
    {
      get;
      set;   
    }

    [XmlElement]
    public string ActivationSourcePath
    {
      get;
      set;
    }

    [XmlElement]
    public bool IsActivatedProgram
    {
      get;
      set;
    }

    private bool m_StartAtBlock;

    [XmlElement]
    public bool StartAtBlock
    {
      get => m_StartAtBlock;
      set
      {
        m_StartAtBlock = value;
        OnPropertyChanged(nameof(StartAtBlock));
      }
    }

    #region ICloneable
    /// <summary>
    /// The constructor's defaults, including Author taken from the current user, are all
    /// overwritten by the copied values; the PropertyChanged events raised along the way reach no
    /// handlers, because the new object has no subscribers yet.
    /// </summary>
    public object Clone()
    {
      MetaData _clonedObj = new MetaData();
      _clonedObj.ActivationSourceID = this.ActivationSourceID;
      _clonedObj.ActivationSourcePath = this.ActivationSourcePath;
      _clonedObj.IsActivatedProgram = this.IsActivatedProgram;
      _clonedObj.Author = this.Author;
      _clonedObj.CreatedTisisVersion = this.CreatedTisisVersion;
      _clonedObj.LastModifiedUser = this.LastModifiedUser;
      _clonedObj.LastModifiedTisisVersion = this.LastModifiedTisisVersion;
      _clonedObj.LastActivatedDateTime = this.LastActivatedDateTime;
      _clonedObj.PTOFileSize = this.PTOFileSize;
      _clonedObj.StartAtBlock = this.StartAtBlock;
      return _clonedObj;
    }
    #endregion
    #endregion

    #region INotifyPropertyChanged
    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The handler is copied to a local before the null check, so a subscriber removed on another
    /// thread between the check and the call cannot cause a NullReferenceException. Every caller
    /// here passes nameof explicitly, so CallerMemberName only supplies the name when the argument
    /// is omitted.
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      PropertyChangedEventHandler handler = PropertyChanged;
      handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }
    #endregion


  }
}
