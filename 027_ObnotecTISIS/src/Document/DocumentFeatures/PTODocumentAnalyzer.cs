/*
 * Runs ISO analysis and then code generation for one program, and spreads the results over that
 * program's editors and view models. CreateISOAnalyser builds a ProgramDefinition from the
 * program's data and adds any start state stored for that program in StartStates. AnalyseProgram
 * holds a lock for the whole run. It builds the machine definition and language, analyses the
 * synchronized steps, and then hands the per-channel results to the editors, either on the given
 * dispatcher or inline. It then chooses between plain generation and generation with analysis,
 * merges generator errors and warnings into the editors' results, and for the main program
 * publishes the results and stores the first start state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using ISOTextEditor;
using ISOTextEditor.Data;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using EnumUnit = Obnotec.DNCLib.EnumUnit;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.Pilot;
using TISISGenerator  = global::TISIS.Generator.Generator;
using GeneratorException = global::TISIS.Generator.Exception.GeneratorException;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>
    /// Analyser
    /// </summary>
    public partial class PTODocumentAnalyzer : DocumentAnalyzer
    {
        /// <summary>
        /// The start-state map starts empty, so every program is analysed with a null start state
        /// until an entry is added for it.
        /// </summary>
        public PTODocumentAnalyzer(ProgramDocumentBase _Document, MachineInformations _MachineInformations) : base(_Document)
        {
            m_StartStates = new ObservableDictionary<Program, InterpretationDataGeneral>();
            this.MachineInformations = _MachineInformations;

        }

        /// <summary>
        /// Its IsConnected flag is passed to each generator that AnalyseProgram creates.
        /// </summary>
        private MachineInformations m_MachineInformations;

        /// <summary>
        /// Keyed by Program and read by CreateISOAnalyser, where a missing key means the analyzer
        /// gets a null start state.
        /// </summary>
        private Dictionary<Program, InterpretationDataGeneral> m_StartStates;

        public MachineInformations MachineInformations
        {
            get { return m_MachineInformations; }
            set { m_MachineInformations = value; }
        }

        /// <summary>
        /// Assigning through the setter replaces the whole map, so entries added to the previous
        /// map no longer apply.
        /// </summary>
        public Dictionary<Program, InterpretationDataGeneral> StartStates
        {
            get { return m_StartStates; }
            set { m_StartStates = value; }
        }

        /// <summary>
        /// Fonction permettant de créer l'analyseur ISO
        /// </summary>
        public override ISOAnalyzer.ISOAnalyzer CreateISOAnalyser(IsoAnalyzerConfig _Config, Program _Program = null)
        {
            Program program = _Program;
            // A null argument falls back to the document's main program.
            if (program == null)
            {
                program = Document.MainProgramViewModel.Program;
            }
            // Cycle limits, counters, tapping multipliers and channels come from the chosen
            // program, but variables come from the part file and are shared by every program.
            ProgramDefinition definition = new ProgramDefinition();
            definition.SetCycleLimitation(program.GetCyclesLimitations());
            definition.SetCounters(program.GetCounters());
            definition.SetVariables(Document.GetVariables(Document.PartFile.PartsInfo.Variables));
            definition.SetRigidTappingMultipliers(program.GetRigidTappings());
            // A new list is built here, so the definition gets a snapshot of the current channel
            // selection rather than the view model's own collection.
            definition.SetChannelsToInterpret(new List<ProgramChannel>(Document.GetMainViewModel().ChannelsToInterpret));

            ProgramDefinition definition1 = definition;
            InterpretationDataGeneral startState = null;
            // Checking the key first avoids a KeyNotFoundException for a program that has no
            // stored start state.
            if (StartStates.ContainsKey(program))
            {
                startState = StartStates[program];
            }
            return new ISOAnalyzer.ISOAnalyzer(_Config, Document.PartFile.PartInfosList, definition1, startState);
        }


        /// <summary>
        /// Fonction permettant d'analyser un document pour voir s'il n'y a pas d'erreurs dedans
        /// </summary>
        public ISOAnalyzerOutput AnalyseProgram(Program _Program, Dispatcher _Dispatcher)
        {
            //Création de l'analyseur
            IsoAnalyzerConfig config = new IsoAnalyzerConfig();
            // The part file's unit is set on the config before it reaches both the analyzer and
            // CreateAnalysisMachineDefinition.
            config.SetUnit(Document.PartFile.PartsInfo.Unit);
            var cISOAnalyzer = CreateISOAnalyser(config, _Program);

            // Everything below runs under this lock, including the dispatcher work and the
            // generation, so concurrent calls go through one at a time.
            lock (m_IsoAnalyzeLock)
            {
                //Création de la définition de la machine
                MachineDefinition machineDefinition = CreateAnalysisMachineDefinition(config);
                machineDefinition.SetIsMultiChannel(Document.IsMultiChannel);
                machineDefinition.SetMaxToolAxisNumber(Document.GetMainViewModel().Settings.GeneralSettings.MaxToolsAxisNumber);
                //intégration des magasins d'outils

                List<ToolArticle> allTools = new List<ToolArticle>();
                foreach (var catalog in Document.PartFile.ToolCatalogs)
                {
                    allTools.AddRange(catalog.ToolCollection);
                }

                var language = Document.MachineBase.GetLanguage();
                // The language must carry the machine definition before Analyse uses it.
                language.SetMachineDefinition(machineDefinition);

                // First throws if no program view model holds _Program, and the same lookup is
                // repeated throughout this method.
                List<ISOSynchroStep> synchroSteps = CreateSynchroProgramm(_Program, _Dispatcher,
                    Document.Programs.First(_Item => _Item.Program == _Program).ProgramEditors);

                //Création du résultat
                ISOAnalyzerOutput rgcResult = cISOAnalyzer.Analyse(synchroSteps, machineDefinition, language, null);
                // Maps a channel number to its results. The action below fills it, and the code
                // after the action reads it to choose the generation mode and to publish results.
                Dictionary<int, List<IsoAnalyzerResult>> channelErrors = new Dictionary<int, List<IsoAnalyzerResult>>();

                //Run de l'analyse ISO
                Action analyseISOAction = new Action(() =>
                {
                    foreach (ISOAnalyzerChannelResult result in rgcResult.ListResultsInterpreter)
                    {
                        IsoAnalyzerResult gResults = new IsoAnalyzerResult();
                        gResults.Exceptions = result.Exceptions;
                        gResults.Warnings = result.Warnings;
                        // Actions flattens the block results of every interpretation, while
                        // ActionErrors keeps only the interpretations that implement
                        // IInterpreterResult.
                        gResults.Actions = result.Interpretations.SelectMany(_InterpretationChannelResults => _InterpretationChannelResults.BlockResults).ToList();
                        gResults.ActionErrors = result.Interpretations.OfType<IInterpreterResult>().ToList();
                        // The channel is matched by its int value against the result's channel
                        // number, and it is null when no channel matches.
                        gResults.ProgramChannel = Document.MainProgramViewModel.Program.Channels.FirstOrDefault(_Channel => (int)_Channel == result.ProgramChannel);
                        gResults.AddMachineDefinition(machineDefinition);
                        gResults.ReloadSpecialDataFromInterpreterResult(result.Context);

                        // The converted result is attached to the editor whose channel number
                        // equals the result's channel.
                        Document.Programs.First(_Item => _Item.Program == _Program).ProgramEditors
                            .FirstOrDefault(_Editor => (int)_Editor.Channel == result.ProgramChannel).IsoAnalyzerResult = gResults;

                        // The list for a channel is created the first time that channel appears,
                        // so several results for one channel collect together.
                        if (!channelErrors.ContainsKey(result.ProgramChannel))
                            channelErrors.Add(result.ProgramChannel, new List<IsoAnalyzerResult>());

                        channelErrors[result.ProgramChannel].Add(gResults);
                    }

                    // BeginUpdate and EndUpdate bracket the tools added from every interpretation
                    // of every channel.
                    Document.PartFile.ToolsUsage.BeginUpdate();
                    foreach (ISOAnalyzerChannelResult result in rgcResult.ListResultsInterpreter)
                    {
                        foreach (InterpreterResult interpreterResult in result.Interpretations)
                        {
                            Document.AddUsedTools(interpreterResult.UsedTools);
                        }
                    }
                    //Sauvegarde des exceptions d'analyse
                    Document.ExceptionsAnalyze = rgcResult.ListErrorInterpreter;
                    Document.PartFile.ToolsUsage.EndUpdate();

                    // CreateSynchronizationNodes fills these two maps per editor, and
                    // ApplySynchronizationNodes then consumes them together with the nodes.
                    Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> synchronizedSteps = new Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>>();
                    Dictionary<ProgramEditor, ObservableCollection<Operation>> operations = new Dictionary<ProgramEditor, ObservableCollection<Operation>>();
                    List<NodeBase> nodes = CreateSynchronizationNodes(channelErrors, synchronizedSteps, operations,
                        Document.Programs.First(_Item => _Item.Program == _Program).ProgramEditors);
                    ApplySynchronizationNodes(nodes, synchronizedSteps, operations,
                        Document.Programs.First(_Item => _Item.Program == _Program),
                        Document.Programs.First(_Item => _Item.Program == _Program).ProgramEditors);
                    RefreshSynchronizationDisplay(Document.Programs.First(_Item => _Item.Program == _Program).ProgramEditors);
                });

                // Dispatcher.Invoke is synchronous, so channelErrors and the editor results are
                // complete before the checks below run. With no dispatcher the action runs on the
                // calling thread.
                if (_Dispatcher != null)
                {
                    _Dispatcher.Invoke(analyseISOAction);
                }
                else
                {
                    analyseISOAction();
                }

                // Becomes true as soon as one editor with results has more than 100 errors, or any
                // of its results holds at least one exception. For example, an editor with 150
                // errors and no exceptions sets it, and the loop stops at the first match.
                bool needGenerationAnalysis = false;
                foreach (ProgramEditor programEditor in Document.Programs.First(_Item => _Item.Program == _Program).ProgramEditors)
                {
                    if (channelErrors.ContainsKey((int)programEditor.Channel))
                    {
                        List<IsoAnalyzerResult> editorResults = channelErrors[(int)programEditor.Channel];
                        if (programEditor.Errors.Count > 100
                            || editorResults.Any(_Result => _Result.Exceptions.Count > 0))
                        {
                            needGenerationAnalysis = true;
                            break;
                        }
                    }
                }

                //Génération du programme
                ProgramViewModel programViewModel = Document.Programs.First(_Prog => _Prog.Program == _Program);
                Program currentProgram = programViewModel.Program;

                double unitFactor;
                // Any unit other than millimetres gives a factor of 25.4, and millimetres give
                // 1.0.
                if (Document.PartFile.PartsInfo.Unit != EnumUnit.UNIT_MM)
                {
                    unitFactor = 25.4;
                }
                else
                {
                    unitFactor = 1.0;
                }

                double generatorTolerance;
                if (!Document.GetMainViewModel().Settings.GeneralSettings.UseGeneratorTolerance)
                {
                    generatorTolerance = 0.0;
                }
                else
                {
                    // The configured tolerance is divided by the unit factor. For example, a
                    // setting of 0.1 with a non-millimetre part gives about 0.0039, and the same
                    // setting with millimetres stays 0.1. When the setting is off, the tolerance
                    // is 0.
                    generatorTolerance = Document.GetMainViewModel().Settings.GeneralSettings.GeneratorTolerance / unitFactor;
                }

                // A new generator replaces the document's previous one on every analysis, using
                // the current tolerance and connection state.
                Document.DocumentGenerator.Generator = new TISISGenerator(Document.MachineBase, generatorTolerance, MachineInformations.IsConnected);

                if (needGenerationAnalysis)
                {
                    // Generation with analysis is chosen only when the check above found many
                    // errors or exceptions. Otherwise plain Generate runs.
                    programViewModel.GeneratorResult = Document.DocumentGenerator.Generator.GenerateWithAnalysis(currentProgram, Document.Programs.First(_Item => _Item.Program == _Program).ProgramEditors);
                }
                else
                {
                    programViewModel.GeneratorResult = Document.DocumentGenerator.Generator.Generate(currentProgram, Document.Programs.First(_Item => _Item.Program == _Program).ProgramEditors);
                }

                // Machine power is simulated only for the main program view model, and only when
                // the machine defines powers.
                if (Document.MainProgramViewModel == programViewModel)
                {
                    if (Document.MachineBase.MachinePowers != null)
                    {
                        SimulateMachinePower(rgcResult);
                    }
                }

                //Affichage des erreurs du générateur de code
                if (programViewModel.GeneratorResult != null && programViewModel.GeneratorResult.ListErrors.Count > 0)
                {
                    // Each generator error is appended to the exceptions of the editor whose
                    // channel matches. A new list is assigned so the property setter runs instead
                    // of the existing list being changed in place.
                    foreach (ISOAnalyzerException exception in programViewModel.GeneratorResult.ListErrors)
                    {
                        // The generator errors are used as GeneratorException so that their
                        // Channel can select the editor.
                        GeneratorException cAnalyserException = exception as GeneratorException;
                        ProgramEditor editor = Document.Programs.First(_Item => _Item.Program == _Program).ProgramEditors
                            .FirstOrDefault(_Editor => (int)_Editor.Channel == cAnalyserException.Channel);
                        List<ISOAnalyzerException> errors = new List<ISOAnalyzerException>(editor.IsoAnalyzerResult.Exceptions);
                        errors.Add(cAnalyserException);
                        editor.IsoAnalyzerResult.Exceptions = errors;
                    }
                }
                //Affichage des warnings du générateur de code
                if (programViewModel.GeneratorResult != null && programViewModel.GeneratorResult.ListWarnings.Count > 0)
                {
                    // Generator warnings are merged into the matching editor's warnings in the
                    // same way.
                    foreach (ISOAnalyzerException exception in programViewModel.GeneratorResult.ListWarnings)
                    {
                        GeneratorException cAnalyserException = exception as GeneratorException;
                        ProgramEditor editor = Document.Programs.First(_Item => _Item.Program == _Program).ProgramEditors
                            .FirstOrDefault(_Editor => (int)_Editor.Channel == cAnalyserException.Channel);
                        List<ISOAnalyzerException> warnings = new List<ISOAnalyzerException>(editor.IsoAnalyzerResult.Warnings);
                        warnings.Add(cAnalyserException);
                        editor.IsoAnalyzerResult.Warnings = warnings;
                    }
                }

                // channelErrors holds the same IsoAnalyzerResult objects as the editors, so the
                // generator errors and warnings merged above are visible in what is published
                // here.
                Document.Programs.First(_Item => _Item.Program == _Program).SetIsoAnalyzerResults(channelErrors);
                Document.Programs.First(_Item => _Item.Program == _Program).ISOAnalyzerOutput = rgcResult;

                // When generation with analysis was used, a further ISO analysis is started on the
                // view model with the current execution-time flag.
                if (needGenerationAnalysis)
                {
                    programViewModel.LaunchISOAnalyze(IsExecutionTimeAnalyzing);
                }

                if (_Program == Document.MainProgramViewModel.Program)
                {
                    // The main program's view model gets the results on the application dispatcher
                    // at Background priority, and Invoke waits until this is done.
                    Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, () =>
                        Document.MainProgramViewModel.SetIsoAnalyzerResults(channelErrors));

                    //Sauvegarde des starts states
                    if (((PTODocument)Document).StartState == null)
                    {
                        // The start state is saved only when the document has none yet: it is
                        // taken from this run's output and applied at once, so later runs keep the
                        // first one.
                        PTODocument ptoDocument = (PTODocument)Document;
                        ptoDocument.StartState = rgcResult.GetStartState();
                        ApplyStartState(((PTODocument)Document).StartState);
                    }
                }

                // The same output is also stored on the program view model above.
                return rgcResult;
            }
        }
    }
}
