using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.DNCLib.Part.Data
{
  /// <summary>
  /// Members the DNC text parsers and writers (Part.Parser, Part.Writer, DNCFile) use on a program:
  /// a program of a DNC text file is one channel (path, ISO code, '#' comments and the offsets of
  /// the part and tool blocks, all kept by its ProgramChannel) plus the tool articles of that path,
  /// kept in a ToolCatalog. None of them is written to XML; the PTO format keeps channels and
  /// catalogs in their own elements.
  /// </summary>
  public partial class Program
  {
    private ToolCatalog m_PathToolCatalog;

    /// <summary>
    /// Axes of the machine the parts are edited for, set by the program; a new tool starts active
    /// only when the machine has a Y axis.
    /// </summary>
    public static MachineAxes CurrentMachineAxes { get; set; }

    public class MachineAxes
    {
      public Axis Y { get; set; }
    }

    /// <summary>
    /// The channels of the program, as the PTO writer walks them.
    /// </summary>
    [XmlIgnore]
    public ObservableTrackableCollection<ProgramChannel> Programs => ProgramChannels;

    /// <summary>
    /// The channel holding the program text; created on first use for a program read from a DNC
    /// text file.
    /// </summary>
    internal ProgramChannel TextChannel
    {
      get
      {
        if (m_ProgramChannels.Count == 0)
        {
          m_ProgramChannels.Add(new ProgramChannel { Program = this });
        }
        return m_ProgramChannels[0];
      }
    }

    private ToolCatalog PathToolCatalog
    {
      get
      {
        if (m_PathToolCatalog == null)
        {
          m_PathToolCatalog = new ToolCatalog();
          m_PathToolCatalog.InitializeTrackable(this.CommandManager);
        }
        return m_PathToolCatalog;
      }
    }

    [XmlIgnore]
    public int Path
    {
      get => TextChannel.Path;
      set
      {
        TextChannel.Path = value;
        PathToolCatalog.Path = value;
      }
    }

    [XmlIgnore]
    public string ISOCode
    {
      get => TextChannel.ISOCode;
      set => TextChannel.ISOCode = value;
    }

    [XmlIgnore]
    public string OriginalText
    {
      get => TextChannel.OriginalText;
      set => TextChannel.OriginalText = value;
    }

    [XmlIgnore]
    internal List<Match> SharpComments => TextChannel.SharpComments;

    [XmlIgnore]
    internal int PartInfoIndex
    {
      get => TextChannel.PartInfoIndex;
      set => TextChannel.PartInfoIndex = value;
    }

    [XmlIgnore]
    internal int ToolIndex
    {
      get => TextChannel.ToolIndex;
      set => TextChannel.ToolIndex = value;
    }

    [XmlIgnore]
    public ObservableTrackableCollection<ToolArticle> ToolArticles
    {
      get => PathToolCatalog.ToolArticles;
      set => PathToolCatalog.ToolArticles = value;
    }

    public List<CodeLine> GetSynchroLines()
    {
      return TextChannel.GetSynchroLines();
    }

    public void UptadeToolArticle(ObservableCollection<ToolArticle> _ToolArticles)
    {
      PathToolCatalog.UptadeToolArticle(_ToolArticles);
    }

    public void AddToolArticle(ToolArticle _ToolArticle, ToolArticle _ToolArticleBefore)
    {
      PathToolCatalog.AddToolArticle(_ToolArticle, _ToolArticleBefore);
    }
  
    // Members the Part.ISO parsers and writers use: the program read from a machine ISO file has
    // its channels, the units it was saved in and a version; ProgramName is the program name.

    [XmlIgnore]
    public ObservableTrackableCollection<ProgramChannel> Channels { get => ProgramChannels; set => ProgramChannels = value; }

    [XmlIgnore]
    public ObservableTrackableCollection<ProgramChannel> ProgramChannel => ProgramChannels;

    [XmlIgnore]
    public string ProgramName
    {
      get => Name;
      set => Name = value;
    }

    [XmlIgnore]
    public bool SavedInCentimeter { get; set; }

    [XmlIgnore]
    public bool SavedInVolume { get; set; }

    [XmlIgnore]
    public bool SavedInDegree { get; set; }

    [XmlIgnore]
    public string Version { get; set; } = string.Empty;
}
}
