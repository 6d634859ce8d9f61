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

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
    /// <summary>Values the function classes keep on the CircularMoveFunction that it does not declare.</summary>
    public abstract partial class CircularMoveFunction
    {
        /// <summary>Value the function classes keep on the CircularMoveFunction (set and read by them).</summary>
        public FunctionParameter<double> ClearanceClearance { get; set; }

        /// <summary>Value the function classes keep on the CircularMoveFunction (set and read by them).</summary>
        public FunctionParameter<double> PenetrationAllowance { get; set; }

        /// <summary>Value the function classes keep on the CircularMoveFunction (set and read by them).</summary>
        public FunctionParameter<double> RetractionOffset { get; set; }

        /// <summary>Value the function classes keep on the CircularMoveFunction (set and read by them).</summary>
        public FunctionParameter<double> ThreadingCycleOption { get; set; }
    }
}
