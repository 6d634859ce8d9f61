using System.IO;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.DNCLib.Part.ISO.Writer;

namespace Obnotec.TISIS.CAM
{
    /// <summary>
    /// The DNC library as the CAM project sees it: the parser for the source code of a project,
    /// the exporter for its machine type, and a file check.
    /// </summary>
    internal static class CNC
    {
        /// <summary>
        /// The parser for the machine type written in the program text.
        /// </summary>
        internal static DNCParserBase CreateParser(string _Content)
        {
            return DNCParserFactory.GetParserForContent(_Content);
        }

        internal static DNCWriterBase CreateExporter(EnumMachineType _MachineType)
        {
            return DNCWriterFactory.GetWriterForMachineType(_MachineType);
        }

        internal static bool ExistFile(string _Path)
        {
            return File.Exists(_Path);
        }

        internal static Program CreateProgram(this DNCParserBase _Parser, PartFile _PartFile, string _Content)
        {
            return _Parser.ParseContent(_PartFile, _Content);
        }

        internal static string Export(this DNCWriterBase _Writer, PartFile _PartFile, Program _Program)
        {
            return _Writer.WriteToString(_PartFile, _Program);
        }
    }
}
