// Values the SwissDT26NCE decoders keep on function classes that do not declare them.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class EccentricPolygoning
    {
        /// <summary>Whether the last word the decoder read carried its argument (its element's Code is 0).</summary>
        public bool Argument { get; set; }

        public FunctionParameter<double> Part { get; set; }
        public FunctionParameter<int> Surfaces { get; set; }
        public FunctionParameter<double> RadialProminence { get; set; }
        public FunctionParameter<double> AngleInclination { get; set; }
        public FunctionParameter<double> LengthAngular { get; set; }
        public FunctionParameter<double> InclinationPeriod { get; set; }

        public void Set_Part(FunctionParameter<double> _Value) { this.Part = _Value; }
        /// <summary>The default value the decoder writes when the block left the word out.</summary>
        public void Set_Part(double _Value) { this.Part = new FunctionParameter<double>(null, _Value); }
        public void Set_Surfaces(FunctionParameter<int> _Value) { this.Surfaces = _Value; }
        public void Set_Surfaces(int _Value) { this.Surfaces = new FunctionParameter<int>(null, _Value); }
        public void Set_RadialProminence(FunctionParameter<double> _Value) { this.RadialProminence = _Value; }
        public void Set_RadialProminence(double _Value) { this.RadialProminence = new FunctionParameter<double>(null, _Value); }
        public void Set_AngleInclination(FunctionParameter<double> _Value) { this.AngleInclination = _Value; }
        public void Set_AngleInclination(double _Value) { this.AngleInclination = new FunctionParameter<double>(null, _Value); }
        public void Set_LengthAngular(FunctionParameter<double> _Value) { this.LengthAngular = _Value; }
        public void Set_LengthAngular(double _Value) { this.LengthAngular = new FunctionParameter<double>(null, _Value); }
        public void Set_InclinationPeriod(FunctionParameter<double> _Value) { this.InclinationPeriod = _Value; }
        public void Set_InclinationPeriod(double _Value) { this.InclinationPeriod = new FunctionParameter<double>(null, _Value); }
    }

    public partial class ManageWithoutMaterial
    {
        /// <summary>Whether the PARAM word carried its argument (its element's Code is 0).</summary>
        public bool Argument { get; set; }
    }

    public partial class PartPickOff
    {
        /// <summary>Whether the last PARAM/SEPOS word carried its argument (its element's Code is 0).</summary>
        public bool Argument { get; set; }
    }

    public partial class BAxisWorkingPlaneFunction
    {
        /// <summary>The G number the decoder gives the function (926).</summary>
        public new int FunctionCode { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    public partial class PositionCutting
    {
        /// <summary>How the cutting starts (the G911 decoder of SwissDT26NCE_SISO sets Chip).</summary>
        public enum StartCutting
        {
            Chip
        }

        public StartCutting Type { get; set; }
    }
}
