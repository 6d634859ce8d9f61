using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Pause
{
    /// <summary>
    /// The pause durations as the Fanuc A G4 decoder (ISOFanucTypeA.DecodeG4Function) reads and writes them: K is the X word, kept in
    /// <see cref="Duration"/>; U is the U word, kept in <see cref="OtherDuration"/> (both real, in the declared order).
    /// </summary>
    public partial class PauseFunctionIsoA
    {
        public FunctionParameter<double> K() { return this.Duration; }

        public void K(FunctionParameter<double> _Duration) { this.Duration = _Duration; }

        public void K(double _Duration) { this.Duration = new FunctionParameter<double>(this.Duration.ParameterName, _Duration); }

        public FunctionParameter<double> U() { return this.OtherDuration; }

        public void U(FunctionParameter<double> _Duration) { this.OtherDuration = _Duration; }

        public void U(double _Duration) { this.OtherDuration = new FunctionParameter<double>(this.OtherDuration.ParameterName, _Duration); }
    }
}
