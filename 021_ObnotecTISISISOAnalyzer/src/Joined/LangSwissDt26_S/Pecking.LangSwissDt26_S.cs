// Parameters the SwissDT26NCE decoders store on the pecking and inclined thread milling cycles under
// their address letters.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    public partial class Pecking
    {
        public FunctionParameter<double> I { get; set; }
        public FunctionParameter<int> J { get; set; }
        /// <summary>Word K: read as a real by SwissDT26NCE_5TWISO, as an integer by SwissDT13S_ISO_A.</summary>
        public FunctionParameter K { get; set; }
        public FunctionParameter<double> FeedRate { get; set; }

        // Words of the G977 decoder of SwissDT26NCE_SISO (.15) and its tests whether the block gave them.
        private FunctionParameter<double> m_D2;
        public FunctionParameter<double> D10 { get; set; }
        public FunctionParameter<int> O1 { get; set; }
        public FunctionParameter<double> O2 { get; set; }
        public FunctionParameter<double> O3 { get; set; }
        public FunctionParameter<double> O7 { get; set; }
        public FunctionParameter<double> O8 { get; set; }
        public FunctionParameter<int> OP { get; set; }
        public FunctionParameter<int> OL { get; set; }
        public FunctionParameter<double> OD { get; set; }
        public FunctionParameter<double> OT { get; set; }

        public bool IsD() { return IsGiven(this.D); }
        public bool IsD10() { return IsGiven(this.D10); }
        public bool IsD2() { return IsGiven(this.m_D2); }
        public bool IsO1() { return IsGiven(this.O1); }
        public bool IsO2() { return IsGiven(this.O2); }
        public bool IsO3() { return IsGiven(this.O3); }
        public bool IsO7() { return IsGiven(this.O7); }
        public bool IsO8() { return IsGiven(this.O8); }
        public bool IsOP() { return IsGiven(this.OP); }
        public bool IsOL() { return IsGiven(this.OL); }
        public bool IsOD() { return IsGiven(this.OD); }
        public bool IsOT() { return IsGiven(this.OT); }
        public bool IsL() { return IsGiven(this.L); }
        public bool IsQ() { return IsGiven(this.Q); }
        public bool IsR() { return IsGiven(this.R); }

        private static bool IsGiven(FunctionParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }
    }

    public partial class InclinedThreadMilling
    {
        public FunctionParameter<int> J { get; set; }
        public FunctionParameter<double> K { get; set; }
    }
}
