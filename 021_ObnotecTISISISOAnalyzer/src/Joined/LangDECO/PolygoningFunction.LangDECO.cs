using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    /// <summary>
    /// Values the DECO dialects' G951 decoders keep on the polygoning cycle that it does not declare: their addresses,
    /// types and order differ from those of its declared parameters, so each is kept as plain data.
    /// </summary>
    public partial class PolygoningFunction
    {
        // EvoDECO10ISO_10.DecodeG951Function.cs: addresses D, G, J, N, P, Q, R, S, T, X
        public FunctionParameter<int> Croissement { get; set; }
        public FunctionParameter<int> InterpolationType { get; set; }
        public FunctionParameter<int> ShapingFactor { get; set; }
        public FunctionParameter<double> PlungeFeeding { get; set; }
        public FunctionParameter<int> PulleyTeeth { get; set; }
        public FunctionParameter<double> PulleyDiameterMM { get; set; }
        public FunctionParameter<int> CounterWeigth { get; set; }
        public FunctionParameter<double> DepthFactor { get; set; }
        public FunctionParameter<int> Dressing { get; set; }
        public FunctionParameter<double> FeedAdvanceFactor { get; set; }
    }
}
