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

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>Values the function classes keep on the SetSpindleRotationSpeed that it does not declare.</summary>
    public abstract partial class SetSpindleRotationSpeed
    {
        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (set and read by them).</summary>
        public FunctionParameter<int> Clock { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (set and read by them).</summary>
        public FunctionParameter<int> ConstantRotationSpeed { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (set and read by them).</summary>
        public FunctionParameter<int> ConstantSurfaceVelocity { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (set and read by them).</summary>
        public FunctionParameter<int> CounterClock { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (set and read by them).</summary>
        public double S { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (set and read by them).</summary>
        public bool SSpecified { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (set and read by them).</summary>
        public int SpindleDirection { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (set and read by them).</summary>
        public int SpindleId { get; set; }

        /// <summary>Value the function classes keep on the SetSpindleRotationSpeed (set and read by them).</summary>
        public FunctionParameter<double> SpindleSpeed { get; set; }
    }
}
