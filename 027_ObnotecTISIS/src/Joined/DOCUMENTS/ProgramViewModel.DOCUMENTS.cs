using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.Common.Data;
using TISIS.Generator.Data;

namespace Obnotec.TISIS.Document.ViewModel
{
    /// <summary>
    /// Names under which the document features (generator, analyzer, time caches, programming errors)
    /// read the program view model's editors, results and machine-action durations.
    /// </summary>
    public partial class ProgramViewModel
    {
        /// <summary>Machine actions of each channel with their start times (<see cref="MachineActionsByTimes"/>).</summary>
        public Dictionary<int, List<Tuple<double, MachineAction>>> DurationsCaches
        {
            get { return MachineActionsByTimes; }
            set { MachineActionsByTimes = value; }
        }

        /// <summary>The editors of the program's channels (<see cref="ProgramEditors"/>).</summary>
        public ObservableCollection<ProgramEditor> Editor
        {
            get { return ProgramEditors; }
        }

        /// <summary>The editors of the program's channels (<see cref="ProgramEditors"/>).</summary>
        public ObservableCollection<ProgramEditor> Programs
        {
            get { return ProgramEditors; }
        }

        /// <summary>The editors of the program's channels, one per channel (<see cref="ProgramEditors"/>).</summary>
        public ObservableCollection<ProgramEditor> Channels
        {
            get { return ProgramEditors; }
        }

        /// <summary>The editors of the program's channels (<see cref="ProgramEditors"/>).</summary>
        public ObservableCollection<ProgramEditor> Editors
        {
            get { return ProgramEditors; }
        }

        /// <summary>The editors of the program's channels, one per channel (<see cref="ProgramEditors"/>).</summary>
        public ObservableCollection<ProgramEditor> ChannelCollection
        {
            get { return ProgramEditors; }
        }

        /// <summary>Result of the program's generation (<see cref="GeneratorResult"/>).</summary>
        public GeneratorResult GenerationResult
        {
            get { return GeneratorResult; }
            set { GeneratorResult = value; }
        }

        /// <summary>Output of the ISO analysis (<see cref="IsoAnalyzerOutputs"/>).</summary>
        public ISOAnalyzerOutput ISOAnalyzerOutput
        {
            get { return IsoAnalyzerOutputs; }
            set { IsoAnalyzerOutputs = value; }
        }

        /// <summary>Result of the post-processing (<see cref="PostProcessorResult"/>).</summary>
        public PostProcessorResult PostprocessorResult
        {
            get { return PostProcessorResult; }
        }

        /// <summary>Sets the program the view model shows (<see cref="Program"/>).</summary>
        public void SetProgram(Program _Program)
        {
            Program = _Program;
        }
    }
}
