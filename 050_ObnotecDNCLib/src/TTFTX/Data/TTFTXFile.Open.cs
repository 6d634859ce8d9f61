// The main program's TTFTX import opens a file as TTFTXFile.OpenFile(name): the TTFTX parser.
namespace Obnotec.DNCLib.TTFTX.Data
{
    public partial class TTFTXFile
    {
        /// <summary>Reads the TTFTX file (TTFTXParser.Parse).</summary>
        public static TTFTXFile OpenFile(string _FileName)
        {
            return TTFTXParser.Parse(_FileName);
        }
    }
}
