// The readers the MRU list builds its part previews with: a PTO part file (PartFile.LoadFromFile, the
// PTO parser) and the parser of a program file (DNCParserFactory.GetParserForFile).
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.TISIS.MRU
{
    internal static class PartDocumentFactory
    {
        public static PartFile CreateDocument(string _FileName)
        {
            return PartFile.LoadFromFile(null, _FileName);
        }
    }

    internal static class ParserFactory
    {
        public static DNCParserBase CreateParser(string _FileName)
        {
            return DNCParserFactory.GetParserForFile(_FileName);
        }
    }
}
