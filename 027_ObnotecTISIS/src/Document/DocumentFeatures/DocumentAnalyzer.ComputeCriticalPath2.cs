/*
 * Computes per-line timing for the synchronized steps of a set of programs and stores it on each
 * program. It builds a critical path graph between a start node and a final node, then, for each
 * synchronized node, takes the step's start time from the path time to that node. It walks that
 * step's operations line by line, adding the durations of the machine actions whose source falls
 * inside each line, and records init, finish and cycle times per line. Gaps between recorded lines
 * are then filled, and each program's map is assigned to WantedLinesTime. The node list found
 * between the start and final nodes is returned.
 */
using ISOTextEditor;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ICSharpCode.AvalonEdit.Document;
using System.Collections.ObjectModel;
using Obnotec.TISIS.Views.EditionView.CriticalPathNode;
using System.Windows.Controls;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Singletons;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        /// <summary>
        /// Indica si se realiza el analisis completo (con ejecucion del programa)
        /// </summary>
        public bool RequireFullAnalysis
        {
            get { return requireFullAnalysis; }
            set { requireFullAnalysis = value; }
        }

        /// <summary>
        /// synchronizationData feeds the graph loader, and operations supplies per-program
        /// operation durations that are looked up by Id.
        /// </summary>
        private List<NodeBase> ComputeCriticalPath2(Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> synchronizationData, Dictionary<ProgramEditor, ObservableCollection<DNCLib.Part.Data.Operation>> operations, ObservableCollection<ProgramEditor> programsToTreat = null)
        {
            // When no list is passed, the edition view's logical subprograms are used instead.
            if (programsToTreat == null)
                programsToTreat = Document.EditionView.LogicalSubPrograms;

            List<NodeBase> notFounded = null;

            if (programsToTreat != null)
            {
                // These two nodes bracket the graph, so the loader can link programs between them
                // and the searcher can walk from one to the other.
                DisplayNode startNode = new DisplayNode();
                DisplayNode finalNode = new DisplayNode();

                // Generar sincronizaciones
                var resultDisplayNode = CriticalPathLoader.LoadCriticalPathData(this, startNode, finalNode, synchronizationData, programsToTreat);

                foreach (var item in resultDisplayNode)
                {
                    // Se inicializa las lineas, mas tarde se asignara
                    item.SubPrograms= null;
                    item.Lines = null;
                }

                // Ahora si buscamos que no se conectan con nada
                notFounded = NodeSearcher.GetNearestNode(startNode, finalNode);

                // Keyed by program and then by document line number; a line keeps the first entry
                // written for it, because later writes are skipped by the ContainsKey check.
                Dictionary<ProgramEditor, Dictionary<int, ProgramEditor.LineTime>> mapOfTimesForSyncronizedPoints = new Dictionary<ProgramEditor, Dictionary<int, ProgramEditor.LineTime>>();

                // Crear los mapas de cada programa para poder almacenar los puntos sincronizados
                foreach (var item in resultDisplayNode.Where(x => x.IsSynchronized))
                {
                    // Several synchronized nodes can share one program, so its inner map is
                    // created only once.
                    if (!mapOfTimesForSyncronizedPoints.ContainsKey(item.SelectedProgram))
                    {
                        mapOfTimesForSyncronizedPoints.Add(item.SelectedProgram, new Dictionary<int, ProgramEditor.LineTime>());
                    }

                    foreach (var node in resultDisplayNode)
                    {
                        node.SubPrograms = null;
                        node.Lines = null;
                    }

                    // Tiempo de inicio del paso sincronizado segun el camino hasta el nodo
                    var pathToNode = NodeSearcher.GetNearestNode(startNode, item);
                    var stepTime = item.SynchroStep.AnalysisResult.ElapsedTime;
                    // The step's elapsed time is subtracted from the path time, but a
                    // resource-read fallback is used when the elapsed time is below a
                    // resource-read threshold; for example, with a path time of 10 and an elapsed
                    // time of 4 that meets the threshold, the start is 6.
                    double startTime = item.GetPathTime(pathToNode) - (stepTime >= ResourceReader.ReadDouble(21772) ? stepTime : ResourceReader.ReadDouble(21780));

                    // The actions are copied into a list so that matched actions can be removed,
                    // which keeps each action counted for only one line.
                    List<MachineAction> machineActions = item.SynchroStep.AnalysisResult.MachineActions.ToList();

                    foreach (var operation in item.SynchroStep.Operations)
                    {
                        // Operations run back to back: each one starts at the running startTime,
                        // which then advances by the matching operation's time.
                        operation.StartTime = startTime;

                        // An operation with no matching Id in the program's list does not advance
                        // startTime.
                        var foundOperation = operations[item.SelectedProgram].FirstOrDefault(x => x.Id == operation.Id);
                        if (foundOperation != null)
                        {
                            startTime += foundOperation.Time >= ResourceReader.ReadDouble(21788) ? foundOperation.Time : ResourceReader.ReadDouble(21796);
                        }

                        // Errors here, such as an out-of-range line number from GetLineByNumber,
                        // are logged, and the loop moves on to the next operation.
                        try
                        {
                            DocumentLine fromLine = item.SelectedProgram.Document.GetLineByNumber(operation.FirstLine);
                            // The last line is reduced by a resource-read amount only when it
                            // exceeds a resource-read limit.
                            DocumentLine toLine = item.SelectedProgram.Document.GetLineByNumber(operation.LastLine > ResourceReader.ReadInt32(21804) ? operation.LastLine - ResourceReader.ReadInt32(21808) : operation.LastLine);
                            // Start times of the lines build up from the operation's start time.
                            double lineStartTime = operation.StartTime;

                            for (int lineNumber = fromLine.LineNumber; lineNumber <= toLine.LineNumber; lineNumber += ResourceReader.ReadInt32(21828))
                            {
                                double lineTime = ResourceReader.ReadDouble(21812);
                                DocumentLine line = item.SelectedProgram.Document.GetLineByNumber(lineNumber);

                                // Sumar las acciones de maquina que pertenecen a la linea
                                foreach (var action in machineActions.ToList())
                                {
                                    // An action belongs to the line when its source offset lies
                                    // between the line's start and end offsets, both ends
                                    // included.
                                    if (line.Offset <= action.Source.Location.Offset && action.Source.Location.Offset <= line.EndOffset)
                                    {
                                        lineTime += action.Duration;
                                        machineActions.Remove(action);
                                        continue;
                                    }

                                    // After the line has gathered time, the first action that does
                                    // not match ends the scan for this line.
                                    if (lineTime != ResourceReader.ReadDouble(21820))
                                        break;
                                }

                                if (!mapOfTimesForSyncronizedPoints[item.SelectedProgram].ContainsKey(lineNumber))
                                {
                                    mapOfTimesForSyncronizedPoints[item.SelectedProgram][lineNumber] =
                                        new ProgramEditor.LineTime()
                                        {
                                            CiclyTime = lineTime,
                                            InitTime = lineStartTime,
                                            FinishTime = lineStartTime + lineTime,
                                            SynchronizedStep = item.SynchroStep
                                        };
                                }

                                // The next line starts where this one finished.
                                lineStartTime += lineTime;
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteException(Logger.EventLogName, ex, (short)ResourceReader.ReadInt32(21832), (EventLogEntryType)ResourceReader.ReadInt32(21836), ResourceReader.ReadInt32(21840));
                            Trace.WriteLine(ex.Message);
                        }
                    }
                }

                // Completar las lineas sin tiempo y guardarlas en cada programa
                foreach (var item in programsToTreat)
                {
                    // Holds the last line seen, so that gaps before the next recorded line can be
                    // found.
                    int previousLine = ResourceReader.ReadInt32(21844);

                    if (mapOfTimesForSyncronizedPoints.ContainsKey(item))
                    {
                        var linesTime = mapOfTimesForSyncronizedPoints[item];

                        // The loop iterates over a snapshot because filler lines are added to
                        // linesTime while it runs; entries are visited in the dictionary's
                        // enumeration order.
                        foreach (var timeItem in linesTime.ToList())
                        {
                            // A key that does not directly follow previousLine means lines are
                            // missing between the two.
                            if (timeItem.Key != previousLine + ResourceReader.ReadInt32(21848))
                            {
                                for (int missingLine = previousLine + ResourceReader.ReadInt32(21852); missingLine < timeItem.Key; missingLine += ResourceReader.ReadInt32(21864))
                                {
                                    // Each filler line both starts and finishes at the next
                                    // recorded line's InitTime, so it takes up no time span.
                                    linesTime[missingLine] = new ProgramEditor.LineTime()
                                    {
                                        InitTime = timeItem.Value.InitTime,
                                        FinishTime = timeItem.Value.InitTime,
                                        CiclyTime = ResourceReader.ReadDouble(21856)
                                    };
                                }
                            }

                            previousLine = timeItem.Key;
                        }

                        // A program with no synchronized node keeps its existing WantedLinesTime.
                        item.WantedLinesTime = linesTime;
                    }
                }
            }

            // The result is null when no programs were available to treat.
            return notFounded;
        }
    }

}
