// The PTO parts of the program opening (MainViewModel.OpenPTOProgram, OpenProgram): the
// document's machine as a PTO machine (MachinePTOBase: the document's machine when it is one), its tool
// catalogs added to the document's tool magazine (the part file's tool catalogs), its connector parts, and
// the check of a PTO program against the machine's program manager (process sheets). What the machine's
// connector parts, tool catalogs and program manager hold is not in the sources: those readers throw.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Document
{
    /// <summary>The connector parts of a PTO machine.</summary>
    public sealed class MachineConnectorParts
    {
        private readonly MachinePtoBase m_Machine;

        public MachineConnectorParts(MachinePtoBase _Machine)
        {
            m_Machine = _Machine;
        }

        /// <summary>The connector parts of the machine (not in the sources).</summary>
        public MachineConnectorPartList ConnectorParts
        {
            get { throw new NotSupportedException("MachinePtoBase.ConnectorPartsBase: the connector parts of machine " + m_Machine.DncLibMachineType + " are not in the source."); }
        }
    }

    /// <summary>A list of connector parts.</summary>
    public sealed class MachineConnectorPartList
    {
        /// <summary>Restores the state bits of the connector parts (their layout is not in the sources).</summary>
        public void TryRestoreConectorPartBits()
        {
            throw new NotSupportedException("MachineConnectorPartList.TryRestoreConectorPartBits: the connector part bits are not in the source.");
        }
    }

    /// <summary>The tool catalogs of a PTO machine.</summary>
    public sealed class MachineToolCatalogs
    {
        private readonly MachinePtoBase m_Machine;

        public MachineToolCatalogs(MachinePtoBase _Machine)
        {
            m_Machine = _Machine;
        }

        /// <summary>The tool catalogs of the machine (not in the sources).</summary>
        public IEnumerable<ToolCatalog> ToolCatalogs
        {
            get { throw new NotSupportedException("MachinePtoBase.ToolCatalogsBase: the tool catalogs of machine " + m_Machine.DncLibMachineType + " are not in the source."); }
        }
    }

    internal static class MachinePtoExtensions
    {
        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The document's machine as a PTO machine (null when it is none).</summary>
            public MachinePtoBase MachinePTOBase
            {
                get { return _Document.Machine as MachinePtoBase; }
            }

            /// <summary>Adds the tool catalog to the document's tool magazine (the part file's tool catalogs), once.</summary>
            public void AddPTOToToolMagazine(ToolCatalog _ToolCatalog)
            {
                PartFile lFile = _Document.File;
                if (lFile == null || _ToolCatalog == null || lFile.ToolCatalogs.Contains(_ToolCatalog))
                {
                    return;
                }
                lFile.ToolCatalogs.Add(_ToolCatalog);
            }
        }

        extension(MachinePtoBase _Machine)
        {
            /// <summary>The connector parts of the machine.</summary>
            public MachineConnectorParts ConnectorPartsBase
            {
                get { return new MachineConnectorParts(_Machine); }
            }

            /// <summary>The tool catalogs of the machine.</summary>
            public MachineToolCatalogs ToolCatalogsBase
            {
                get { return new MachineToolCatalogs(_Machine); }
            }

            /// <summary>Marks the machine's first connector part invalid when it is (the connector parts are not in the sources).</summary>
            public void UpdateInvalidFirstConnectorPart()
            {
                throw new NotSupportedException("MachinePtoBase.UpdateInvalidFirstConnectorPart: the connector parts are not in the source.");
            }
        }

        extension(PTODocument _Document)
        {
            /// <summary>The PTO program's id in the machine's program manager (not in the sources).</summary>
            public string ID
            {
                get { throw new NotSupportedException("PTODocument.ID: the program manager id is not in the source."); }
            }

            /// <summary>Reads the machine's tools of the program and checks the program's tools against them (the machine's tool data is not in the sources).</summary>
            public bool ReadAllToolsFromMachineAndCheckProgram(int _ProgramId)
            {
                throw new NotSupportedException("PTODocument.ReadAllToolsFromMachineAndCheckProgram: the machine's tool data is not in the source.");
            }
        }

        extension(string _Text)
        {
            /// <summary>The text as an integer (invariant culture); 0 when it is none, as int.TryParse leaves it.</summary>
            public int TryConvertToInt32()
            {
                int lValue;
                int.TryParse(_Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out lValue);
                return lValue;
            }
        }
    }
}

namespace Obnotec.TISIS.Helpers
{
    /// <summary>Compares a PTO program with the programs of the machine's program manager.</summary>
    internal static class MachinePTOProgramCompare
    {
        /// <summary>Whether the program manager lists the PTO program (by its id).</summary>
        public static bool IsAlreadyOnMachinePTOManager(PTODocument _Program, IEnumerable<string> _ProgramManagerIds)
        {
            return _ProgramManagerIds != null && _ProgramManagerIds.Contains(_Program.ID);
        }
    }

    /// <summary>Reads the programs of the machine's program manager.</summary>
    internal static class PartProgramReader
    {
        /// <summary>The ids of the programs the machine's program manager lists (not in the sources).</summary>
        public static IList<string> FillProgramManagerList()
        {
            throw new NotSupportedException("PartProgramReader.FillProgramManagerList: the machine's program manager is not in the source.");
        }

        /// <summary>Fills the machine part programs of the PTO program's operations (the selection criteria are not in the sources).</summary>
        public static void FillOperMachinePartProgramCollectionBasedOnCriteria(PTODocument _Program)
        {
            throw new NotSupportedException("PartProgramReader.FillOperMachinePartProgramCollectionBasedOnCriteria: the criteria are not in the source.");
        }
    }
}
