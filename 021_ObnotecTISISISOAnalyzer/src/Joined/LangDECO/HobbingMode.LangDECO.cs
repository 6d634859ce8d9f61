using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    /// <summary>
    /// Values the G952 decoder of EvoDECO32ISO_10 (EvoDECO32ISO_10.DecodeG952Function.cs) keeps on the hobbing cycle that it does not
    /// declare: that decoder writes its first value to the declared ToolNumber, so its other values cannot be matched to the
    /// declared parameters one by one and are kept as plain data.
    /// </summary>
    public partial class HobbingMode
    {
        public FunctionParameter<int> PreviousToolNumber { get; set; }
        public FunctionParameter<int> ToolRepetition { get; set; }
        public FunctionParameter<int> BarMinDiameter { get; set; }
        public FunctionParameter<double> BarMaxDiameter { get; set; }
        public FunctionParameter<int> DistanceBarFront { get; set; }
        public FunctionParameter<double> ExecutionStageNumber { get; set; }
        public FunctionParameter<int> RotationY1 { get; set; }
        public FunctionParameter<int> RotationY2 { get; set; }
        public FunctionParameter<double> LenSingleProcessInstructions { get; set; }
    }
}
