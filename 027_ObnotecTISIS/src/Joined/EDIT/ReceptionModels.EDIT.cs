// The reception window's machine-type checks, tool files, machine ids and the
// main view-model's opening of received programs, written from the window's calls.
using System;
using System.IO;
using System.Linq;
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;
using DataModelMachineInfos = SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Controls.ReceptionFile
{
    /// <summary>Machine types by how their programs are received.</summary>
    internal static class MachineHelper
    {
        /// <summary>Machines that keep their programs as XRI parts: no machine type is an XRI one.</summary>
        public static bool IsXRIMachineType(DataModelMachineInfos.EnumMachineType _MachineType)
        {
            return false;
        }
    }

    /// <summary>Which machines the reception window lists.</summary>
    internal static class MachineTypeHelper
    {
        /// <summary>No machine type is left out of the reception.</summary>
        public static bool IsExcludedFromReception(DataModelMachineInfos.EnumMachineType _MachineType)
        {
            return false;
        }

        /// <summary>Programs can be received from every known machine type.</summary>
        public static bool IsReceptionSupported(DataModelMachineInfos.EnumMachineType _MachineType)
        {
            return _MachineType != DataModelMachineInfos.EnumMachineType.Unknown;
        }
    }

    /// <summary>Extensions of the received files.</summary>
    internal static class FileExtensionHelper
    {
        /// <summary>Tool files, by upper-case extension (the tool file extension is not in the sources).</summary>
        public static bool IsTool(string _Extension)
        {
            throw new NotSupportedException("FileExtensionHelper.IsTool: the tool file extension is not in the source.");
        }
    }

    /// <summary>Reads a tool catalog file with the article-catalog parser of its machine.</summary>
    internal sealed class ToolArticleCatalogSerializer
    {
        private readonly Obnotec.DNCLib.ArticleCatalog.Parser.DNCParserBase m_Parser;

        private ToolArticleCatalogSerializer(Obnotec.DNCLib.ArticleCatalog.Parser.DNCParserBase _Parser)
        {
            m_Parser = _Parser;
        }

        /// <summary>The serializer for the file (its parser is chosen from the file).</summary>
        public static ToolArticleCatalogSerializer Create(string _FilePath)
        {
            return new ToolArticleCatalogSerializer(Obnotec.DNCLib.ArticleCatalog.Parser.DNCParserFactory.GetParserForFile(_FilePath));
        }

        /// <summary>Reads the catalog of the file.</summary>
        public ToolArticleCatalog Load(string _FilePath)
        {
            return m_Parser.GetToolArticleCatalog(_FilePath);
        }
    }

    internal static class ReceptionNames
    {
        extension(ToolArticleCatalog _Catalog)
        {
            /// <summary>The catalog's information (machine type ...), <see cref="ToolArticleCatalog.Informations"/>.</summary>
            public ArticleCatalogInfos Header => _Catalog.Informations;
        }

        extension(DataModelMachineInfos _Infos)
        {
            /// <summary>The machine type in the program library's numbering (the two enumerations share their values).</summary>
            public Obnotec.DNCLib.EnumMachineType DNCLibMachineType => (Obnotec.DNCLib.EnumMachineType)(int)_Infos.MachineType;
        }

        extension(IMachine _Machine)
        {
            /// <summary>The id part files name their machine by: the machine's type number.</summary>
            public string UniqueID => ((int)_Machine.DncLibMachineType).ToString();
        }

        extension(PartFileHeader _Header)
        {
            /// <summary>The id of the machine the part was written for (its machine type number, see UniqueID).</summary>
            public string ParentId => ((int)_Header.MachineType).ToString();
        }
    }

    public partial class ReceptionProgramWindow
    {
        /// <summary>Selects the machine the programs are received from.</summary>
        public void SetSelectedMachine(Obnotec.TISIS.Monitoring.TRIMachine _Machine)
        {
            SelectedMachine = _Machine;
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>
        /// Opens a program received from a machine: a PTO program is written to the temporary
        /// folder under its name and opened (<see cref="OpenPTOProgram"/>); any other program opens
        /// in a raw ISO document from its content.
        /// </summary>
        public bool ReceptionOpenFileFromMachine(string _ProgramName, string _Content, Obnotec.DNCLib.EnumMachineType _MachineType)
        {
            if (string.Equals(Path.GetExtension(_ProgramName), PTODocument.PTO_FILE_EXTENSION, StringComparison.OrdinalIgnoreCase))
            {
                string lPath = Path.Combine(Path.GetTempPath(), Path.GetFileName(_ProgramName));
                File.WriteAllText(lPath, _Content ?? string.Empty);
                return OpenPTOProgram(lPath, false, true, false) != null;
            }
            var lDocument = new RawISOEditorDocument();
            lDocument.AddModulesManager(this);
            if (!lDocument.Initialize(_ProgramName, _Content, _MachineType))
                return false;
            OnDocumentOpened(lDocument);
            return true;
        }

        /// <summary>Opens a tool file received from a machine (the machine type in the program library's numbering).</summary>
        public bool ReceptionOpenFileFromTuringMachine(string _ProgramName, string _Content, DataModelMachineInfos.EnumMachineType _MachineType)
        {
            return ReceptionOpenFileFromMachine(_ProgramName, _Content, (Obnotec.DNCLib.EnumMachineType)(int)_MachineType);
        }
    }
}

namespace Obnotec.TISIS.Controls.ReceptionFile
{
    /// <summary>Limits of the machines' program storage.</summary>
    internal static class SDData
    {
        internal static class Global
        {
            internal static class Machine
            {
                /// <summary>Longest program file name a machine stores: the value is not part of the code (a reader that refuses).</summary>
                public static int MACHINE_MAX_FILENAME_LENGTH
                {
                    get { throw new NotSupportedException("SDData: the machines' file name limit is not part of this build."); }
                }
            }
        }
    }
}
