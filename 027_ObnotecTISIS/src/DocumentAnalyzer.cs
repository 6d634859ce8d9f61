/*
 * Runs the ISO synchronized-step analysis for the open document and hands its output to an
 * analysis context. Several early returns skip the work entirely. It then prepares the analyzer
 * config and, when there is no post-processor, simulates the first program. It builds a machine
 * definition shared with the language. The analysis runs only if the document's guid still matches
 * the one passed in; the result is applied on the given dispatcher or inline.
 */
using Obnotec.TISIS.Right;using Obnotec.TISIS.Settings.Configuration;using Obnotec.TISIS.Simulation;using Obnotec.TISIS.Database;using Obnotec.DNCLib;using Obnotec.DNCLib.Part.Data;using Obnotec.TISIS.CommandManager;using Obnotec.TISIS.CommandManager.Commands;using Obnotec.ISIS.ISOAnalyzer.Data;using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;using Obnotec.TISIS.ISOAnalyzer;using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;using Obnotec.TISIS.Document.ViewModel;using Obnotec.EventLogger;using System;using System.Collections.Generic;using System.Diagnostics;using System.Linq;using System.Windows.Threading;namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>
    /// Provides the mechanism to compute the output for the simulation and the analysis.
    /// </summary>
    public partial class DocumentAnalyzer
    {
        /// <summary>
        /// Computes the output of the simulation and analysis.
        /// </summary>
        private void RunIsoSynchroAnalysis(Guid currentGuid, List<ISOSynchroStep> synchronizedSteps, Dispatcher d = null)
        {
            // The context carries the analyzer, the machine definition and the analyzer output
            // that RunAnalysis is later invoked on.
            var analysisContext = new AnalysisContext();
            analysisContext.Analyzer = this;
            var document = Document;
            if (document.Part == null) { return; }
            if (AlarmInProgress) { return; }
            if (!document.CanAccess(EnumApplicationOption.Simulation)) { return; }
            var program = document.ViewModel;
            var currentStepNumber = program.ToDataModel().CurrentStepNumber;
            // The test is <=, so a current step number equal to the minimum also returns without
            // analyzing.
            if (currentStepNumber <= EnumStatics.CodefaultMinIsoLinesForAnalyze) { return; }
            if (synchronizedSteps.Count == 0) { return; }

            try
            {
                var config = DocumentAnalyzerHelper.PrepareIsoAnalyzerConfig();
                config.SetUnit(document.Part.PartInfos.Unit);

                // The first program is simulated only when the machine has no post-processor;
                // later programs in the list are not simulated here.
                if (document.Machine.PostProcessor == EnumPostProcessor.None)
                {
                    var programs = document.Part.Programs;
                    var firstProgram = programs.FirstOrDefault();
                    if (firstProgram != null)
                    {
                        var commandManager = document.Part.CommandManager;
                        // Command recording is suspended while the first program is simulated and
                        // resumed afterwards, also when Simulate throws.
                        commandManager.Suspend();
                        try
                        {
                            var generalSettings = document.MainViewModel.Settings.GeneralSettings;
                            firstProgram.Simulate(generalSettings.IsCamMachiningIncluded);
                        }
                        finally
                        {
                            var commandManager2 = document.Part.CommandManager;
                            commandManager2.Resume();
                        }
                    }
                }

                var isoAnalyzer = CreateIsoAnalyzer(config, null);
                var toolFib = new List<ToolArticle>();
                foreach (var toolCatalog in document.Part.ToolCatalogs)
                {
                    toolFib.AddRange(toolCatalog.ToolArticles);
                }

                // The same machine definition instance is given to the language and to Analyze, so
                // the stopper and settings applied below reach both.
                analysisContext.Machine = DocumentAnalyzerHelper.CreateMachineDefinition(this, config);

                ILanguage language = document.GetLanguage(document.Part.PartInfos.MachineType);

                language.MachineDefinition = analysisContext.Machine;

                // If the document's current guid no longer equals the one passed in, the method
                // ends without producing any output.
                if (Document.CurrentGuid == currentGuid)
                {
                    double stopTime = Document.MainViewModel.Settings.GeneralSettings.VirtualStopTime;
                    var collection = LocalizationHelper.Translate(EnumStatics.CdefaultVirtualLLStopObject, false);
                    StopCalculationData stopperData = new StopCalculationData(stopTime, collection);
                    analysisContext.Machine.AddStopper(stopperData);

                    analysisContext.Machine.SetErrorHeadOnImpact(Document.IncludeInAnalysis);

                    analysisContext.Machine.SetMachineHarmonizedWithConstantSpeedSetting(Document.MainViewModel.Settings.GeneralSettings.MachineHarmonizedWithConstantSpeedSetting);

                    // The output is stored on the context before RunAnalysis is run or queued,
                    // because RunAnalysis is invoked on this same context.
                    analysisContext.AnalyzerOutput = isoAnalyzer.Analyze(synchronizedSteps, analysisContext.Machine, language, currentGuid);
                    Action doActions = analysisContext.RunAnalysis;

                    // With a dispatcher, RunAnalysis is queued at Normal priority and runs after
                    // this method returns, outside this try block; without one, it runs
                    // synchronously on the calling thread.
                    if (d != null)
                    {
                        d.BeginInvoke(DispatcherPriority.Normal, doActions);
                    }
                    else
                    {
                        doActions();
                    }
                }
            }
            catch (Exception e)
            {
                // A stop-calculation exception only shows the stop notice, leaving
                // CanAnalyzeProgram and CanSimulate unchanged.
                if (e is Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.StopCalculationException)
                {
                    document.ShowStopCalculationException(true);
                    return;
                }

                // Any other exception is logged, and both analysis and simulation are then
                // disabled for the document.
                ObnotecEventLogger.Instance.Log(e, EnumServerEvents.TilulibError, EventLogEntryType.Error, ProductEventId.ToolPathUnavailableInDocument);
                document.CanAnalyzeProgram = false;
                document.CanSimulate = false;
            }
        }
    }
}
