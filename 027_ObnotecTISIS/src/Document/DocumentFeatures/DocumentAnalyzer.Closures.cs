/*
 * Holds the captured state and callback bodies for DocumentAnalyzer's deferred work:
 * AnalyzeClosure updates the document for its DocumentId, PrepareClosure builds synchro steps from
 * channel operations and editors, and DispatchClosure saves the editors held by the PrepareClosure
 * it references. Each body gets its helpers from Singletons and reads its flags and codes from
 * ResourceReader by integer key. SaveEditors needs StepContext and its Editors to be assigned
 * before it runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        private sealed partial class AnalyzeClosure
        {
            /// <summary>
            /// Sets a flag through SingletonHolder545 before the update and again after it. If any
            /// of the three guard checks is true, the method returns early and the closing
            /// SingletonHolder545 call does not run.
            /// </summary>
            internal void ApplyDocumentUpdate()
            {
                Singletons.SingletonHolder545.Invoke(Singletons.InstanceHolder025.Call(Analyzer),
                    Singletons.ResourceReader.ReadInt32(56300) != 0);
                if (Singletons.SingletonHolder0883.Invoke(Singletons.InstanceHolder025.Call(Analyzer))) return;
                if (Singletons.AnalysisGuard.Call(Analyzer)) return;
                // Stops when the id returned by SelfHolder084 equals this closure's DocumentId.
                if (Singletons.GuidEquality.Call(
                        Singletons.SelfHolder084.Invoke(Singletons.InstanceHolder025.Call(Analyzer)), DocumentId)) return;
                Singletons.SingletonHolder406.Call(Analyzer,
                    Singletons.Orchard.Invoke(Singletons.Marker39.Invoke(Singletons.InstanceHolder025.Call(Analyzer))),
                    DocumentId, Dispatcher);
                Singletons.SingletonHolder545.Invoke(Singletons.InstanceHolder025.Call(Analyzer),
                    Singletons.ResourceReader.ReadInt32(56304) != 0);
            }
        }

        private sealed class PrepareClosure
        {
            public ObservableCollection<ISOTextEditor.ProgramEditor> Editors;
            public List<ISOSynchronizedStep.ISOSynchroStep> SynchroSteps;
            public DocumentAnalyzer Analyzer;
            public Dictionary<ProgramChannel, ObservableCollection<Operation>> ChannelOperations;

            /// <summary>
            /// Overwrites SynchroSteps with a new result, so Analyzer, ChannelOperations and
            /// Editors must be set before this runs.
            /// </summary>
            internal void BuildSynchroSteps()
            {
                SynchroSteps = Singletons.SingletonHolder07412.Call(Analyzer, ChannelOperations, Editors);
            }
        }

        private sealed class DispatchClosure
        {
            public bool IsSaved;
            public PrepareClosure StepContext;

            internal void SaveEditors()
            {
                try
                {
                    Singletons.SingletonHolder11615.Invoke(
                        Singletons.SingletonHolder00112.Invoke(
                            Singletons.InstanceHolder535.Invoke(StepContext.Editors, Singletons.ResourceReader.ReadInt32(56308))),
                        StepContext.Editors);
                }
                catch (Exception ex)
                {
                    // Logs the exception with values read from ResourceReader, cast to a short and
                    // an EventLogEntryType. IsSaved is then assigned, and this failure path is the
                    // only place it is set.
                    Singletons.ProtectedInstanceHolder45.Invoke(Singletons.EventLogNameGetter.Call(), ex,
                        (short)Singletons.ResourceReader.ReadInt32(56312),
                        (EventLogEntryType)Singletons.ResourceReader.ReadInt32(56316),
                        Singletons.ResourceReader.ReadInt32(56320));
                    IsSaved = Singletons.ResourceReader.ReadInt32(56324) != 0;
                }
            }
        }

        private sealed partial class AnalysisContext
        {
            public DocumentAnalyzer Analyzer;
            public MachineDefinition Machine;
            public ISOAnalyzerOutput AnalyzerOutput;
        }
    }
}
