// Values the TMC G962 decoder (TMCISOLanguageBase.DecodeG962Function.cs) reads from a block and keeps on the hexalobe cycle, each as the
// parameter it read; XParameter is the same parameter, which the decoder links to the element it was read from.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles
{
    public partial class HexaLobeMillingCycle
    {
        public FunctionParameter<int> ToolNumber { get; set; }
        public FunctionParameter<int> BlowOffTime { get; set; }
        public FunctionParameter<double> DampingBlockLength { get; set; }
        public FunctionParameter<double> LobeAngle { get; set; }
        public FunctionParameter<double> ExtraGashBottomRounding { get; set; }
        public FunctionParameter<int> GrindingWheelOrientation { get; set; }
        public FunctionParameter<double> PeripheralWheelRadius { get; set; }
        public FunctionParameter<int> RoughingCycleCall { get; set; }

        /// <summary><see cref="ToolNumber"/>.</summary>
        public FunctionParameter<int> ToolNumberParameter { get { return this.ToolNumber; } }
        /// <summary><see cref="BlowOffTime"/>.</summary>
        public FunctionParameter<int> BlowOffTimeParameter { get { return this.BlowOffTime; } }
        /// <summary><see cref="DampingBlockLength"/>.</summary>
        public FunctionParameter<double> DampingBlockLengthParameter { get { return this.DampingBlockLength; } }
        /// <summary><see cref="LobeAngle"/>.</summary>
        public FunctionParameter<double> LobeAngleParameter { get { return this.LobeAngle; } }
        /// <summary><see cref="ExtraGashBottomRounding"/>.</summary>
        public FunctionParameter<double> ExtraGashBottomRoundingParameter { get { return this.ExtraGashBottomRounding; } }
        /// <summary><see cref="GrindingWheelOrientation"/>.</summary>
        public FunctionParameter<int> GrindingWheelOrientationParameter { get { return this.GrindingWheelOrientation; } }
        /// <summary><see cref="PeripheralWheelRadius"/>.</summary>
        public FunctionParameter<double> PeripheralWheelRadiusParameter { get { return this.PeripheralWheelRadius; } }
        /// <summary><see cref="RoughingCycleCall"/>.</summary>
        public FunctionParameter<int> RoughingCycleCallParameter { get { return this.RoughingCycleCall; } }
    }
}
