/*
 * Wraps a synchronized step of a program editor as a node for critical-path calculations, so path
 * totals can be read from the steps along a path. A path's duration adds up the step durations,
 * and its element count adds up the operations of each step. Both totals cast every node in the
 * list to DisplayNode, so a path must hold only DisplayNode instances.
 */
using ISOAnalyzerClassLibrary;
using ISOTextEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;
using ISOTextEditor.Synchronizer.MultiChannel;

namespace Obnotec.TISIS.Views.EditionView.CriticalPathNode
{
    public partial class DisplayNode : NodeBase
    {

        ProgramEditor _ProgramEditor;
        SynchronizationBase _Synchronization;

        public DisplayNode()
        {
        }

        public SynchronizationBase Synchronization
        {
            get
            {
                return _Synchronization;
            }

            set
            {
                _Synchronization = value;
            }
        }

        public override double GetPathDuration(List<NodeBase> _Path)
        {
            // Skips nodes without a step or inner ISO step, and counts any non-positive duration
            // as zero; for example, durations 2.5, -1 and 3 give 5.5.
            return _Path.Where(m => ((DisplayNode)m).SynchroStep?.ISOSynchroStep != null).Sum(m => ((DisplayNode)m).SynchroStep.ISOSynchroStep.Duration > 0 ? ((DisplayNode)m).SynchroStep.ISOSynchroStep.Duration : 0);
        }

        public override int GetPathNumberElement(List<NodeBase> _Path)
        {
            // Counts every operation of every step, so two steps with 3 and 4 operations give 7;
            // nodes without a step add nothing.
            return _Path.Where(m => ((DisplayNode)m).SynchroStep != null).SelectMany(m => ((DisplayNode)m).SynchroStep.Operations).Count();
        }

        ProgramEditor.SynchronizedStep _SynchroStep;

        public ProgramEditor.SynchronizedStep SynchroStep
        {
            get { return _SynchroStep; }
            set { _SynchroStep = value; }
        }
        public ProgramEditor ProgramEditor
        {
            get { return _ProgramEditor; }
            set { _ProgramEditor = value; }
        }

    }
}
