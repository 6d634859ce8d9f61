// What the print helper's tool sheet (PrintHelper.BuildDocumentBlocks) reads on the document, its
// machine, tool systems, catalogs and tools: the display settings, the document's tool systems and
// catalogs, the ordering keys of a tool system, the grouping of catalogs by three.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS.Printing
{
    /// <summary>The display settings a document's machine is shown with (the application's tools settings).</summary>
    public class DocumentMachineSettings
    {
        public DocumentMachineSettings(ProgramDocumentBase _Document)
        {
            Configuration = new DocumentMachineConfiguration(_Document);
        }

        public DocumentMachineConfiguration Configuration { get; }
    }

    public class DocumentMachineConfiguration
    {
        public DocumentMachineConfiguration(ProgramDocumentBase _Document)
        {
            Display = new DocumentDisplayConfiguration(_Document);
        }

        public DocumentDisplayConfiguration Display { get; }
    }

    public class DocumentDisplayConfiguration
    {
        public DocumentDisplayConfiguration(ProgramDocumentBase _Document)
        {
            ModeDisplayGeometry = new DocumentGeometryDisplayMode(_Document);
        }

        public DocumentGeometryDisplayMode ModeDisplayGeometry { get; }
    }

    /// <summary>The geometry display mode selected in the application's tools settings.</summary>
    public class DocumentGeometryDisplayMode
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentGeometryDisplayMode(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        public EnumModeDisplayGeometry Mode
        {
            get { return m_Document.GetMainViewModel().GetSelectedModeDisplayGeometry(); }
        }
    }

    /// <summary>The tool systems of a document.</summary>
    internal sealed class DocumentToolSystems
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentToolSystems(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        public IEnumerable<ToolSystemDisplay> Systems
        {
            get { return (IEnumerable<ToolSystemDisplay>)m_Document.ToolSystems ?? Enumerable.Empty<ToolSystemDisplay>(); }
        }
    }

    /// <summary>The tool catalogs of a document's part.</summary>
    internal sealed class DocumentToolDatabase
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentToolDatabase(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        public IEnumerable<ToolCatalog> ToolCatalogs
        {
            get { return (IEnumerable<ToolCatalog>)m_Document.PartFile?.ToolCatalogs ?? Enumerable.Empty<ToolCatalog>(); }
        }
    }

    /// <summary>The CNC coding of a document: the parameters of its machine.</summary>
    internal sealed class DocumentCNCCoding
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentCNCCoding(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The machine's parameters among which the block separator's unit parameter is looked for.</summary>
        public IEnumerable<MachineParameter> BlockSeparatorParameters
        {
            get { return (IEnumerable<MachineParameter>)m_Document.Machine?.MachineParameters ?? Enumerable.Empty<MachineParameter>(); }
        }
    }

    internal static class ArrayExtensions
    {
        /// <summary>The items in groups of <paramref name="_Size"/> (the last group may be smaller).</summary>
        public static IEnumerable<IEnumerable<T>> Split<T>(T[] _Items, int _Size)
        {
            return _Items.Chunk(_Size);
        }
    }

    internal static class PrintToolSheetExtensions
    {
        extension(ProgramDocumentBase _Document)
        {
            internal DocumentMachineSettings MachineSettings
            {
                get { return new DocumentMachineSettings(_Document); }
            }

            internal DocumentToolSystems ToolSystemTools
            {
                get { return new DocumentToolSystems(_Document); }
            }

            internal DocumentCNCCoding CNCCodingDocument
            {
                get { return new DocumentCNCCoding(_Document); }
            }

            internal DocumentToolDatabase ToolDatabase
            {
                get { return new DocumentToolDatabase(_Document); }
            }

            /// <summary>Refreshes the visibility of the tools of the systems: how is not in the code.</summary>
            internal void GetToolSystemToolsVisibility(ToolSystemDisplay[] _Systems)
            {
                throw new NotSupportedException("The tool visibility of tool systems is not available.");
            }

            /// <summary>True when the document's machine is the master machine: its source is not in the code.</summary>
            internal bool IsMasterMachine
            {
                get { throw new NotSupportedException("The master machine of a document is not available."); }
            }
        }

        extension(MachineBase _Machine)
        {
            /// <summary>Refreshes the visibility of the tool holders of the systems: how is not in the code.</summary>
            internal void GetSystemToolsHoldersVisibility()
            {
                throw new NotSupportedException("The tool holder visibility of a machine is not available.");
            }

            /// <summary>The position fitted to the machine's axis: how is not in the code.</summary>
            internal double FitPosition(Tool _Tool, double _Value, string _AxisName, int _AxisIndex)
            {
                throw new NotSupportedException("Fitting a position to a machine axis is not available.");
            }
        }

        extension(MachineParameter _Parameter)
        {
            /// <summary>The parameter's value (<see cref="MachineParameter.Value"/>).</summary>
            internal string ParamValue
            {
                get { return _Parameter.Value; }
            }

            /// <summary>True for the unit parameter of the block separator: which key it has is not in the code.</summary>
            internal bool IsUnitParameter
            {
                get { throw new NotSupportedException("The unit parameter of the block separator is not available."); }
            }
        }

        extension(ToolSystemDisplay _System)
        {
            /// <summary>The group the system is displayed in.</summary>
            internal int Type
            {
                get { return _System.Toolsystem.DisplayGroup; }
            }

            /// <summary>The place of the system within its group.</summary>
            internal int ObjectLayer
            {
                get { return _System.DisplayPosition; }
            }
        }

        extension(ToolCatalog _Catalog)
        {
            /// <summary>The magazine ("shop") the catalog stands for: its number.</summary>
            internal int Shop
            {
                get { return _Catalog.NumeroDeCatalogue; }
            }
        }

        extension(Tool _Tool)
        {
            /// <summary>True when the tool is loaded in the machine: its source is not in the code.</summary>
            internal bool IsLoaded
            {
                get { throw new NotSupportedException("The loaded state of a tool is not available."); }
            }
        }
    }
}
