/*
 * Holds one step of an ISO program in the editor: it ties a span of the text document, marked by
 * start and end anchors, to analyzer step data, its start and end synchronizations and a list of
 * operations. Only Updated and IsInMainLoop raise PropertyChanged, so only those two refresh bound
 * views. Clone builds a new step that shares the anchors, ISOSynchroStep and synchronizations by
 * reference and gets its own copy of each operation. CopyTo writes the same shared references into
 * an existing step, leaving its operations and IsInMainLoop as they were.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using ICSharpCode.AvalonEdit.Document;

using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;

using Obnotec.DNCLib.Part.Data;

using ISOTextEditor.Synchronizer.MultiChannel;

namespace ISOTextEditor
{
    public partial class ProgramEditor : INotifyPropertyChanged, IDisposable
    {
        #region Internal defs.
        public partial class SynchronizedStep : INotifyPropertyChanged, ICloneable
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            public SynchronizedStep()
            {
                // The collection is made here so that Clone can add to a fresh step's Operations
                // at once; the Operations setter can still swap it for another.
                m_Operations = new ObservableCollection<Operation>();
                ISOSynchroStep = new ISOSynchroStep();
            }

            #region Properties.
            /// <summary>
            /// An AvalonEdit TextAnchor follows edits to the document, so the step's span moves
            /// with text inserted or removed before it.
            /// </summary>
            public TextAnchor StartLine
                { get; set; }

            public TextAnchor EndLine
                { get; set; }

            public long Updated
            {
                get
                {
                    return m_Updated;
                }
                set
                {
                    m_Updated = value;
                    // The name is passed explicitly, though CallerMemberName would supply the same
                    // "Updated" here.
                    OnPropertyChanged("Updated");
                }
            }

            public bool IsInMainLoop
            {
                get
                {
                    return m_IsInMainLoop;
                }
                set
                {
                    m_IsInMainLoop = value;
                    OnPropertyChanged("IsInMainLoop");
                }
            }

            public ObservableCollection<Operation> Operations
            {
                get { return m_Operations; }
                set { m_Operations = value; }
            }

            public ISOSynchroStep ISOSynchroStep
                { get; set; }

            public SynchronizationBase StartSynchronization
                { get; set; }

            public SynchronizationBase EndSynchronization
                { get; set; }
            #endregion // Properties.

            #region Events.
            public event PropertyChangedEventHandler PropertyChanged;

            protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
            {
                // Copying the handler to a local first means an unsubscribe on another thread
                // cannot turn it null between the test and the call.
                PropertyChangedEventHandler aHandler = PropertyChanged;
                if(aHandler == null) return;

                aHandler(this,
                         new PropertyChangedEventArgs(_PropertyName));
            }
            #endregion // Events.

            #region ICloneable Members
            public object Clone()
            {
                SynchronizedStep aSynchroStepCloned = new SynchronizedStep();
                                
                aSynchroStepCloned.StartLine = StartLine;
                aSynchroStepCloned.EndLine = EndLine;
                // This is a shared reference, so changes made to that analyzer step show up in
                // both steps.
                aSynchroStepCloned.ISOSynchroStep = ISOSynchroStep;
                aSynchroStepCloned.Updated = Updated;
                aSynchroStepCloned.StartSynchronization = StartSynchronization;
                aSynchroStepCloned.EndSynchronization = EndSynchronization;
                foreach(Operation aOperation in Operations)
                {
                    // Each operation is cloned into the new list, so adding or removing operations
                    // on the copy leaves the original's list unchanged.
                    aSynchroStepCloned.Operations.Add((Operation)aOperation.Clone());
                }

                return aSynchroStepCloned;
            }

            public void CopyTo(SynchronizedStep _OtherSynchroStep)
            {
                _OtherSynchroStep.StartSynchronization = StartSynchronization;
                _OtherSynchroStep.EndSynchronization = EndSynchronization;
                _OtherSynchroStep.StartLine = StartLine;
                _OtherSynchroStep.EndLine = EndLine;
                _OtherSynchroStep.ISOSynchroStep = ISOSynchroStep;
                // Setting Updated through the property raises the target's PropertyChanged, so
                // views bound to the target see the copied value.
                _OtherSynchroStep.Updated = Updated;
            }
            #endregion

            #region Private attributes.
            private ObservableCollection<Operation> m_Operations;

            private bool m_IsInMainLoop;

            private Int64 m_Updated;
            #endregion // Private attributes.
        }
        #endregion
    }
}
