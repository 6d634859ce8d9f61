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
    /// <summary>Values the function classes keep on the G966_SeveralPassagesTurning that it does not declare.</summary>
    public partial class G966_SeveralPassagesTurning
    {
        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> B { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> D { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> E { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<int> F { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> H { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<int> I { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> J { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<int> N { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> P { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<int> Q { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<int> R { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> S { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> T { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> U { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> V { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> W { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> X { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> XI { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<int> XP { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> Y { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> Z { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> ZI { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (set and read by them).</summary>
        public FunctionParameter<double> ZP { get; set; }
    }
}
