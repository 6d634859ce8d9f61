using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Parameters the G935 decoder of the TMC base language (TMCISOLanguageBase.DecodeG935Function.cs) gives the cycle, by the names and
    /// types it stores them under (words DELTA, AP0/AP1, NP0/NP1, SECTN, AMPP0/AMPP1, FRP0/FRP1, BFRP0/BFRP1, RFRP0/RFRP1).
    /// </summary>
    public partial class G935_PP_WaveTurning
    {
        public FunctionParameter<int> De { get; set; }
        public FunctionParameter<int> A0 { get; set; }
        public FunctionParameter<int> A1 { get; set; }
        public FunctionParameter<double> N0 { get; set; }
        public FunctionParameter<double> N1 { get; set; }
        public FunctionParameter<double> Nm { get; set; }
        public FunctionParameter<int> M0 { get; set; }
        public FunctionParameter<int> M1 { get; set; }
        public FunctionParameter<double> F0 { get; set; }
        public FunctionParameter<double> F1 { get; set; }
        public FunctionParameter<int> B0 { get; set; }
        public FunctionParameter<int> B1 { get; set; }
        public FunctionParameter<double> R0 { get; set; }
        public FunctionParameter<double> R1 { get; set; }
    }
}
