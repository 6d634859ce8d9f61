// The seven parameters of the synchronized axis switching (X, Y, Z, A, B, C and Q: the channel) under the names the
// SwissDECO36TB_10 decoder (SwissDeco36TB_10_ISO.ApplyAxisSwitchingFunctions.cs) uses; its words are the same, in the same order, as those of the
// holders of SwissDeco36TB_10_ISO.ApplySwitchingFunctions.cs (Singletons.LangSwissDECO36_10.cs).
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    public abstract partial class AxisSwitchingSynchronizedBase
    {
        public FunctionParameter<int> signalDeleteStrobeFixture { get { return this.AxisX; } }
        public FunctionParameter<int> signalClampingStrobeFixture { get { return this.AxisY; } }
        public FunctionParameter<int> signalDeleteStrobeAxisA { get { return this.AxisZ; } }
        public FunctionParameter<int> signalClampingStrobeAxisA { get { return this.AxisA; } }
        public FunctionParameter<int> position1relToPos2relAxisA { get { return this.AxisB; } }
        public FunctionParameter<int> checkPosition1CommandFixture { get { return this.AxisC; } }
        public FunctionParameter<int> position1relToPos2relFixture { get { return this.SynchronizedChannel; } }

        public void addSignalDeleteStrobeFixture(FunctionParameter<int> _Value) { this.AxisX = _Value; }
        public void addSignalClampingStrobeFixture(FunctionParameter<int> _Value) { this.AxisY = _Value; }
        public void addSignalDeleteStrobeAxisA(FunctionParameter<int> _Value) { this.AxisZ = _Value; }
        public void addSignalClampingStrobeAxisA(FunctionParameter<int> _Value) { this.AxisA = _Value; }
        public void addPosition1relToPos2relAxisA(FunctionParameter<int> _Value) { this.AxisB = _Value; }
        public void addCheckPosition1CommandFixture(FunctionParameter<int> _Value) { this.AxisC = _Value; }
        public void addPosition1relToPos2relFixture(FunctionParameter<int> _Value) { this.SynchronizedChannel = _Value; }
    }
}
