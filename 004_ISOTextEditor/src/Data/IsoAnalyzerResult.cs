using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Common;
using Obnotec.DNCLib.Common.Events;
using Obnotec.DNCLib.Common.File;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Tools;
using Obnotec.DNCLib.Part.Settings;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace ISOTextEditor.Data
{
    /// <summary>
    /// Bindable container for one analysis run. Every setter replaces the whole list and raises a
    /// change for that property, so adding to a list in place raises no notification.
    /// </summary>
    public partial class IsoAnalyzerResult : INotifyPropertyChanged
    {
        // m_MachineActions
        private List<ActionBlock> m_MachineActions;
        // m_Errors
        private List<ISOAnalyzerException> m_Errors;
        private ProgramChannel m_ProgramChannel;
        // List of results for each of the interpreters return by the ISO analysis
        private List<IInterpreterResult> m_InterpreterResults;
        private List<ISOAnalyzerException> m_Warnings;
        private MachineDefinition m_MachineDefinition;
        private List<ISOSynchroStep> m_IsoSynchroSteps;

        // Constructor
        public IsoAnalyzerResult()
        {
            // Action blocks, errors, warnings and synchro steps start as empty lists, so readers
            // can enumerate them before any analysis has been stored.
            m_MachineActions = new List<ActionBlock>();
            m_Errors = new List<ISOAnalyzerException>();
            m_Warnings = new List<ISOAnalyzerException>();
            m_IsoSynchroSteps = new List<ISOSynchroStep>();
            // InterpreterResults and MachineDefinition get no initial value and stay null until a
            // setter assigns them.
            m_ProgramChannel = null;
        }

        /// <summary>
        /// Gets or sets the machine actions.
        /// </summary>
        /// <value>
        /// The machine actions.
        /// </value>
        public List<ActionBlock> ActionBlocks
        {
            get { return m_MachineActions; }
            set
            {
                m_MachineActions = value;
                // The name string must match the property name exactly, or bindings to
                // ActionBlocks will not refresh.
                OnPropertyChanged("ActionBlocks");
            }
        }

        /// <summary>
        /// SynchroStep storage for sub-ordinate programs
        /// </summary>
        public List<ISOSynchroStep> ISOSynchroSteps
        {
            get { return m_IsoSynchroSteps; }
            set
            {
                m_IsoSynchroSteps = value;
                OnPropertyChanged("ISOSynchroSteps");
            }
        }

        public List<IInterpreterResult> InterpreterResults
        {
            get { return m_InterpreterResults; }
            set
            {
                // Null is accepted and passed on unchanged to anything bound to this property.
                m_InterpreterResults = value;
                OnPropertyChanged("InterpreterResults");
            }
        }

        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        /// <value>
        /// The errors.
        /// </value>
        public List<ISOAnalyzerException> Errors
        {
            get { return m_Errors; }
            set
            {
                m_Errors = value;
                OnPropertyChanged("Errors");
            }
        }

        public List<ISOAnalyzerException> Warnings
        {
            get { return m_Warnings; }
            set
            {
                m_Warnings = value;
                OnPropertyChanged("Warnings");
            }
        }

        public ProgramChannel ProgramChannel
        {
            get { return m_ProgramChannel; }
            set
            {
                m_ProgramChannel = value;
                OnPropertyChanged("ProgramChannel");
            }
        }

        public MachineDefinition MachineDefinition
        {
            get { return m_MachineDefinition; }
            set
            {
                m_MachineDefinition = value;
                OnPropertyChanged("MachineDefinition");
            }
        }
        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Called when [property changed].
        /// </summary>
        /// <param name="_PropertyName">Name of the _ property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The delegate is copied to a local first, so a handler that unsubscribes between the
            // null check and the call cannot make the call throw.
            PropertyChangedEventHandler handler = PropertyChanged;
            if(handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }

    /// <summary>
    /// Event which indicates that the edited text should be updated with the newly
    /// generated operation and tool.
    /// </summary>
    public partial class OperationEventArgs : EventArgs
    {
        /// <summary>
        /// The constructor.
        /// </summary>
        /// <param name="_Operation"></param>
        public OperationEventArgs(Operation _Operation)
        {
            // The operation is stored as given, null included.
            Operation = _Operation;
        }

        /// <summary>
        /// The Operation that should be converted to code and placed into the 
        /// edited text.
        /// </summary>
        public Operation Operation { get; set; }
    }
}
