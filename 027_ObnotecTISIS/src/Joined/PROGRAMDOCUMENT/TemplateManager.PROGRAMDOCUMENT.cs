// The parser lookup and program parsing the document tool manager reads tool
// catalogs with (DocumentToolManager.ArticleOrderByPosition.cs), joined to DNCParserManager.
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>Gives the parser of a machine type (<see cref="DNCParserManager.GetParser"/>).</summary>
    public static class TemplateManager
    {
        public static DNCParserBase ObtName(EnumMachineType _MachineType)
        {
            return DNCParserManager.GetParser(_MachineType);
        }
    }

    public static class DNCParserProgramExtensions
    {
        extension(DNCParserBase _Parser)
        {
            /// <summary>Parses a program text into the part (<see cref="DNCParserManager.GetProgramFromString"/>).</summary>
            public Program ParsingProgram(PartFile _PartFile, string _Content) => DNCParserManager.GetProgramFromString(_Parser, _PartFile, _Content);
        }
    }
}
