// The macro facade the document analyzer's machine definition, analyzer factory
// and speed test read (DocumentAnalyzer.TestLimitUsedSpeedMaximal): the document's knowledge (tool catalogs, programs),
// its machine and its current program. The speed window bounds are packed constants whose values
// are not in the sources: their readers throw.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        /// <summary>The macro facade over the analysed document.</summary>
        protected DocumentMacro Macro => new DocumentMacro(Document);
    }

    /// <summary>The document, its knowledge, machine and program as the analyzer's macros see them.</summary>
    public sealed partial class DocumentMacro
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentMacro(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>Z at which the speed window starts (packed constant).</summary>
        public double StartVersion { get { throw new NotSupportedException(); } }

        /// <summary>Z at which the speed window ends (packed constant).</summary>
        public double Version { get { throw new NotSupportedException(); } }

        /// <summary>Z at which the speed window ends with a post-processor (packed constant).</summary>
        public double HanserPostProcessorVersion { get { throw new NotSupportedException(); } }

        /// <summary>The analysed document.</summary>
        public ProgramDocumentBase Document => m_Document;

        /// <summary>The part's tool catalogs and programs.</summary>
        public MacroKnowledgeBase KnowledgeBase => new MacroKnowledgeBase(m_Document);

        /// <summary>The document's machine.</summary>
        public MacroMachine Machine => new MacroMachine(m_Document);

        /// <summary>The document's programs.</summary>
        public MacroProgram Program => new MacroProgram(m_Document);
    }

    /// <summary>The part's tool catalogs and programs.</summary>
    public sealed partial class MacroKnowledgeBase
    {
        private readonly ProgramDocumentBase m_Document;

        public MacroKnowledgeBase(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The tool catalogs of the part.</summary>
        public IEnumerable<ToolCatalog> ToolCatalogs => (IEnumerable<ToolCatalog>)m_Document?.Part?.ToolCatalogs ?? Enumerable.Empty<ToolCatalog>();

        /// <summary>The programs of the part.</summary>
        public IEnumerable<Program> Programs => (IEnumerable<Program>)m_Document?.Part?.Programs ?? Enumerable.Empty<Program>();
    }

    /// <summary>The document's machine.</summary>
    public sealed class MacroMachine
    {
        private readonly ProgramDocumentBase m_Document;

        public MacroMachine(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The analyzer's machine definition of the document's machine for the tools (<see cref="MachineBase.InitializeMachineDefinitionStructure"/>).</summary>
        public MachineDefinition InitMachineDefinition(Program _Program, List<ToolArticle> _ToolArticles, IsoAnalyzerConfig _Config)
        {
            return m_Document.Machine.InitializeMachineDefinitionStructure(_ToolArticles, _Config);
        }

        /// <summary>The machine's axis of that name (null when it has none).</summary>
        private Axis GetAxe(string _Name)
        {
            return m_Document?.Machine?.Axes?.FirstOrDefault(_Axis => _Axis != null && _Axis.Name == _Name);
        }

        public Axis GetAxeX(Program _Program) { return GetAxe("X"); }

        public Axis GetAxeY(Program _Program) { return GetAxe("Y"); }

        public Axis GetAxeZ(Program _Program) { return GetAxe("Z"); }

        public Axis GetAxeC(Program _Program) { return GetAxe("C"); }

        public Axis GetAxeF(Program _Program) { return GetAxe("F"); }

        public Axis GetAxeA(Program _Program) { return GetAxe("A"); }

        public Axis GetAxeB(Program _Program) { return GetAxe("B"); }

        public Axis GetAxeZ2(Program _Program) { return GetAxe("Z2"); }

        public Axis GetAxeX2(Program _Program) { return GetAxe("X2"); }
    }

    /// <summary>The document's programs.</summary>
    public sealed partial class MacroProgram
    {
        private readonly ProgramDocumentBase m_Document;

        public MacroProgram(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The current program: the document's main program.</summary>
        public Program GetProgram()
        {
            return m_Document?.MainProgramViewModel?.Program;
        }
    }
}
