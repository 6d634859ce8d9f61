using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Values the function classes keep on the EccentricPolygoning that it does not declare.</summary>
    public partial class EccentricPolygoning
    {
        /// <summary>Value the function classes keep on the EccentricPolygoning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> AllowTheMoveFlag { get; set; }

        /// <summary>Value the function classes keep on the EccentricPolygoning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> PeriodOfChangeWarningOff { get; set; }

        /// <summary>Value the function classes keep on the EccentricPolygoning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> PeriodOfChangeWarningOn { get; set; }

        /// <summary>Value the function classes keep on the EccentricPolygoning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ToleranceForChangeWarningOff { get; set; }

        /// <summary>Value the function classes keep on the EccentricPolygoning (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> VariableOfTheFirstAxis { get; set; }
    }
}
