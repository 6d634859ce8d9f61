using System.Collections.Generic;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.EventRules;

namespace Obnotec.TISIS.Document
{
    public partial class ProgramDocumentBase
    {
        /// <summary>The document's machine as a PTO machine (null: another machine or none).</summary>
        public MachinePtoBase MachinePtoBase => Machine as MachinePtoBase;
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    // The graph's names for what a PTO machine can do: its event rules give the succession events.
    public static class MachineCapabilityNames
    {
        extension(MachinePtoBase _Machine)
        {
            /// <summary>The machine's capabilities (its event rules).</summary>
            public EventRulesBase Capabilities => _Machine.EventRules;
        }

        extension(EventRulesBase _Rules)
        {
            /// <summary>The succession events the machine allows.</summary>
            public List<EnumSuccessionEvent> SuccessionEvents => _Rules.GetEventsForMachine();
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    public partial class ProgramNodeView
    {
        /// <summary>Number of the node's program, as succession links name programs.</summary>
        public int ProgramInfo => Program.Number;

        /// <summary>The window editing the node among the graph's nodes.</summary>
        public Obnotec.TISIS.Controls.SuccessionEditor.EditionDialog.EditNodeWindow GetEditWindow(System.Collections.ObjectModel.ObservableCollection<ProgramNodeView> _ProgramNodes)
        {
            return new Obnotec.TISIS.Controls.SuccessionEditor.EditionDialog.EditNodeWindow(this, _ProgramNodes);
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    /// <summary>The configuration of a PTO machine as the graph reads it: the succession events it supervises.</summary>
    public class PtoConfigContextBase
    {
        private readonly EventRulesBase m_EventRules;

        public PtoConfigContextBase(EventRulesBase _EventRules)
        {
            m_EventRules = _EventRules;
        }

        /// <summary>The succession events the machine supervises (its event rules' events).</summary>
        public List<EnumSuccessionEvent> SupervisionEvents => m_EventRules?.GetEventsForMachine() ?? new List<EnumSuccessionEvent>();
    }

    public static class MachineConfigurationNames
    {
        extension(MachinePtoBase _Machine)
        {
            /// <summary>The machine's configuration (<see cref="PtoConfigContextBase"/>).</summary>
            public PtoConfigContextBase ConfigurationContext => new PtoConfigContextBase(_Machine.EventRules);
        }
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor.ViewModel
{
    public partial class ProgramNodeView
    {
        /// <summary>The reference view of the node's program (its program view model), whose analysis the graph checks.</summary>
        public Obnotec.TISIS.Document.ViewModel.ProgramViewModel GoldenProgram => ProgramViewModel;
    }
}

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    // The graph's names for a program's analysis: the analyzer output of the program view model and
    // its results per channel (NCK instance).
    internal static class ProgramAnalysisNames
    {
        extension(Obnotec.TISIS.Document.ViewModel.ProgramViewModel _ProgramViewModel)
        {
            /// <summary>The analyzer output of the program (<see cref="Obnotec.TISIS.Document.ViewModel.ProgramViewModel.IsoAnalyzerOutputs"/>).</summary>
            public Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerOutput ISOFile => _ProgramViewModel.IsoAnalyzerOutputs;
        }

        extension(Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerOutput _Output)
        {
            /// <summary>The analysis results per channel (<see cref="Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerOutput.ChannelResults"/>).</summary>
            public List<Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerChannelResult> Analysis => _Output.ChannelResults;
        }
    }
}
