// The names the work program document reads and writes its TIWX container
// by: Content (the program text, TipContent), OpenFromFile / SaveToFile (TIWXParser /
// TIWXWriter) and ToJSON (the container's serialized text, as TIWXWriter writes it, so a copy
// reads back with the same parser).
using System.Xml.Serialization;

namespace Obnotec.DNCLib.TIWX.Data
{
    public partial class TIWXFile
    {
        [XmlIgnore]
        public string Content
        {
            get { return TipContent; }
            set { TipContent = value; }
        }

        public static TIWXFile OpenFromFile(string _FileName)
        {
            return TIWXParser.Parse(_FileName);
        }

        public void SaveToFile(string _FileName)
        {
            TIWXWriter.WriteToFile(this, _FileName);
        }

        public string ToJSON()
        {
            return TIWXWriter.WriteToString(this);
        }
    }
}
