using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    /// <summary>
    /// Parameters SwissDeco36_9G_ISO.cs decodes into the axis switching that it does not declare (its declared parameters are
    /// the six axes and the synchronized channel): program parameters P34, P35, P36, P9 and P25, and P3 and P5 kept as Aux3 and
    /// Aux5. Each starts unset (no value) and is set through its Assignment method.
    /// </summary>
    public abstract partial class AxisSwitchingSynchronizedBase
    {
        public FunctionParameter<int> P34 { get; private set; } = new FunctionParameter<int>("P34");
        public FunctionParameter<int> P35 { get; private set; } = new FunctionParameter<int>("P35");
        public FunctionParameter<int> P36 { get; private set; } = new FunctionParameter<int>("P36");
        public FunctionParameter<int> Aux3 { get; private set; } = new FunctionParameter<int>("P3");
        public FunctionParameter<int> Aux5 { get; private set; } = new FunctionParameter<int>("P5");
        public FunctionParameter<int> P9 { get; private set; } = new FunctionParameter<int>("P9");
        public FunctionParameter<int> P25 { get; private set; } = new FunctionParameter<int>("P25");

        public void AssignmentP34(FunctionParameter<int> _Value) { this.P34 = _Value; }
        public void AssignmentP35(FunctionParameter<int> _Value) { this.P35 = _Value; }
        public void AssignmentP36(FunctionParameter<int> _Value) { this.P36 = _Value; }
        public void AssignmentAux3(FunctionParameter<int> _Value) { this.Aux3 = _Value; }
        public void AssignmentAux5(FunctionParameter<int> _Value) { this.Aux5 = _Value; }
        public void AssignmentP9(FunctionParameter<int> _Value) { this.P9 = _Value; }
        public void AssignmentP25(FunctionParameter<int> _Value) { this.P25 = _Value; }
    }
}
