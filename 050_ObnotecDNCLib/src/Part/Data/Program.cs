/*
 * Models a part program as a change-tracked object whose settings are XML attributes and which
 * holds a nested, tracked collection of channels. Each property setter passes the name, old value
 * and new value to the inherited AssignProperty, and setting Name also derives Number from the
 * first run of digits in the name. InitializeTrackable and the ProgramChannels setter both hand
 * the command manager down to the collection and to every channel in it. Clone copies each channel
 * and re-parents the copy to the new program.
 */
using System;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;
using System.Text.RegularExpressions;

namespace Obnotec.DNCLib.Part.Data
{
  public partial class Program : TrackableBase, ICloneable
  {
    /// <summary>
    /// Fields are set directly, so no AssignProperty calls happen during construction; m_UUID stays
    /// null and IsUserDefined stays false.
    /// </summary>
    public Program() : base()
    {
      m_Name = string.Empty;
      m_Comment = string.Empty;
      m_Number = 0;
      m_ProgramChannels = new ObservableTrackableCollection<ProgramChannel>();
      m_MainProgram = false;
      m_FirstProgram = false;
      m_AllowEndCycle = false;
      m_IsoCodeOnly = false;
      m_EnergyOptimization = false;
      m_ContinuousMode = false;
    }

    /// <summary>
    /// Matches each run of one or more digits; the field is static, so one instance serves every
    /// program.
    /// </summary>
    private static readonly Regex s_ProgramNumberRegex = new Regex(@"[\d]+");

    /// <summary>
    /// Base initialization runs first, then the channel collection and every channel already in it
    /// receive the manager; channels added after this call are not reached by this loop.
    /// </summary>
    public override void InitializeTrackable(CommandManager _CommandManager)
    {
      base.InitializeTrackable(_CommandManager);
      m_ProgramChannels.InitializeTrackable(_CommandManager);
      foreach (ProgramChannel _SubItem in m_ProgramChannels)
      {
        _SubItem.InitializeTrackable(this.CommandManager);
      }
    }

    #region Properties

    private string m_Name;

    [XmlAttribute]
    public string Name
    {
      get => m_Name;
      set
      {
        string _OldValue = m_Name;
        m_Name = value;

        // Null or empty names skip the parse and leave Number unchanged, and names with no digits
        // leave it unchanged too.
        if (!string.IsNullOrEmpty(value))
        {
          MatchCollection _Matches = s_ProgramNumberRegex.Matches(value);
          if (_Matches.Count > 0)
          {
            // Leading zeros are trimmed and an all-zero run is padded back to "0". For example,
            // "P0100" gives "100" and Number 100, "P000" gives "0" and Number 0, and "P0010A5"
            // uses only the first run, giving 10. A run beyond the int range makes int.Parse throw
            // OverflowException. Number's own AssignProperty runs before the one for Name.
            Number = int.Parse(_Matches[0].Value.TrimStart(new char[] { '0' }).PadLeft(1, '0'));
          }
        }
        AssignProperty(nameof(Name), _OldValue, value);
      }
    }


    private string m_Comment;

    [XmlAttribute]
    public string Comment
    {
      get => m_Comment;
      set
      {
        string _OldValue = m_Comment;
        m_Comment = value;
        AssignProperty(nameof(Comment), _OldValue, value);
      }
    }


    private int m_Number;

    [XmlAttribute]
    public int Number
    {
      get => m_Number;
      set
      {
        int _OldValue = m_Number;
        m_Number = value;
        AssignProperty(nameof(Number), _OldValue, value);
      }
    }


    private bool m_MainProgram;

    [XmlAttribute]
    public bool MainProgram
    {
      get => m_MainProgram;
      set
      {
        bool _OldValue = m_MainProgram;
        m_MainProgram = value;
        AssignProperty(nameof(MainProgram), _OldValue, value);
      }
    }

    private bool m_FirstProgram;

    [XmlAttribute]
    public bool FirstProgram
    {
      get => m_FirstProgram;
      set
      {
        bool _OldValue = m_FirstProgram;
        m_FirstProgram = value;
        AssignProperty(nameof(FirstProgram), _OldValue, value);
      }
    }


    private bool m_AllowEndCycle;

    [XmlAttribute]
    public bool AllowEndCycle
    {
      get => m_AllowEndCycle;
      set
      {
        bool _OldValue = m_AllowEndCycle;
        m_AllowEndCycle = value;
        AssignProperty(nameof(AllowEndCycle), _OldValue, value);
      }
    }

    private bool m_IsoCodeOnly;

    [XmlAttribute]
    public bool IsoCodeOnly
    {
      get => m_IsoCodeOnly;
      set
      {
        bool _OldValue = m_IsoCodeOnly;
        m_IsoCodeOnly = value;
        AssignProperty(nameof(IsoCodeOnly), _OldValue, value);
      }
    }


    private bool m_EnergyOptimization;

    [XmlAttribute]
    public bool EnergyOptimization
    {
      get => m_EnergyOptimization;
      set
      {
        bool _OldValue = m_EnergyOptimization;
        m_EnergyOptimization = value;
        AssignProperty(nameof(EnergyOptimization), _OldValue, value);
      }
    }

    private bool m_ContinuousMode;
    [XmlAttribute]
    public bool ContinuousMode
    {
      get => m_ContinuousMode;
      set
      {
        bool _OldValue = m_ContinuousMode;
        m_ContinuousMode = value;
        AssignProperty(nameof(ContinuousMode), _OldValue, value);
      }
    }


    private string m_UUID;

    [XmlAttribute]
    public string UUID
    {
      get => m_UUID;
      set
      {
        string _OldValue = m_UUID;
        m_UUID = value;
        AssignProperty(nameof(UUID), _OldValue, value);
      }
    }


    // Nicht im Xml enthalten
    private bool m_IsUserDefined;

    /// <summary>
    /// The setter skips AssignProperty and Clone does not copy this value, so a clone starts with
    /// false.
    /// </summary>
    [XmlIgnore]
    public bool IsUserDefined
    {
      get => m_IsUserDefined;
      set => m_IsUserDefined = value;
    }


    private ObservableTrackableCollection<ProgramChannel> m_ProgramChannels;

    [XmlArray("ProgramChannels"), XmlArrayItem("ProgramChannel")]
    public ObservableTrackableCollection<ProgramChannel> ProgramChannels
    {
      get => m_ProgramChannels;
      set
      {
        var oldValue = m_ProgramChannels;
        m_ProgramChannels = value;
        // A null value throws here. The incoming collection and every item in it receive this
        // program's command manager before AssignProperty is called.
        m_ProgramChannels.InitializeTrackable(this.CommandManager);
        foreach (ProgramChannel _SubItem in m_ProgramChannels)
        {
          _SubItem.InitializeTrackable(this.CommandManager);
        }
        AssignProperty(nameof(ProgramChannels), oldValue, value);
      }
    }

    #region ICloneable
    public object Clone()
    {
      // Name is assigned before Number, so the Number the Name setter parses from the name's
      // digits is replaced by the original Number.
      Program _clonedObj = new Program();
      _clonedObj.Name = Name;
      _clonedObj.Number = Number;
      _clonedObj.Comment = Comment;
      _clonedObj.MainProgram = MainProgram;
      _clonedObj.IsoCodeOnly = IsoCodeOnly;
      _clonedObj.EnergyOptimization = EnergyOptimization;
      _clonedObj.FirstProgram = FirstProgram;
      _clonedObj.AllowEndCycle = AllowEndCycle;
      _clonedObj.ContinuousMode = ContinuousMode;
      // The UUID is copied unchanged, so the original and the clone carry the same identifier.
      _clonedObj.UUID = UUID;
      // Each channel is copied by its own Clone, its Parent is set to the new program, and the
      // copy is added to the clone's collection created by the constructor.
      foreach (ProgramChannel _SubItem in m_ProgramChannels)
      {
        ProgramChannel _SubItemClone = (ProgramChannel)_SubItem.Clone();
        _SubItemClone.Parent = _clonedObj;
        _clonedObj.ProgramChannels.Add(_SubItemClone);
      }
      return _clonedObj;
    }
    #endregion
    #endregion
  }
}
