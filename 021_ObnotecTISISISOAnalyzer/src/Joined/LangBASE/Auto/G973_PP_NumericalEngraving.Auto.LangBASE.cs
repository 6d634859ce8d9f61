using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Media3D;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions.Tool;
using Obnotec.ISIS.ISOAnalyzer.Data.Global;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorData;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineTree;
using Obnotec.ISIS.ISOAnalyzer.Data.ManagementISOPalne;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;
using Obnotec.ISIS.ISOAnalyzer.Data.Properties;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Values the function classes keep on the G973_PP_NumericalEngraving that it does not declare.</summary>
    public partial class G973_PP_NumericalEngraving
    {
        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (set and read by them).</summary>
        public FunctionParameter<double> Advance { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (set and read by them).</summary>
        public FunctionParameter<double> Angle { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (set and read by them).</summary>
        public FunctionParameter<double> Depth2 { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (set and read by them).</summary>
        public FunctionParameter<double> Depth3 { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (set and read by them).</summary>
        public FunctionParameter<double> Diameter { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (set and read by them).</summary>
        public FunctionParameter<double> From { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (set and read by them).</summary>
        public FunctionParameter<double> RealX { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (set and read by them).</summary>
        public FunctionParameter<int> StringToEngrave { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (set and read by them).</summary>
        public FunctionParameter<int> To { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (set and read by them).</summary>
        public FunctionParameter<double> Width { get; set; }

        /// <summary>Value the function classes keep on the G973_PP_NumericalEngraving (set and read by them).</summary>
        public FunctionParameter<double> ZDeviation { get; set; }
    }
}
