// Reading a work program file as the document tool manager imports its tools
// (DocumentToolManager.ArticleOrderByPosition.cs: WorkProgramDocument.ReadTIWXFile / Translate): the TIWX container and the
// ISO program it carries.
using Obnotec.DNCLib.TIWX.Data;

namespace Obnotec.TISIS.Document
{
    public partial class WorkProgramDocument
    {
        /// <summary>The TIWX container stored in the file (<see cref="TIWXFile.OpenFromFile"/>).</summary>
        public static TIWXFile ReadTIWXFile(string _FileName)
        {
            return TIWXFile.OpenFromFile(_FileName);
        }

        /// <summary>The ISO program the container carries (<see cref="TIWXFile.Content"/>).</summary>
        public static string Translate(TIWXFile _File)
        {
            return _File.Content;
        }
    }
}
