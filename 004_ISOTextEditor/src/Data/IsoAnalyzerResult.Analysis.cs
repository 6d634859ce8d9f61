using System.Collections.Generic;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace ISOTextEditor.Data
{
    // The main program's document analyzers fill an editor's analysis
    // result under these names.
    public partial class IsoAnalyzerResult
    {
        /// <summary>The action blocks of the analysis (the declared ActionBlocks).</summary>
        public List<ActionBlock> Actions
        {
            get { return ActionBlocks; }
            set { ActionBlocks = value; }
        }

        /// <summary>The interpreter results of the analysis (the declared InterpreterResults).</summary>
        public List<IInterpreterResult> InterpreterResult
        {
            get { return InterpreterResults; }
            set { InterpreterResults = value; }
        }

        /// <summary>The interpreter results of the analysis (the declared InterpreterResults).</summary>
        public List<IInterpreterResult> ActionErrors
        {
            get { return InterpreterResults; }
            set { InterpreterResults = value; }
        }

        /// <summary>The analysed channel (the declared ProgramChannel).</summary>
        public ProgramChannel Channel
        {
            get { return ProgramChannel; }
            set { ProgramChannel = value; }
        }

        /// <summary>The machine definition of the analysis (the declared MachineDefinition).</summary>
        public MachineDefinition Machine
        {
            get { return MachineDefinition; }
            set { MachineDefinition = value; }
        }

        /// <summary>Sets the machine definition of the analysis (the declared MachineDefinition).</summary>
        public void AddMachineDefinition(MachineDefinition _MachineDefinition)
        {
            MachineDefinition = _MachineDefinition;
        }
    }
}
