using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;
using ISOTextEditor;
using Obnotec.TISIS.ISOAnalyzer;
using ISOTextEditor.Data;
using System.Collections.Generic;
using Obnotec.TISIS.Common.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using TISIS.Generator.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using AxisPosition = TISIS.Generator.Data.AxisPosition;

namespace Obnotec.TISIS.Document.ViewModel
{
    // The names under which the gantt, resource graph and print code read the program view model.
    public partial class ProgramViewModel
    {
        public ObservableCollection<ProgramEditor> ProgramParserEditors
        {
            get { return ProgramEditors; }
            set { ProgramEditors = value; }
        }

        /// <summary>The program shown (<see cref="Program"/>).</summary>
        public Program File
        {
            get { return Program; }
            set { Program = value; }
        }

        public Program ProgramData => Program;

        /// <summary>The analyzer results by channel (<see cref="IsoAnalyzerResults"/>).</summary>
        public Dictionary<int, List<IsoAnalyzerResult>> AnalyzerResults => IsoAnalyzerResults;

        /// <summary>The analyzer output the resource graph falls back on (<see cref="IsoAnalyzerOutputs"/>).</summary>
        public ISOAnalyzerOutput SymbolTable
        {
            get { return IsoAnalyzerOutputs; }
        }

        public ISOAnalyzerOutput GetISOAnalyzerOutput()
        {
            return IsoAnalyzerOutputs;
        }

        /// <summary>The program's time results (<see cref="ProgramTimes"/>); setting raises both names.</summary>
        public ProgramResult ProgramResult
        {
            get { return ProgramTimes; }
            set
            {
                ProgramTimes = value;
                this.OnPropertyChanged("ProgramResult");
            }
        }

        /// <summary>The program the view model stands for (<see cref="Program"/>).</summary>
        public Program UnderlyingObject
        {
            get { return Program; }
            set { Program = value; }
        }
    }
}
