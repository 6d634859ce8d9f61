/*
 * Checks how the part's programs link to one another and collects three kinds of findings. The
 * constructor takes snapshots of the programs and succession links in DNC order.
 * AnalyzeProgramSuccession first checks the link graph on its own: programs with no MAIN-task
 * departure, subprograms that leave through a SUB-task link, and programs not reachable from the
 * main program. It then walks the links from the starting program, analyzing each program once and
 * grouping its analyzer exceptions into ProgramErrors. Each newly reached program starts its
 * interpretation from its predecessor's result, and a link to a program already analyzed is
 * compared for succession warnings. Results build up in instance collections that are never
 * cleared, so each instance serves a single analysis.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using MeldeRix.Extensions;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Succession;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.DocumentFeatures;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.ProgramingError;
using Obnotec.TISIS.Service;

namespace Singletons
{
    internal class ProgramSuccessionChecker
    {
        private PTODocument document;
        /// <summary>
        /// A snapshot taken in the constructor, so later edits to the part are not seen. If it is
        /// empty, Programs[0] throws before the try block in AnalyzeProgramSuccession.
        /// </summary>
        private List<Program> Programs;
        private List<ProgramSuccessionLink> Transitions;
        /// <summary>
        /// Analyzer output keyed by program name, which also serves as the visited set of the
        /// recursive walk. A program whose name is already here is not analyzed again, and this is
        /// what stops cycles. Add throws on a repeated name.
        /// </summary>
        private Dictionary<string, ISOAnalyzerOutput> _programISONalyzerOutput = new Dictionary<string, ISOAnalyzerOutput>();
        private List<SuccessionErrorBase> _successionErrors = new List<SuccessionErrorBase>();

        public ProgramSuccessionChecker(PTODocument ptoDocument)
        {
            document = ptoDocument;
            Programs = ptoDocument.Part.ProgramsInDNCOrder.ToList();
            Transitions = ptoDocument.Part.Succession.ProgramSuccessionsInDNCOrder.ToList();
        }

        /// <summary>
        /// Stays null until AnalyzeProgramSuccession runs, and is set before the document lock is
        /// taken.
        /// </summary>
        public List<SuccessionGraphError> SuccessionGraphErrors { get; private set; }

        public List<SuccessionErrorBase> SuccessionErrors
        {
            get { return _successionErrors; }
        }

        private readonly List<ProgramError> _programErrors = new List<ProgramError>();


        public List<ProgramError> ProgramErrors
        {
            get { return _programErrors; }
        }

        /// <summary>
        /// Runs the graph checks and then the recursive walk under the document's SyncRoot. A
        /// second call on the same instance fails at the duplicate-name Add and ends up in the
        /// catch.
        /// </summary>
        public void AnalyzeProgramSuccession(Dispatcher dispatcher)
        {
            document.Part.DocumentFeatures.ClearGlobalDocumentFeatureCache();
            SuccessionGraphErrors = CheckSuccessionGraphErrors();

            lock (document.Document.SyncRoot)
            {
                // Starts from the program flagged as main, or from the first program in DNC order
                // when none is flagged.
                var program = Programs.FirstOrDefault(c => c.IsMainProgram) ??
                              Programs[0];
                document.IsBeingAnalyzed = true;
                document.AnalysisStartTime = DateTime.Now;
                try
                {
                    DoPTOValidationTree(program, dispatcher);
                }
                catch (Exception e)
                {
                    // Any failure anywhere in the recursion lands here as one ERROR on the
                    // starting program. Errors already added for programs analyzed before the
                    // failure remain, and programs after it are skipped.
                    ProgramError error = new ProgramError();
                    error.ErrorLevel = EnumErrorLevel.ERROR;
                    error.Source = program;
                    List<ISOAnalyzerException> errors = new List<ISOAnalyzerException>();

                    errors.Add(new ProgramAnalysisException("Unable to analyze program."));
                    error.Errors = errors;

                    ProgramErrors.Add(error);
                    new MessageDialog(TISISServices.GetResource("MessageBox_TheProgramHasBeenModifiedAndTheVerificationshallContinueWithoutSavingIt", false)).Show("", MessageBoxButton.OK, MessageBoxImage.Warning, false);

                    MainService.EventLogger.Write(e, 0, EventLogEntryType.Error, EventLogServices.OutOfRibbon);

                }
                // Reached both on success and after a handled failure.
                document.IsBeingAnalyzed = false;
            }
        }

        /// <summary>
        /// Analyzes one program, records its exceptions, builds its final interpretation and then
        /// visits each direct successor, recursing into those not yet analyzed.
        /// </summary>
        private void DoPTOValidationTree(Program program, Dispatcher dispatcher)
        {
            ISOAnalyzerOutput isoNalyzerOutput = document.Document.DoValidationAndAnalysis(program, dispatcher);
            _programISONalyzerOutput.Add(program.ProgramName, isoNalyzerOutput);

            foreach (var channelResult in isoNalyzerOutput.Results)
            {
                var exceptionsByKey = new Dictionary<string, List<ISOAnalyzerException>>();

                foreach (var exception in channelResult.Exceptions)
                {
                    // Wrapped in a delegate so the same body can run inline or through the
                    // dispatcher. Invoke blocks, so exceptionsByKey is complete before the
                    // grouping loop reads it.
                    var recordException = new Action(() =>
                    {
                        // An exception is recorded only if the analyzed program has this
                        // channel with at least one line; otherwise it is dropped.
                        if (program.ProgramChannels.FirstOrDefault(c => c.Channel == channelResult.Channel && c.LineCount > 0) != null)
                        {
                            // Channels are numbered from 1, so channel n maps to index n - 1 of
                            // the view-model list. The line description is the grouping key.
                            string key = document.ProgramViewModels.First(c => c.Program == program)
                                .ProgramChannelViewModels[channelResult.Channel - 1].ProgramChannel
                                .GetLineDescription(exception.Location.Line, exception.Location.Column);
                            if (!exceptionsByKey.ContainsKey(key))
                            {
                                exceptionsByKey.Add(key, new List<ISOAnalyzerException>());
                            }
                            exceptionsByKey[key].Add(exception);
                        }
                    });

                    if (dispatcher == null)
                    {
                        recordException();
                    }
                    else
                    {
                        dispatcher.Invoke(recordException);
                    }
                }

                // Example: three exceptions on channel 1, two of them on the same described line,
                // give two ProgramErrors, one with two exceptions and one with one.
                foreach (var exceptionGroup in exceptionsByKey)
                {
                    ProgramError error = new ProgramError();
                    error.Source = program;
                    error.Channel = channelResult.Channel;
                    error.Errors = exceptionGroup.Value;
                    error.Description = exceptionGroup.Key;
                    ProgramErrors.Add(error);
                }
            }

            
            InterpretationDataGeneral programInterpret = null;
            // With LoadAfterInit set, no interpretation is built and programInterpret stays null.
            // Successors are then only analyzed, never seeded or compared.
            if (!document.LoadAfterInit)
            {
                try
                {
                    // Antes de calcular a interpretacao do programa temos que fixar a interpretacao do proximo para que -X999 continuo
                    // já funcione. De otra matera nao estaria carregado o programa
                    programInterpret = new InterpretationDataGeneral(_programISONalyzerOutput[program.ProgramName]);
                    programInterpret.FinishExecution(programInterpret.WorkOffset);

                }
                catch (Exception)
                {
                    // A failed build falls back to the data analyzer's intermediate interpretation
                    // of the program.
                    programInterpret = null;
                }
                if (programInterpret == null)
                {
                    programInterpret = document.Document.GetDataAnalyzer().GetInterpretationIntermedia(program);
                }
            }

            //fazer a verificacao das transicoes para o programa que estamos a apreciar
            foreach (Program pgm in GetReachableProgramsTree(program))
            {
                // On a first visit the successor starts from this program's interpretation and is
                // analyzed recursively. On a repeat visit the link is compared instead. Trace for
                // M→A, M→B, A→B: M seeds and analyzes A, A seeds and analyzes B, and back in M, B
                // is already known, so only M→B is compared.
                if (!_programISONalyzerOutput.ContainsKey(pgm.ProgramName))
                {
                    if (!document.LoadAfterInit)
                    {
                        document.Document.GetDataAnalyzer().SetStartInterpretation(pgm, programInterpret);
                    }
                    DoPTOValidationTree(pgm, dispatcher);
                }
                else if (!document.LoadAfterInit)
                {
                    InterpretationDataGeneral successorInterpret = document.Document.GetDataAnalyzer().GetInterpretationIntermedia(pgm);
                    // Compares this program's end state with the successor's intermediate
                    // interpretation.
                    List<SuccessionErrorBase> errorResults = programInterpret.CheckSuccessionErrors(successorInterpret);

                    foreach (SuccessionErrorBase error in errorResults)
                    {
                        error.Source = program;
                        error.DestinationProgram = pgm;
                        // Succession differences are always reported as warnings, with both ends
                        // of the link set.
                        error.ErrorLevel = EnumErrorLevel.WARNING;
                    }

                    _successionErrors.AddRange(errorResults);
                }
            }
        }

        /// <summary>
        /// Returns only the programs linked directly from the given one, in the order of Programs.
        /// Each appears once even when several links point to it.
        /// </summary>
        private List<Program> GetReachableProgramsTree(Program program)
        {
            var orderedTransitions = Transitions
                        .Where(c => c.OriginProgramId == program.ProgramId)
                        .OrderBy(c => c.Task)
                        .ThenBy(c => c.DestinationOrder)
                        .ToList();

          return
                Programs.Where(c => orderedTransitions.Any(p => p.OriginProgramId == program.ProgramId && p.DestinationProgramId == c.ProgramId)).ToList();
        }

        /// <summary>
        /// Produces one ERROR per program that has at least one graph message from the three
        /// checks.
        /// </summary>
        private List<SuccessionGraphError> CheckSuccessionGraphErrors()
        {

            Dictionary<Program, List<string>> arrivalPrograms = GetArrivalPrograms();
            Dictionary<Program, List<string>> departingPrograms = GetDepartingPrograms();
            Dictionary<Program, List<string>> programsWithNoTransitions = GetProgramsWithNoTransictions();

            // Every check keys its dictionary by programs from Programs, and the departing check
            // keys only subprograms, so indexing arrivalPrograms never misses. Example: a program
            // with no MAIN-task departure that is also unreachable gets one error carrying two
            // messages.
            departingPrograms.ToList().ForEach(c => arrivalPrograms[c.Key].AddRange(c.Value));
            programsWithNoTransitions.ToList().ForEach(c => arrivalPrograms[c.Key].AddRange(c.Value));

            List<SuccessionGraphError> errors = new List<SuccessionGraphError>();
            foreach (var validationProgram in arrivalPrograms)
            {

                if (!validationProgram.Value.IsEmpty())
                {
                    errors.Add(new SuccessionGraphError()
                    {
                        Program = validationProgram.Key,
                        Errors = validationProgram.Value,
                        ErrorLevel = EnumErrorLevel.ERROR
                    });
                }

            }
            return errors;
        }

        /// <summary>
        /// Flags each subprogram that has an outgoing link whose task is SUB. Programs that are not
        /// subprograms get no entry.
        /// </summary>
        private Dictionary<Program, List<string>> GetDepartingPrograms()
        {
            Dictionary<Program, List<string>> danglingPathDeparturePrograms = new Dictionary<Program, List<string>>();

            foreach (var program in Programs)
            {
                if (program.IsSubProgram)
                {
                    danglingPathDeparturePrograms.Add(program, new List<string>());

                    if (Transitions.Any(c => (int)c.Task == (int)ProgramOrigin.SUB && c.OriginProgramId == program.ProgramId))
                    {
                        danglingPathDeparturePrograms[program].Add(TISISServices.GetResource("SuccessionGraphError_InvalidDeparture", false));
                    }
                }
            }
            return danglingPathDeparturePrograms;
        }

        /// <summary>
        /// Flags every program that has no outgoing link with the MAIN task. Links with other tasks
        /// do not count.
        /// </summary>
        private Dictionary<Program, List<string>> GetArrivalPrograms()
        {
            Dictionary<Program, List<string>> danglingPathArrivalPrograms = new Dictionary<Program, List<string>>();

            foreach (var program in Programs)
            {
                danglingPathArrivalPrograms.Add(program, new List<string>());
                if (Transitions.Any(c => c.Task == (int)ProgramOrigin.MAIN && c.OriginProgramId == program.ProgramId))
                {
                    continue;
                }

                danglingPathArrivalPrograms[program].Add(
                    TISISServices.GetResource("SuccessionGraphError_MissingDeparture", false));
            }

            return danglingPathArrivalPrograms;
        }

        /// <summary>
        /// Breadth-first walk over the links from the main program. Every program it never reaches
        /// gets a not-reached message.
        /// </summary>
        private Dictionary<Program, List<string>> GetProgramsWithNoTransictions()
        {
            List<Program> reachedPrograms = new List<Program>();
            Program firstProgram = Programs.FirstOrDefault(c => c.IsMainProgram);

            // Without a main program nothing is reached, so every program is flagged.
            if (firstProgram != null)
            {
                List<ProgramSuccessionLink> pendingLinks = new List<ProgramSuccessionLink>();
                pendingLinks.AddRange(Transitions.Where(c => c.OriginProgramId == firstProgram.ProgramId));
                reachedPrograms.Add(firstProgram);

                while (pendingLinks.Count > 0)
                {
                    // Links are taken first in, first out. A destination id missing from Programs
                    // gives null and is skipped, and reached programs are not expanded again, so
                    // cycles end.
                    Program currentProgram = Programs.FirstOrDefault(c => c.ProgramId == pendingLinks.First().DestinationProgramId);
                    pendingLinks.Remove(pendingLinks.First());

                    if (currentProgram != null && !reachedPrograms.Contains(currentProgram))
                    {
                        pendingLinks.AddRange(Transitions.Where(c => c.OriginProgramId == currentProgram.ProgramId));
                        reachedPrograms.Add(currentProgram);
                    }
                }
            }

            Dictionary<Program, List<string>> untransionedPath = new Dictionary<Program, List<string>>();

            foreach (var program in Programs)
            {
                untransionedPath.Add(program, new List<string>());

                if (reachedPrograms.Any(c => c == program))
                {
                    continue;
                }

                untransionedPath[program].Add(
                    TISISServices.GetResource("SuccessionGraphError_ProgramNotReached", false));
            }
            return untransionedPath;
        }
    }
}
