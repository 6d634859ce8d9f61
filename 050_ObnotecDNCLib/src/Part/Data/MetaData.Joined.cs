using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Path of the file the part was opened from, compared by PartFile.IsSameOpenedPartFile; set by
    /// the program that opens the file, not saved.
    /// </summary>
    public partial class MetaData
    {
        [XmlIgnore]
        public string FilePath { get; set; }
    }
}
