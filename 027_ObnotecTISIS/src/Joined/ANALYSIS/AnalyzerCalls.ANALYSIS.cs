// The analyzer, language and tool catalog under the names the document analyzers
// call them, and the synchronized steps of a PTO program.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Threading;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class AnalyzerCallNames
    {
        extension(Obnotec.TISIS.ISOAnalyzer.ISOAnalyzer _Analyzer)
        {
            /// <summary>Analyses the steps of a program (<see cref="Obnotec.TISIS.ISOAnalyzer.ISOAnalyzer.AnalyzeISOPart"/>).</summary>
            public ISOAnalyzerOutput Analyze(List<ISOSynchroStep> _Steps, MachineDefinition _Machine, ILanguage _Language, Guid? _AnalyseId)
            {
                return _Analyzer.AnalyzeISOPart(_Steps, _Machine, _Language, _AnalyseId);
            }

            /// <summary>Analyses the steps of a program (<see cref="Obnotec.TISIS.ISOAnalyzer.ISOAnalyzer.AnalyzeISOPart"/>).</summary>
            public ISOAnalyzerOutput Analyse(List<ISOSynchroStep> _Steps, MachineDefinition _Machine, ILanguage _Language, Guid? _AnalyseId)
            {
                return _Analyzer.AnalyzeISOPart(_Steps, _Machine, _Language, _AnalyseId);
            }
        }

        extension(ILanguage _Language)
        {
            /// <summary>Binds the language to the machine definition (<see cref="ILanguage.InitializeMachineDefinition"/>).</summary>
            public MachineDefinition MachineDefinition
            {
                set { _Language.InitializeMachineDefinition(value); }
            }

            /// <summary>Binds the language to the machine definition (<see cref="ILanguage.InitializeMachineDefinition"/>).</summary>
            public void SetMachineDefinition(MachineDefinition _Machine)
            {
                _Language.InitializeMachineDefinition(_Machine);
            }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result)
        {
            /// <summary>The action blocks the interpreter produced (the declared ActionBlocks).</summary>
            public IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock> BlockResults => _Result.ActionBlocks ?? new List<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock>();
        }

        extension(ISOAnalyzerOutput _Output)
        {
            /// <summary>The interpreter results of every channel, channel after channel.</summary>
            public List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> InterpreterResults =>
                _Output.ChannelResults == null
                    ? new List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult>()
                    : _Output.ChannelResults.Where(_Channel => _Channel?.InterpreterResults != null).SelectMany(_Channel => _Channel.InterpreterResults).ToList();
        }

        extension(Obnotec.TISIS.Database.MachineBase _Machine)
        {
            /// <summary>The ISO language of the machine (the declared Language).</summary>
            public ILanguage GetLanguage()
            {
                return _Machine.Language;
            }
        }

        extension(ToolCatalog _Catalog)
        {
            /// <summary>The tool articles of the catalog (the declared ToolArticles).</summary>
            public IEnumerable<ToolArticle> ToolCollection => (IEnumerable<ToolArticle>)_Catalog.ToolArticles ?? Enumerable.Empty<ToolArticle>();

            /// <summary>The tool articles of the catalog (the declared ToolArticles).</summary>
            public IEnumerable<ToolArticle> CurrentTools => (IEnumerable<ToolArticle>)_Catalog.ToolArticles ?? Enumerable.Empty<ToolArticle>();
        }
    }

    public partial class PTODocumentAnalyzer
    {
        /// <summary>
        /// The synchronized steps of a program, built from its channels' operations and the editors
        /// (on the dispatcher's thread when one is given).
        /// </summary>
        private List<ISOSynchroStep> CreateSynchroProgramm(Program _Program, Dispatcher _Dispatcher, ObservableCollection<ProgramEditor> _Editors)
        {
            var steps = new List<ISOSynchroStep>();
            Dictionary<ProgramChannel, ObservableCollection<Operation>> operations =
                _Program.ProgramChannels.ToDictionary(_Channel => _Channel, _Channel => _Channel.Operations);
            Action build = () => FillSynchroSteps(_Editors, operations, steps);
            if (_Dispatcher != null)
                _Dispatcher.Invoke(DispatcherPriority.Normal, build);
            else
                build();
            return steps;
        }
    }
}
