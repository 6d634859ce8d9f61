using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using AxisPosition = TISIS.Generator.Data.AxisPosition;

namespace Obnotec.TISIS.Document.ViewModel
{
    /// <summary>
    /// Infos of the analysed document the time caches are built from.
    /// </summary>
    public class ProgramDocumentInfos
    {
        /// <summary>Positions of each axis over the time of the machining, all channels together.</summary>
        public Dictionary<Axis, List<AxisPosition>> AxesTimeCachesForMachining { get; set; }
    }

    /// <summary>
    /// Names under which TimeCacheUpdater reads and writes the time caches of the program view
    /// model; each one is the cache property of the same type declared in ProgramViewModel.
    /// </summary>
    public partial class ProgramViewModel
    {
        private ProgramDocumentInfos m_DocumentInfos;

        public ProgramDocumentInfos DocumentInfos
        {
            get { return m_DocumentInfos; }
            set
            {
                m_DocumentInfos = value;
                this.OnPropertyChanged("DocumentInfos");
            }
        }

        /// <summary>Sets the analysis results of each channel (<see cref="IsoAnalyzerResults"/>).</summary>
        public void SetIsoAnalyzerResults(Dictionary<int, List<ISOTextEditor.Data.IsoAnalyzerResult>> _Results)
        {
            IsoAnalyzerResults = _Results;
        }

        /// <summary>The analysis output (<see cref="IsoAnalyzerOutputs"/>).</summary>
        public ISOAnalyzerOutput Interpreter
        {
            get { return IsoAnalyzerOutputs; }
            set { IsoAnalyzerOutputs = value; }
        }

        /// <summary>Machining axis positions per channel (<see cref="MovementsByTimes"/>).</summary>
        public Dictionary<int, Dictionary<Axis, List<AxisPosition>>> AxesMachiningTimeCaches
        {
            get { return MovementsByTimes; }
            set { MovementsByTimes = value; }
        }

        /// <summary>Axis positions of the tool setter functions per channel (<see cref="PositionsByTimes"/>).</summary>
        public Dictionary<int, Dictionary<Axis, List<AxisPosition>>> ToolSetterImpactTimeCaches
        {
            get { return PositionsByTimes; }
            set { PositionsByTimes = value; }
        }

        /// <summary>Axis positions per tool setter function instance (<see cref="MovementsByFunctionInstances"/>).</summary>
        public Dictionary<IFunction, Dictionary<Axis, List<AxisPosition>>> ModifiedToolSetterTimeCaches
        {
            get { return MovementsByFunctionInstances; }
            set { MovementsByFunctionInstances = value; }
        }

        /// <summary>Start time of each movement per channel (<see cref="MovementStartTimes"/>).</summary>
        public Dictionary<int, Dictionary<Movement, double>> AxesTimeCaches
        {
            get { return MovementStartTimes; }
            set { MovementStartTimes = value; }
        }

        /// <summary>Pauses (start, duration) per channel (<see cref="TempoByTimes"/>).</summary>
        public Dictionary<int, List<Tuple<double, double>>> PausesTimeCaches
        {
            get { return TempoByTimes; }
            set { TempoByTimes = value; }
        }

        /// <summary>Feed rates over time per channel (<see cref="FeedRatesByTimes"/>).</summary>
        public Dictionary<int, List<Tuple<double, double, string>>> FeedRatesTimeCaches
        {
            get { return FeedRatesByTimes; }
            set { FeedRatesByTimes = value; }
        }

        /// <summary>M codes over time per channel (<see cref="MCodesByTimes"/>).</summary>
        public Dictionary<int, List<Tuple<double, List<int>>>> MCodeFunctionsTimeCaches
        {
            get { return MCodesByTimes; }
            set { MCodesByTimes = value; }
        }

        /// <summary>Active tool over time per channel (<see cref="ActiveToolNumbersByTimes"/>).</summary>
        public Dictionary<int, List<Tuple<double, ActiveToolValue>>> ToolsTimeCaches
        {
            get { return ActiveToolNumbersByTimes; }
            set { ActiveToolNumbersByTimes = value; }
        }
    }
}
