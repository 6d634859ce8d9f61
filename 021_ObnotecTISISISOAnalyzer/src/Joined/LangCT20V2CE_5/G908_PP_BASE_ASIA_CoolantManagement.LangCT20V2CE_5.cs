namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Values the CT20V2CE_5 decoder of G908 (CT20V2CE_5_ISO.cs) keeps on the cycle under names the cycle does not declare:
    /// the value of each address read (P, D, Q, R, H, B, C), null while not given, kept as plain data.
    /// </summary>
    public partial class G908_PP_BASE_ASIA_CoolantManagement
    {
        public int? ActionCase { get; set; }
        public double? PAmountSurface { get; set; }
        public int? PPressureSurface { get; set; }
        public int? PCutVolume { get; set; }
        public int? DirectCoolingHP { get; set; }
        public int? ShakeUptoWaterP { get; set; }
        public double? DirectCoolingVP { get; set; }
    }

    /// <summary>The G923 values of the CT20V2CE_5 decoder (R, P, Q), null while not given.</summary>
    public partial class G923_PP_BASE_BasicExtractor_Management
    {
        public double? PExtractorDuration { get; set; }
        public int? PActionCase { get; set; }
        public int? PPressureSurface { get; set; }
    }

    /// <summary>The G945 values of the CT20V2CE_5 decoder (P, C, V), null while not given.</summary>
    public partial class G945_PP_CTGT_CleaningBackSpindleManagement
    {
        public int? ActionCase { get; set; }
        public double? BackSpdlAirBlastingDuration { get; set; }
        public int? CleaningSyncMeshad { get; set; }
    }
}
