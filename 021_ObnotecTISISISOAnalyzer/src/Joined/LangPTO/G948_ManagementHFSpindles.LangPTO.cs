using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Settings the PTO decoder (PtoLanguageBase.EmitSpindleCommands.cs, EmitSpindleCommands) copies onto the cycle, under the names it
    /// matches the parameter keys against (nameof). They are kept here as plain values of the cycle.
    /// </summary>
    public partial class G948_ManagementHFSpindles
    {
        /// <summary>The spindle option the decoder reads (main, opposing or both spindles); only its name is used as a key.</summary>
        public int OpcionMode { get; set; }

        /// <summary>Whether the main spindle is selected.</summary>
        public bool MainAxis { get; set; }

        /// <summary>Whether the main spindle selection can be changed.</summary>
        public bool MainAxis_Enabled { get; set; }

        /// <summary>Whether the opposing spindle is selected.</summary>
        public bool OpposingAxis { get; set; }

        /// <summary>Whether the opposing spindle selection can be changed.</summary>
        public bool OpposingAxis_Enabled { get; set; }

        /// <summary>Whether the bar extraction cycle is on (parameter value 1).</summary>
        public bool BarExtractionCycle { get; set; }

        /// <summary>Bar protrusion.</summary>
        public FunctionParameter<double> BarProtrusion { get; set; }

        /// <summary>Whether the swing gripper is used (parameter value 1).</summary>
        public bool SwingGripper { get; set; }

        /// <summary>Whether the spindle turns freely (parameter value 1).</summary>
        public bool FreeWheel { get; set; }

        /// <summary>Whether the cycle waits for the counter-spindle to catch the part (parameter value 1).</summary>
        public bool WaitForContraSpindleCatch { get; set; }

        /// <summary>Type of part ejection.</summary>
        public FunctionParameter<int> EjectPieceType { get; set; }

        /// <summary>Spindle speed for the part ejection.</summary>
        public FunctionParameter<double> PieceEjectRPM { get; set; }

        /// <summary>Code of the part ejection.</summary>
        public FunctionParameter<int> EjectCode { get; set; }
    }
}
