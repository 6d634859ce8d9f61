/*
 * Turns analyzer output into time figures on the program view model and into per-operation
 * estimates. ComputePartTimes returns, per channel index, a list of times plus a cycle time. The
 * method stores the cycle, machining and load/unload times, then pairs each channel's times with
 * the operations of the editor on that channel. Operations come from the editor's synchronized
 * steps, filtered by Editor.IsNotOtherOperation. Nothing changes when the document has no program
 * view model.
 */
using EditorConfigurator.Synchronizer;
using ISOTextEditor;
using ISOTextEditor.Data;
using ISOTextEditor.Document.Elements;
using ISOTextEditor.Sentences;
using ISOTextEditor.Visuals;
using MindFusion.Diagramming;
using MeldeRix.Extensions;
using MeldeRix.Wpf.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Shared.Code.Document;
using Shared.Code.Pdm.Pom;
using Shared.Data.Frontend.Documents;
using Singletons;
using TISIS.Methods.ConsumptionEstimater.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;
using Obnotec.DNCLib.Diagnostic.CriticalPath.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISIt.Client;
using Obnotec.ISIS.ISIt.Facade;
using Obnotec.ISIS.ISOAnalyzer.Code;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;
using Obnotec.ISIS.Manager.Code.ViewModel;
using Obnotec.ISIS.Reporting.Code.ViewModel.Base;
using Obnotec.ISIS.Reporting.Data;
using Obnotec.ISIS.Reporting.DataManager.Data;
using Obnotec.ISIS.Reporting.Entities;
using Obnotec.ISIS.Reporting.Facade;
using Obnotec.ISIS.Views.EditionView.CriticalPathNode;
using Obnotec.ISIS.Views.EditionView.ParameterPicker;
using Jace;
using Obnotec.TISIS.Common.Extensibility;
using Obnotec.TISIS.ExtendedOption.Data;
using Obnotec.TISIS.ExtendedOption.Data.Sentences;
using Obnotec.TISIS.ISOAnalyzer;
using TISIS.Generator.Data;
using Obnotec.ISIS.Helpers;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    /// <summary>
    ///  Class in charge of the post-calculation of some information on the document elements, after or before the generation of some output file.
    /// </summary>
    public partial class DocumentAnalyzer
    {
        #region BlockTime comparison
        protected void ComputeConsumptionEstimation(ISOAnalyzerOutput _IsoAnalyzerOutputs)
        {
            // When this is null the whole computation is skipped, so earlier CycleTime,
            // MachiningTime and Estimated values stay as they were.
            var document = Document.GetProgramViewModel();
            if (document != null)
            {
                // Item1 maps a channel index to its ordered list of times and Item2 holds the
                // cycle time, as the code below uses them.
                Tuple<Dictionary<int, List<double>>, double> partsTuple =
                  document.GetProgramEditors().ComputePartTimes(_IsoAnalyzerOutputs,
                        document.MachineView,
                        @"TxtCycle",
                        ResourceReader.ReadDouble(22280),
                        ResourceReader.ReadDouble(22288),
                        ResourceReader.ReadDouble(22296),
                        Document.IsEditionDocument);

                document.CycleTime = partsTuple.Item2;

                // Adds up every time of every channel, e.g. {0:[2,3], 1:[5]} gives 10.
                document.MachiningTime = partsTuple.Item1.Sum(pair => pair.Value.Sum());
                // Derived from machining time by dividing by one resource value and multiplying by
                // another; this is double arithmetic, so a zero divisor gives infinity or NaN
                // rather than an exception.
                document.LoadUnload = document.MachiningTime / ResourceReader.ReadDouble(22304) * ResourceReader.ReadDouble(22312);

                foreach (ProgramEditor programEditor in document.GetProgramEditors())
                {
                    // Editors whose channel has no entry are skipped, so their operations keep any
                    // earlier Estimated value.
                    if (partsTuple.Item1.ContainsKey(programEditor.Channel.Index))
                    {
                        List<double> channelVals = partsTuple.Item1[programEditor.Channel.Index];
                        List<Operation> operations = new List<Operation>();

                        // Step order and operation order decide which time goes to which
                        // operation, so they must match the order of the channel's time list.
                        foreach (ProgramEditor.SynchronizedStep step in programEditor.GetSynchronizedSteps())
                        {
                            operations.AddRange(step.GetOperations().Where(Editor.IsNotOtherOperation));
                        }

                        // Times are only assigned when the counts agree; with 3 times and 2
                        // operations nothing on this channel is updated.
                        if (channelVals.Count == operations.Count)
                        {
                            IEnumerator<double> channelValEnumerator = channelVals.GetEnumerator();
                            IEnumerator<Operation> operationEnumerator = operations.GetEnumerator();

                            // Both enumerators advance together, so the i-th time goes to the i-th
                            // operation.
                            while (channelValEnumerator.MoveNext() && operationEnumerator.MoveNext())
                            {
                                operationEnumerator.Current.Estimated = channelValEnumerator.Current;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
