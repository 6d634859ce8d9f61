// How the zone catalog document opens a file: the parser for the file's
// machine type (null: none), then the catalog read from it, which keeps its path and name.
using System.IO;
using Obnotec.DNCLib.ZoneCatalogObject.Data;

namespace Obnotec.DNCLib.ZoneCatalogObject.Parser
{
    public abstract partial class DNCParserBase
    {
        /// <summary>The parser for the machine type written in the file.</summary>
        public static DNCParserBase CreateParser(string _FileName)
        {
            // The factory is left out (DNCParserFactory.cs): the parsers of this folder are created
            // directly, and the one whose machine type the file names is taken.
            EnumMachineType machineType = GetMachineType(_FileName);
            foreach (System.Type type in typeof(DNCParserBase).Assembly.GetTypes())
            {
                if (type.IsAbstract || !typeof(DNCParserBase).IsAssignableFrom(type) || type.GetConstructor(System.Type.EmptyTypes) == null)
                    continue;
                DNCParserBase parser = (DNCParserBase)System.Activator.CreateInstance(type);
                if (parser.GetMachineType() == machineType)
                    return parser;
            }
            return null;
        }

        /// <summary>Reads the catalog of the file; it keeps the file's path and name.</summary>
        public ZoneCatalog Parse(string _FileName)
        {
            ZoneCatalog catalog = GetZoneCatalog(_FileName);
            catalog.CatalogPath = _FileName;
            catalog.CatalogName = Path.GetFileNameWithoutExtension(_FileName);
            return catalog;
        }
    }
}
