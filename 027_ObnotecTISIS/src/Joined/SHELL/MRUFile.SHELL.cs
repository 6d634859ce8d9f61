// Names the MRU store and the recent-files tile use for the entry's declared members.
using System.Xml.Serialization;
using Obnotec.DNCLib.Part.Data;
namespace Obnotec.TISIS.MRU
{
  public partial class MRUFile
  {
    /// <summary>The path of the recent file (FilePath).</summary>
    [XmlIgnore]
    public string File
    {
      get => this.FilePath; set => this.FilePath = value;
    }

    /// <summary>Keeps the part read from the file with the entry (PartFile).</summary>
    public void SetPartFile(PartFile _PartFile)
    {
      this.PartFile = _PartFile;
    }
  }
}
