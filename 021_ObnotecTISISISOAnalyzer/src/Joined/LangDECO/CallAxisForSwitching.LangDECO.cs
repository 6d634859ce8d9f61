namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    /// <summary>
    /// States the axis-switching decoder of EvoDECO32ISO_10 (EvoDECO32ISO_10.ApplyAxisSwitchingFunctions.cs) activates on the call that it does not
    /// declare: each is the value read from the block or, when none was given, the machine state the decoder writes.
    /// </summary>
    public partial class CallAxisForSwitching
    {
        public DecodedValue<int> B1Type { get; set; }
        public DecodedValue<int> B2Type { get; set; }
        public DecodedValue<int> B3Type { get; set; }
        public DecodedValue<int> B4Type { get; set; }
        public DecodedValue<int> Q1Type { get; set; }
        public DecodedValue<int> Q2Type { get; set; }
        public DecodedValue<int> M1Type { get; set; }

        public void ActivateB1(DecodedValue<int> _Value) { this.B1Type = _Value; }
        public void ActivateB2(DecodedValue<int> _Value) { this.B2Type = _Value; }
        public void ActivateB3(DecodedValue<int> _Value) { this.B3Type = _Value; }
        public void ActivateB4(DecodedValue<int> _Value) { this.B4Type = _Value; }
        public void ActivateQ1(DecodedValue<int> _Value) { this.Q1Type = _Value; }
        public void ActivateQ2(DecodedValue<int> _Value) { this.Q2Type = _Value; }
        public void ActivateM1(DecodedValue<int> _Value) { this.M1Type = _Value; }

        /// <summary>True when the state holds a value.</summary>
        public bool IsValueSpecified(DecodedValue<int> _Value) { return _Value != null && _Value.HasValue; }
    }
}
