namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    /// <summary>
    /// Values the CT20V2CE_5 decoders (G951-G953, CT20V2CE_5_ISO.cs) keep on the polygoning, hobbing and thread milling
    /// cycles under names the cycles do not declare: the value of each address read (P, Q, O, R, E, C, W, X, B), null while
    /// not given, kept as plain data.
    /// </summary>
    public partial class PolygoningFunction
    {
        public int? BladeCode { get; set; }
        public int? BladeCount { get; set; }
        public double? UpMarginM { get; set; }
        public double? CutSpeedMMin { get; set; }
        public int? DivideGrindingMode { get; set; }
        public double? BladeWeightKg { get; set; }
        public int? BarringRotateSpeedMeter { get; set; }
        public double? CoolingControlMMin { get; set; }
        public double? BarringRotateAngle { get; set; }
    }

    /// <summary>The G952 values of the CT20V2CE_5 decoder, as on <see cref="PolygoningFunction"/>.</summary>
    public partial class HobbingMode
    {
        public int? BladeCode { get; set; }
        public int? BladeCount { get; set; }
        public double? UpMarginM { get; set; }
        public double? CutSpeedMMin { get; set; }
        public int? DivideGrindingMode { get; set; }
        public double? BladeWeightKg { get; set; }
        public int? BarringRotateSpeedMeter { get; set; }
        public double? CoolingControlMMin { get; set; }
        public double? BarringRotateAngle { get; set; }
    }

    /// <summary>The G953 values of the CT20V2CE_5 decoder, as on <see cref="PolygoningFunction"/>.</summary>
    public partial class ThreadMillingMode
    {
        public int? BladeCode { get; set; }
        public int? BladeCount { get; set; }
        public double? UpMarginM { get; set; }
        public double? CutSpeedMMin { get; set; }
        public int? DivideGrindingMode { get; set; }
        public double? BladeWeightKg { get; set; }
        public int? BarringRotateSpeedMeter { get; set; }
        public double? CoolingControlMMin { get; set; }
        public double? BarringRotateAngle { get; set; }
    }

    /// <summary>
    /// The polygoning function (G951) of the CT20V2CE_5 dialect: its decoder table decodes G951 through
    /// <see cref="PolygoningFunction"/> and its decoder casts to it.
    /// </summary>
    public class PolygoningFunctionCT200 : PolygoningFunction { }
}
