/*
 * Opens a modal trajectory plot for the root program from its ISO analysis output. It first
 * refuses to run for project version 1. Otherwise it builds a tool article list and a machine
 * definition from the program and machine settings. It then walks the synchronized steps of the
 * channel result whose Path is null, collecting movements together with start times accumulated
 * from action times. When the interpreter produced results and movements exist, it fills a Channel
 * with axes, picks the plot plane and sync flags, and hands everything to an ISOPlotWindow. Any
 * exception along the way ends in a localized error message instead of the window.
 */
using PreventiveMaintenance.Controls;
using RFID.Transponder;
using RFID.Transponder.Model.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Xml.Serialization;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Folding;
using Obnotec.DNCLib.Part;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOCommand.Command;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Controls.ISOPlot;
using Obnotec.TISIS.ErrorSimulator;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Macro.Data.Branch;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Macro.Data.Result;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Macro.Recorder;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Record.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Tests.Warnings;
using Obnotec.TISIS.ISOAnalyzer.ISOInterpreterRecord.Data;
using Obnotec.TISIS.ISOAnalyzer.Templates.Function;
using Obnotec.TISIS.ISOAnalyzer.Templates.Language;
using Obnotec.TISIS.Settings.Configuration;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Data.ISOSimulator;
using Obnotec.TISIS.ISOAnalyzer.Data.ISOTrajectoryViewer;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Monitoring.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document.IO;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer.ISOLogReader;
using Obnotec.ISIS.ISOAnalyzer.Data.Cycles;
using Obnotec.ISIS.DataManager;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.ToolParams;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Macro.MacroStructure.Macro;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Macro.Variables;
using Obnotec.TISIS.ISOAnalyzer.ISOInterpreterRecord;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Language;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Macro.Data.Variables;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Macro.Data.Information;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data.ISOSimulator.Feed;
using Obnotec.TISIS.ISOAnalyzer.Data.ISOSimulator.Unit;
using Obnotec.TISIS.ISOAnalyzer.Data.ISOSimulator.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Data.ISOSimulator.Coolant;
using Obnotec.ISIS.ISOAnalyzer.Common.Variables;
using Obnotec.TISIS.ISOAnalyzer.ISOInterpreterRecord.Data.DetectedParams;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.ToolParams.Thread;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Movements;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Audition.Logger.DataLogger;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.Data.ISOPath;
using TISIS.Generator.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.ToolParams.ToolTip;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Macro.Data.Message;
using Obnotec.TISIS.ISOAnalyzer.Data.Charts;
using Obnotec.TISIS.ISOAnalyzer.Templates.Identifies.ListIdentify;
using Obnotec.TISIS.ISOAnalyzer.Templates.Identifies.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Tool;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.XYZ;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.TailStock;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.SlaveCoordinates;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ToolTip;
using Obnotec.TISIS.CommandManager.Errors;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Thread;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Waiting;
using Obnotec.TISIS.Monitoring.Data.Message;
using Obnotec.TISIS.ISOAnalyzer.Data.MachineActions.CopyProgram;
using Obnotec.TISIS.ISOAnalyzer.Data.ISOSimulator.ToolParams;
using TISIS.ErrorProcess.Data;
using TISIS.ErrorProcess.Data.Detection;
using TISIS.ErrorProcess.Data.Group;
using TISIS.CAM.Data.CAMResult;
using Obnotec.TISIS.CommandManager.Data;
using Obnotec.ISIS.ISOAnalyzer;
using Obnotec.ISIS.ISOAnalyzer.Data;
using TisisWindow = Obnotec.TISIS.Controls.TisisWindow;
using ISOTextEditor;


// ReSharper disable BuiltInTypeReferenceStyle
// ReSharper disable ArrangeMethodOrOperatorBody
namespace Obnotec.TISIS.Document
{
    #region ProgramDocument

    /// <summary>
    /// Document display and thus manages the editing operations and interactions with the machine for a program
    /// </summary>
    public abstract partial class ProgramDocumentBase : DocumentBase
    {

        #region Properties
        #region MCO

        /// <summary>
        /// Callers use assignEvent to hook the plot window before any data is set, and
        /// actionGetAxis to receive the collected movements. When both indexSelectedOperation and
        /// indexStart differ from -1, only synchronized steps touching operations from
        /// indexSelectedOperation up to indexStart - 1 feed the channel axes.
        /// </summary>
        void RunIsoAnalysis(ProgramEditor textEditorTmp, Action<ISOPlotWindow> assignEvent, Action<ObservableCollection<Movement>> actionGetAxis, int indexSelectedOperation, int indexStart)
        {
            // Version 1 projects get a warning box and an immediate return, before any tool or
            // machine data is gathered.
            if (GetVersionProject(this) == 1)
            {
                // The two resource keys are joined with a space before lookup, so the localized
                // text is resolved for the combined key.
                string message = Localize.GetText(LocalizeString.TAB_DOC_PGM_Generate_Controle_Simulator + " " + LocalizeString.manual_not_available);
                string caption = Localize.GetText(LocalizeString.TAB_DOC_PGM_Trajectoire_Controle_Simulateur + " " + LocalizeString.version_process);
                MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Warning); ;
                return;
            }

            // Catalog articles for the program are appended to the list returned by the tool
            // service, and duplicates are not filtered out.
            List<ToolArticle> listToolArticles = ToolServices.GetListToolArticle();

            var listToolCatalog = GetListToolCatalog(GetProgram(this));
            foreach (var toolCatalog in listToolCatalog)
            {
                listToolArticles.Add(toolCatalog.GetToolArticle());
            }
            // The unit comes from the program's part infos and must be set on the config before
            // the machine definition is computed from it.
            var isoAnalyzerConfig = IsoAnalyzerConfigService.GetConfig();
            isoAnalyzerConfig.SetUnit(GetProgram(this).PartInfos.UnitType);
            // Machine limits, elevation, tail stock, load/unload and straightening values are then
            // copied onto the definition one by one from the machine settings.
            var machineDef = ComputeMachineDefinition(GetMachine(this), listToolArticles, isoAnalyzerConfig);
            machineDef.SetUpperLimit(GetMachine(this).XUpperLimit);
            machineDef.SetLowerLimit(GetMachine(this).XLowerLimit);
            machineDef.SetElevation(GetMachine(this).Elevation);
            machineDef.SetSideToolPoint(GetMachine(this).SideToolPoint);
            machineDef.SetRadiusCenterTailStockPoint(GetMachine(this).RadiusCenterTailStockPoint);
            machineDef.SetLoadUnloadX(GetMachine(this).LoadUnloadXPosition);
            machineDef.SetLoadUnloadZ(GetMachine(this).LoadUnloadZPosition);
            machineDef.SetLoadUnloadTime(GetMachine(this).LoadUnloadTime);
            machineDef.SetMaximumRaisingTimes(GetMachine(this).MaximumRaisingTimes);
            machineDef.SetStraighteningDescreasingPotRace(GetMachine(this).StraighteningDescreasingPotRace);

            var startDate = DateTime.Now;

            try
            {
                bool syncWait = false;
                bool syncStop = false;
                bool syncLink = false;
                var programVm = ProgramDocumentViewModels.FirstOrDefault(vm => IsProgramRoot(vm.SourceCode.File))
;
                // Only the channel result with a null Path is used. If there is none, the whole
                // try block is skipped and no window is shown.
                var channelResult = programVm.IsoAnalyzerOutput.ChannelResults.FirstOrDefault(c => c.Path == null);
                if (channelResult != null)
                {
                    var warnings = channelResult.InterpreterResult;
                    var steps = channelResult.SynchroSteps;
                    var axis = new ObservableCollection<Movement>();
                    var axisWithDateLaunch = new ObservableCollection<Tuple<Movement, double>>();
                    var indicesToolPanning = new Dictionary<Movement, double>();
                    // Each analysis step is matched to an editor synchronized step by step number.
                    // The first step without a match stops the loop, so later steps are ignored
                    // even if they would match.
                    foreach (var synchroStep in steps)
                    {
                        var syncVm = textEditorTmp.SynchronizedSteps.FirstOrDefault(s => s.StepNumber == synchroStep.SynchronizationStep);
                        if (syncVm != null)
                        {
                            // First() throws when the matched step has no operations, which lands
                            // in the catch block below.
                            var firstOperationSync = syncVm.Operations.First();
                            var indexTool = firstOperationSync.GetOperationIndexTool();

                            // The start value begins at the tool index of the first operation and
                            // grows by each action's ActionTime. With a start of 3 and action
                            // times 2 and 1.5, three successive movements get 3, 5 and 6.5.
                            double indexPanning = indexTool;
                            foreach (var machineAction in synchroStep.MachineActions)
                            {
                                if (machineAction is Movement)
                                {
                                    axis.Add(machineAction as Movement);
                                    // Dictionary.Add throws if the same Movement instance is met
                                    // twice, which also ends in the error message.
                                    indicesToolPanning.Add(machineAction as Movement, indexPanning);
                                }
                                else if (machineAction is ParallelMachineActions)
                                {
                                    // All movements inside a parallel action share the same start
                                    // value. The parallel action's own ActionTime is then added
                                    // once, after the inner loop.
                                    foreach (var act in (machineAction as ParallelMachineActions).MachineActions)
                                    {
                                        if (act is Movement)
                                        {
                                            axis.Add(act as Movement);
                                            indicesToolPanning.Add(act as Movement, indexPanning);
                                        }
                                    }
                                }
                                indexPanning += machineAction.ActionTime;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }

                    // The pairing loop below runs over axis after this callback. A movement with
                    // no recorded start value is skipped there, so it gets no launch time.
                    actionGetAxis(axis);
                    foreach (var ax in axis)
                    {
                        if (indicesToolPanning.ContainsKey(ax))
                        {
                            axisWithDateLaunch.Add(new Tuple<Movement, double>(ax, indicesToolPanning[ax]));
                        }
                    }

                    // ZX stays the plane when the interpreter produced no results or no movements
                    // were collected.
                    var typePlane = EnumISOPlane.ZX;
                    var channel = new Channel();
                    channel.SetProgramName(GetProgramChannel(textEditorTmp.Program).GetProgramNumber());
                    // The channel gets axes and a computed plane only when the interpreter result
                    // and the movement list are both non-empty. Otherwise the window opens with an
                    // empty channel in the ZX plane.
                    if (warnings.Count != 0)
                    {
                        if (axis.Count != 0)
                        {
                            List<ISOSynchroStep> stepsSynchro;

                            if (indexSelectedOperation != -1 && indexStart != -1)
                            {
                                // With indexSelectedOperation 2 and indexStart 5, maxIndex is 4,
                                // and a step is kept if any of its operation indices lies in 2..4.
                                var maxIndex = indexStart - 1;
                                stepsSynchro = textEditorTmp.IsoAnalyzerResult.GetSynchronizedSteps().Where(ss => ss.ListIndexOperation.Any(index => index >= indexSelectedOperation && index <= maxIndex)).ToList();
                            }
                            else
                            {
                                stepsSynchro = textEditorTmp.IsoAnalyzerResult.GetSynchronizedSteps().ToList();
                            }
                            // Segments of the first collected movement are added to the channel
                            // before the step axes.
                            AddMovementSegmentsToChannel(axis.FirstOrDefault(), channel);
                            foreach (var stepSynchro in stepsSynchro)
                            {
                                foreach (var stepAxis in stepSynchro.Axes)
                                {
                                    // Axes are keyed by name, so the first step that declares a
                                    // name wins and later ones are ignored.
                                    if (!channel.Axes.ContainsKey(stepAxis.Name))
                                    {
                                        channel.Axes.Add(stepAxis.Name, stepAxis);
                                    }
                                }
                            }
                            // The plane of the first movement seeds GetTypePlane, which may also
                            // set the three sync flags through its ref parameters.
                            var firstAxis = axis.First().GetTypePlane();
                            typePlane = GetTypePlane(firstAxis, channel, ref syncWait, ref syncStop, ref syncLink);


                            // Each segment's current start and end values are set to the axis
                            // lengths of its start and end values.
                            foreach (var step in axis.SelectMany(a => a.Segments))
                            {
                                step.SetAxisStartCurrentValue(step.GetAxisStartValue().GetAxisLength());
                                step.SetAxisEndCurrentValue(step.GetAxisEndValue().GetAxisLength());
                            }

                            foreach (var step in axis.SelectMany(a => a.Segments))
                            {
                                step.SetAxisStartCurrentValue(step.GetAxisStartValue().GetAxisLength());
                                step.SetAxisEndCurrentValue(step.GetAxisEndValue().GetAxisLength());
                            }
                        }
                    }

                    // The plane chosen above fixes the window's projection at construction.
                    var plotWindow = new ISOPlotWindow(typePlane);
                    plotWindow.MainViewModel = MainViewModel;
                    // Owning the window by the main window keeps the modal dialog above the
                    // application.
                    plotWindow.Owner = Application.Current.MainWindow;
                    plotWindow.DrawingSettings = MainViewModel.Settings.EditionSettings.TrajectoryViewerSettings.DrawingSettings;

                    // The hook runs before SetChannel and the other setters, so handlers are
                    // attached before the window receives data. A null assignEvent is simply
                    // skipped.
                    assignEvent?.Invoke(plotWindow);
                    plotWindow.SetChannel(channel);
                    // The CAM result is taken from the root program view model and is null when
                    // there is none.
                    plotWindow.SetCam(ProgramDocumentViewModels.FirstOrDefault(vm => IsProgramRoot(vm.SourceCode.File))?.CamResult);
                    plotWindow.SetAxisWithDateLaunch(axisWithDateLaunch);
                    plotWindow.SetAxis(axis);
                    // Per-line source times and their association with line positions come from
                    // the editor's program.
                    plotWindow.SetLinesTime(GetSourceLinesTime(textEditorTmp.Program));
                    plotWindow.SetLinesTimeAssociateToLinePosition(GetLinePositionTime(textEditorTmp.Program));

                    // Flags left false by GetTypePlane, or never computed because the channel
                    // stayed empty, are passed through as false.
                    plotWindow.SetSyncWait(syncWait);
                    plotWindow.SetSyncStop(syncStop);
                    plotWindow.SetSyncLink(syncLink);
                    // ShowDialog blocks until the user closes the plot, so exceptions raised while
                    // it is open also reach the catch below.
                    plotWindow.ShowDialog();
                }
            }
            catch (Exception)
            {
                // Every exception in the block is reported with the same localized analyzer
                // failure text, and the exception itself is not shown.
                string message = Localize.GetText(LocalizeString.TAB_DOC_PGM_Trajectoire_Controle_Simulateur + " " + LocalizeString.isoAnalyzerFailed);
                ClbMessage.Error(message);
            }

        }
        #endregion
        #endregion
    }
    #endregion
}
