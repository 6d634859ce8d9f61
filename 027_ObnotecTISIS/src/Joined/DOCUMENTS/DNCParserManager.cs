using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// Picks the ISO parser of a machine type and reads a program with it into a part file, as the
    /// program document opens files, contents and templates.
    /// </summary>
    internal static class DNCParserManager
    {
        /// <summary>The parser of <paramref name="_MachineType"/> (null when no parser serves it).</summary>
        public static DNCParserBase GetParser(EnumMachineType _MachineType)
        {
            return DNCParserFactory.GetParserForMachineType(_MachineType);
        }

        /// <summary>Reads the program of the file <paramref name="_FileName"/> into <paramref name="_PartFile"/>.</summary>
        public static Program GetProgramFromFile(DNCParserBase _Parser, PartFile _PartFile, string _FileName)
        {
            return _Parser.Parse(_PartFile, _FileName);
        }

        /// <summary>Reads the program text <paramref name="_Content"/> into <paramref name="_PartFile"/>.</summary>
        public static Program GetProgramFromString(DNCParserBase _Parser, PartFile _PartFile, string _Content)
        {
            return _Parser.ParseString(_PartFile, _Content);
        }
    }
}
