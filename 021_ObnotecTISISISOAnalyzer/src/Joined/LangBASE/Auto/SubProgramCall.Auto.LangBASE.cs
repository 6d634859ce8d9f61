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

namespace Obnotec.TISIS.ISOAnalyzer.Functions.SubProgramCall
{
    /// <summary>Values the function classes keep on the SubProgramCall that it does not declare.</summary>
    public partial class SubProgramCall
    {
        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> AParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> BParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> CParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> DParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> HParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> IParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> JParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> KParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> LParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> MParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> NParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> OParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> PParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<int> ProgramNumberParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> QParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> RParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<int> RepeatNTimesParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> SParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> SequenceNumberParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> TParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> XParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> YParameter { get; set; }

        /// <summary>Value the function classes keep on the SubProgramCall (set and read by them).</summary>
        public FunctionParameter<double> ZParameter { get; set; }
    }
}
