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

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    /// <summary>Values the function classes keep on the ThreeMCodeFunctionBase that it does not declare.</summary>
    public abstract partial class ThreeMCodeFunctionBase
    {
        /// <summary>Value the function classes keep on the ThreeMCodeFunctionBase (set and read by them).</summary>
        public int MCodeValue { get; set; }

        /// <summary>Value the function classes keep on the ThreeMCodeFunctionBase (set and read by them).</summary>
        public int MCodeValue2 { get; set; }

        /// <summary>Value the function classes keep on the ThreeMCodeFunctionBase (set and read by them).</summary>
        public int MCodeValue3 { get; set; }

        /// <summary>Value the function classes keep on the ThreeMCodeFunctionBase (set and read by them).</summary>
        public CodeElement Token { get; set; }

        /// <summary>Value the function classes keep on the ThreeMCodeFunctionBase (set and read by them).</summary>
        public double _next_value { get; set; }

        /// <summary>Value the function classes keep on the ThreeMCodeFunctionBase (set and read by them).</summary>
        public double _speed { get; set; }
    }
}
