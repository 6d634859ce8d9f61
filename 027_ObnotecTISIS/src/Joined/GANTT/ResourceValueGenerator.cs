using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Controls.ResourceGraph.data;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer;
using TISIS.Generator.Data;
using AxisPosition = TISIS.Generator.Data.AxisPosition;

namespace Obnotec.TISIS.Controls.ResourceGraph
{
    /// <summary>
    /// The resource line chart's names for the point builders of <see cref="ResourceGraphTools"/>:
    /// one generator per kind of resource (linear axis, rotary axis, spindle, analyzer fallback).
    /// </summary>
    public static class ResourceValueGenerator
    {
        /// <summary>The spindle synchronizations of the program, with their position in the layout.</summary>
        public static List<Tuple<double, SpindleFunction>> GroupSpindleFunction(ProgramViewModel _ProgramViewModel)
        {
            return ResourceGraphTools.ExtractSpindleSynchronization(_ProgramViewModel);
        }

        public static ObservableCollection<ResourceValue> GenerateAxisResource(KeyValuePair<Axis, List<AxisPosition>> _AxisPositions)
        {
            return ResourceGraphTools.PrepareLinearAxisPoints(_AxisPositions);
        }

        /// <summary>A rotary axis is plotted as the spindle axis it drives.</summary>
        public static ObservableCollection<ResourceValue> GenerateRotaryAxisResource(KeyValuePair<Axis, List<AxisPosition>> _AxisPositions)
        {
            return ResourceGraphTools.PrepareSpindleAxisPoints(_AxisPositions);
        }

        public static ObservableCollection<ResourceValue> GenerateSpindleResource(KeyValuePair<Spindle, List<SpindlePosition>> _SpindlePositions, List<Tuple<double, SpindleFunction>> _SpindleSynchronizations, Dictionary<Spindle, List<SpindlePosition>> _AllSpindlePositions)
        {
            return ResourceGraphTools.PrepareSpindlePoints(_SpindlePositions, _SpindleSynchronizations, _AllSpindlePositions);
        }

        /// <summary>Fallback when the generator produced no positions: the values read from the analyzer output.</summary>
        public static ObservableCollection<ResourceValue> GenerateResource(ISOAnalyzerOutput _AnalyzerResult, string _ResourceName)
        {
            return ResourceGraphTools.PrepareAxisSpindleWithoutResult(_AnalyzerResult, _ResourceName);
        }
    }
}
