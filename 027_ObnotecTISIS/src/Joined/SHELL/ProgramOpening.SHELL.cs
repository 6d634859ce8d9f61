// The program opening of the main view model (OpenPTOProgram, OpenProgram): the document's manager is its main
// view model, Read is Open; a main program document is a program document; a main program's machine type is
// the one its part file names (Unknown when none).
using System.IO;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The main view model that manages the document (MainViewModel).</summary>
        public MainViewModel Manager
        {
            get { return MainViewModel; }
            set { MainViewModel = value; }
        }

        /// <summary>Reads the document from its file (Open).</summary>
        public bool Read(string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening)
        {
            return Open(_FileName, _MachineType, _AddToMRU, _NormalizeAfterOpening);
        }
    }

    /// <summary>A main (part) program document.</summary>
    public class MainProgramDocument : ProgramDocument
    {
    }
}

namespace Obnotec.TISIS
{
    /// <summary>Main (part) programs.</summary>
    internal static class MainProgram
    {
        /// <summary>The machine type the part program names (Unknown when it names none).</summary>
        public static EnumMachineType? DetermineMachineType(string _FileName)
        {
            EnumMachineType _Type = Obnotec.DNCLib.Part.Parser.DNCParserBase.GetMachineType(_FileName);
            return _Type == EnumMachineType.UNKNOWN ? EnumMachineType.Unknown : _Type;
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>
        /// Whether the document's add-ons are bought: licence-tied, no purchase stands behind it, so it always
        /// answers not bought (a value set is not kept).
        /// </summary>
        public bool AddOnsBought
        {
            get { return false; }
            set { }
        }
    }
}
