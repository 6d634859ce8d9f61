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
    /// <summary>Values the function classes keep on the G977_PP_Pecking that it does not declare.</summary>
    public partial class G977_PP_Pecking
    {
        /// <summary>Value the function classes keep on the G977_PP_Pecking (set and read by them).</summary>
        public FunctionParameter<double> ChipBreakAccel { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (set and read by them).</summary>
        public FunctionParameter<double> ChipBreakSafetyDist { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (set and read by them).</summary>
        public FunctionParameter<double> DeeperCut { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (set and read by them).</summary>
        public FunctionParameter<double> DepthDegressFactor { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (set and read by them).</summary>
        public FunctionParameter<int> Disengage4kIfPara2_0 { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (set and read by them).</summary>
        public FunctionParameter<int> ElementaryDepth { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (set and read by them).</summary>
        public FunctionParameter<double> FixMinEntryDelay { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (set and read by them).</summary>
        public FunctionParameter<double> MinReEntryDelay { get; set; }

        /// <summary>Value the function classes keep on the G977_PP_Pecking (set and read by them).</summary>
        public FunctionParameter<double> MinStepTimeLimit { get; set; }

        /// <summary>The dwell the G977 decoder (TMCISOLanguageBase.28.cs) reads from the K word (plain data; it hides the base's Dwell step).</summary>
        public new FunctionParameter<double> Dwell { get; set; }
    }
}
