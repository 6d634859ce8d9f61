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

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>Values the function classes keep on the NormalLinearMove that it does not declare.</summary>
    public partial class NormalLinearMove
    {
        /// <summary>Value the function classes keep on the NormalLinearMove (set and read by them).</summary>
        public FunctionParameter<double> ChamferFactor { get; set; }

        /// <summary>Value the function classes keep on the NormalLinearMove (set and read by them).</summary>
        public FunctionParameter<double> ChamferRadius { get; set; }

        /// <summary>Value the function classes keep on the NormalLinearMove (set and read by them).</summary>
        public int WeightCylinder { get; set; }

        /// <summary>Value the function classes keep on the NormalLinearMove (set and read by them).</summary>
        public FunctionParameter FeedRateMode { get; set; }
    }
}
